/*
 * Plays this object's audio once either in-game step is reached, unless music is muted, then
 * disables itself.
 */
using UnityEngine;

public class MusicFond : MonoBehaviour {	
	
	void Start () {
	
	}
	
	
	void Update () {
		if (Config.Step==Config.stepInGameButNotReady || Config.Step==Config.stepInGame) {
			if (!audio.isPlaying && !Config.muteMusic) {
				audio.Play();
			}
			enabled=false;
		}	
	}
}
