/*
 * Hides this star and adds a point through the parent's WaterlandMain when a collider on layer 8
 * enters its trigger.
 */
using UnityEngine;

public class WaterLandStar : MonoBehaviour {
	private WaterlandMain myWaterLand;
	
	void Start () {
		myWaterLand = (WaterlandMain) transform.parent.GetComponent (typeof(WaterlandMain));
	}
	
	void OnTriggerEnter ( Collider check  ) {
		if (check.gameObject.layer==8){
			gameObject.SetActive(false);
			myWaterLand.getStar () ;
		}
	}

}
