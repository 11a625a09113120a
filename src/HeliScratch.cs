/*
 * Plays a sound when the copter hits something on layer 8 during play, at most once every 0.95 s.
 */
using UnityEngine;

public class HeliScratch : MonoBehaviour {
	public AudioSource myAudio;
	
	private float timeBTW2Plop;
	
	
	// Use this for initialization
	void Start () {
	
		timeBTW2Plop = 0;
		
	}
	
	void Update(){
		// The timer stops growing at 0.95, so after a quiet spell the next hit plays right away.
		if(timeBTW2Plop < 0.95f) timeBTW2Plop += Time.deltaTime;
	}
	
	void OnCollisionEnter(Collision check) {
		
		if(Config.Step != Config.stepInGame) return;
		
		if(check.gameObject.layer == 8 && timeBTW2Plop >= 0.95f){
			myAudio.Play();
			timeBTW2Plop = 0;
		}
	}
}
