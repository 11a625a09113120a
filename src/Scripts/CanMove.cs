using UnityEngine;

public class CanMove : MonoBehaviour {

	private float lastRotate=0f;
	private float currentRotate=0f;
	private float delta;
	private AudioSource myAudio;
	//the volume goes from 0 to 1 and the pitch from 0.7 to 1 as the rotation speed grows
	//y=ax(+b)
	private float aVolume=0.22727272f;
	/// <summary>
	/// Volume rises from 0 at delta 1 to 1 at delta 5.4. Pitch offset rises from 0 at delta 0.6 to
	/// 0.3 at delta 5.0.
	/// </summary>
	private float aPitch=0.06818182f;
	// Use this for initialization
	void Start () {
		myAudio=audio;
	}
	
	// Using FixedUpdate because jeep can move
	void FixedUpdate () {
		// Angles of exactly 0, 90 or 270 are skipped, so delta keeps its last value there.
		if(transform.localEulerAngles.x!=90 && transform.localEulerAngles.x!=270 && transform.localEulerAngles.x!=0) {		
		lastRotate=currentRotate;
		currentRotate=transform.localEulerAngles.x;
		// Change per physics step is scaled to a 60 Hz rate. A jump over 180 is taken the short
		// way round the 360 wrap.
		delta=Mathf.Abs(Mathf.Abs(currentRotate)-Mathf.Abs(lastRotate))*Time.fixedDeltaTime*60;
		if(delta>180) delta=360-delta;
		}
	}
	
	void OnCollisionStay(Collision check) {
	//8=can
	if(check.gameObject.layer==9) {
	// Below 0.6 the rolling sound pauses.
	if(delta<0.6) {
	if(myAudio.isPlaying) myAudio.Pause();
	}
	else {
		if(!myAudio.isPlaying) myAudio.Play();
		float volume=delta*aVolume-aVolume;
		if(volume>1) volume=1;
		else if(volume<0) volume=0;
		float pitch=delta*aPitch-0.6f*aPitch;
		if(pitch>0.3f) pitch=0.3f;
		else if(pitch<0) pitch=0;
		myAudio.volume=volume;
		myAudio.pitch=pitch+0.7f;
	}
	}
	}
	void OnCollisionExit(Collision check) {
	myAudio.Pause();
	}
}
