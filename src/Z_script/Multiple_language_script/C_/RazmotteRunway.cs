/*
 * Lets the parent's RazmotteMain allow ground contact once a collider on layer 8 enters this
 * runway trigger.
 */
using UnityEngine;

public class RazmotteRunway : MonoBehaviour {
	private RazmotteMain myWaterLand;
	
	void Start () {
		myWaterLand = (RazmotteMain) transform.parent.GetComponent (typeof(RazmotteMain));
	}
	
	void OnTriggerEnter ( Collider check  ) {
		if (check.gameObject.layer==8){
			myWaterLand.setCanGround () ;
		}
	}
}
