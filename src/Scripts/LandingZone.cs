/*
 * Tells the parent LandingMain when the aircraft (layer 8) enters this trigger during either
 * in-game step.
 */
using UnityEngine;

public class LandingZone : MonoBehaviour {
	
	LandingMain myCheckmain;
	
	void Awake() {
		myCheckmain=(LandingMain)transform.parent.GetComponent(typeof(LandingMain));
	}
	
	void OnTriggerEnter (Collider check) {	
		if (Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;
		if (check.gameObject.layer!=8) return; // AIRCRAFT
		
		myCheckmain.LandingZone();
	}
}
