using UnityEngine;

public class Klaxon : MonoBehaviour {
	private int nb;
	
	// Use this for initialization
	void Start () {
	nb=0;
	}
	
	// Update is called once per frame
	void Update () {
	// Fires once on reaching stepRotation and then disables itself. PlaySound chains three plays,
	// 0.6 s and then 0.3 s apart.
	if(Config.Step==Config.stepRotation) {
   		Invoke("PlaySound",0f);
   		enabled=false;
		}
	}
	
	private void PlaySound() {
   		audio.Play();
   		nb++;
   		if (nb==1) Invoke("PlaySound",0.6f);
   		else if (nb==2) Invoke("PlaySound",0.3f);
	}
}
