using UnityEngine;

// siren sound of the police car (GyroManage)
public class Siren : MonoBehaviour {

	public void Play() {
		if (!audio.isPlaying) audio.Play();
	}

	public void Stop() {
		audio.Stop();
	}
}
