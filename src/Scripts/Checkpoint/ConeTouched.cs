/*
 * Forwards each aircraft (layer 8) collision with this cone to the parent CheckMain's TouchCone,
 * only during stepInGame.
 */
using UnityEngine;

public class ConeTouched : MonoBehaviour {

	CheckMain myCheckmain;
	
	void Awake() {
		myCheckmain=(CheckMain)transform.parent.GetComponent(typeof(CheckMain));
	}
	
	void OnCollisionEnter (Collision check) {		
		if (Config.Step!=Config.stepInGame) return;
		if (check.gameObject.layer!=8) return; // AIRCRAFT		
		myCheckmain.TouchCone();
	}
}
