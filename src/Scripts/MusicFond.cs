using UnityEngine;

public class MusicFond : MonoBehaviour {	
	
	void Start () {
	
	}
	
	
	void Update () {
		if (Config.Step==5 || Config.Step==1) {
			if (!audio.isPlaying && !Config.muteMusic) {
				audio.Play();
			}
			enabled=false;
		}	
	}
}
