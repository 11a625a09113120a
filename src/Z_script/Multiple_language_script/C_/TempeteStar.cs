/*
 * Hides this star and adds a point through the parent's TempeteMain when a collider on layer 8
 * enters its trigger.
 */
using UnityEngine;

public class TempeteStar : MonoBehaviour {
	private TempeteMain myWaterLand;
	
	void Start () {
		myWaterLand = (TempeteMain) transform.parent.GetComponent (typeof(TempeteMain));
	}
	
	void OnTriggerEnter ( Collider check  ) {
		if (check.gameObject.layer==8){
			gameObject.SetActive(false);
			myWaterLand.getStar () ;
		}
	}

}
