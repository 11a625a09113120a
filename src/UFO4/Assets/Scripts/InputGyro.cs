using UnityEngine;

public class InputGyro : MonoBehaviour {

		
	// pitch -> left / right
	// roll -> up / down

	public float defaultRoll; // equilibre

	public float pitch;
	public float roll;

	private float pitchReal;
	private float rollReal;

	private float maxPitch = 35.0f;
	private float maxRoll  = 20.0f;
	
	
	public void StartMe () {
		
		
	}
	
	public void UpdateMe () {

		getNormalizeGyroValue();

		// While the game is not yet ready, the current roll becomes the neutral one, so roll reads
		// 0.
		if (Config.Step == Config.stepInGameButNotReady) { // on verifie si on est Prepare !
			ResetRoll();
		}
		
		
		roll = rollReal - defaultRoll;
		
		// The difference is wrapped into -180..180. For example, 190 becomes -170.
		if (roll > 180) { //adieux bugs de calibrage
			roll = -360 + roll;
		}
		else if (roll < -180){
			roll = 360 + roll;
		}
		
		
		pitch = pitchReal ;
		
		// on fait en sorte de ne jamais depasser MaxValue
		
		pitch = Mathf.Clamp (pitch,-maxPitch,maxPitch);
		roll = Mathf.Clamp (roll,-maxRoll,maxRoll);

		// Results lie in -1..1. A 10 degree roll gives 0.5.
		pitch = (pitch/maxPitch);
		roll = (roll/maxRoll);
		
	}

	private void getNormalizeGyroValue() {

		// Acceleration is scaled so that 1 g along an axis reads as 90.
		Vector3 aV = Input.acceleration * 90;

		pitchReal = aV.x;
		rollReal = -aV.y ;
		
		// When z is positive, roll is mirrored past ±90. For example, 60 becomes 120.
		if (rollReal > 0 && aV.z>0) {
			rollReal = 180 - rollReal;
		}
		else if (rollReal< 0 && aV.z>0) {
			rollReal = -180 - rollReal;
		}

	}
	
	public void ResetRoll () {
		
		defaultRoll = rollReal;
		
	}
}
