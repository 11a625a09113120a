/*
 * Lets the parent's TempeteMain allow ground contact once a collider on layer 8 enters this runway
 * trigger.
 */
using UnityEngine;

public class TempeteRunway : MonoBehaviour {
	private TempeteMain myWaterLand;
	
	void Start () {
		myWaterLand = (TempeteMain) transform.parent.GetComponent (typeof(TempeteMain));
	}
	
	void OnTriggerEnter ( Collider check  ) {
		if (check.gameObject.layer==8){
			myWaterLand.setCanGround () ;
		}
	}
}
