/*
 * Turns the cloth simulation off while Time.timeScale is below 0.1 and back on once it rises,
 * changing enabled only when it differs.
 */
using UnityEngine;

public class PubCloth : MonoBehaviour {

	InteractiveCloth myCloth;
	
	void Start () {
		myCloth=GetComponent<InteractiveCloth>();	
	}
	
	void Update () {
		if (Time.timeScale<0.1f) {
			if (myCloth.enabled) {
				myCloth.enabled=false;
			}
		} else {
			if (myCloth.enabled==false) {
				myCloth.enabled=true;
			}			
		}
	}
}
