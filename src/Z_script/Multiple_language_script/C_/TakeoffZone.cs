/*
 * Enables flight on the grandparent's TakeoffMain when a collider on layer 8 enters this trigger
 * during play.
 */
using UnityEngine;

public class TakeoffZone : MonoBehaviour {
	private TakeoffMain myCheckmain;
	
	void Awake() {
		myCheckmain = (TakeoffMain) transform.parent.parent.GetComponent (typeof(TakeoffMain));
	}

	void OnTriggerEnter ( Collider check  ) {
		if(Config.Step!=Config.stepInGame){
			return;
		}
		
		if (check.gameObject.layer==8){
			myCheckmain.TakeOffZone();
		}
	}



}
