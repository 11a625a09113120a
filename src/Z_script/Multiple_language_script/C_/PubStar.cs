/*
 * Hides this star and adds a point through the parent's PubMain when a collider on layer 8 enters
 * its trigger.
 */
using UnityEngine;

public class PubStar : MonoBehaviour {
	private PubMain myWaterLand;
	
	void Start () {
		myWaterLand = (PubMain) transform.parent.GetComponent (typeof(PubMain));
	}
	
	void OnTriggerEnter ( Collider check  ) {
		if (check.gameObject.layer==8){
			gameObject.SetActive(false);
			myWaterLand.getStar () ;
		}
	}
}
