using UnityEngine;

public class CanImpact : MonoBehaviour {
	private AudioSource myAudio;
	private float timeBTWlast=0f;
	// Use this for initialization
	void Start () {
	timeBTWlast=0;
		myAudio=audio;
		myAudio.volume=0.4f;
	}
	
	void OnTriggerEnter(Collider check) {
	// Sound plays only during stepInGame. A hit within 0.3 s of the last played one is ignored.
	if(Config.Step!=Config.stepInGame) return;
	//Ball 
	if(check.gameObject.layer==8 || check.gameObject.layer==9) {
	//Only allow sound every x sec
	if(Time.time-timeBTWlast<0.3f) return;
	
	myAudio.Play();
	timeBTWlast=Time.time;
	}
	}
}
