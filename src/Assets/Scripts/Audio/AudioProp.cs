/*
 * Starts the looping propeller sound at once when the mission has an initial speed, otherwise one
 * second later.
 */
using UnityEngine;

public class AudioProp : MonoBehaviour {

	public AudioSource AudioStartProp;
	public AudioSource AudioLoopProp;
	public bool isLoopProp;

	void Start () {
		if (Config.currentMISSION.initSpeed != 0){
			PlayLoopProp();
		}else{
			isLoopProp = false;
			Invoke("PlayLoopProp",1.0f);		
		}
	}
	
	public void PlayLoopProp(){
		isLoopProp = true;
		AudioLoopProp.Play();
	}

}
