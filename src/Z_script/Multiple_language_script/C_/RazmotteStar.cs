/*
 * Hides this star and adds a point through the parent's RazmotteMain when a collider on layer 8
 * enters its trigger.
 */
using UnityEngine;

public class RazmotteStar : MonoBehaviour {
	private RazmotteMain myWaterLand;
	
	void Start () {
		myWaterLand = (RazmotteMain) transform.parent.GetComponent (typeof(RazmotteMain));
	}
	
	void OnTriggerEnter ( Collider check  ) {
		if (check.gameObject.layer==8){
			gameObject.SetActive(false);
			myWaterLand.getStar () ;
		}
	}

}
