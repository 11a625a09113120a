/*
 * Plays the attached audio source each time a collision with an object on layer 8 or 9 begins.
 */
using UnityEngine;

public class BallImpact : MonoBehaviour {
	private AudioSource myAudio;

	// Use this for initialization
	void Start () {
		myAudio=audio;
	}
	
	void OnCollisionEnter(Collision check) {
	//Ball 
	if(check.gameObject.layer==9 || check.gameObject.layer==8) {
	myAudio.Play();
	}
	}
}
