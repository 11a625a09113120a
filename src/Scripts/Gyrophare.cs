/*
 * Pulses up to six lens flares like a rotating light. Each frame a phase advances 15 radians per
 * second, and red, white and blue brightness follow one sine wave offset by a quarter and a half
 * turn. SetActive switches the component and all assigned flares together, skipping unassigned
 * ones.
 */
using UnityEngine;

public class Gyrophare : MonoBehaviour {
	public LensFlare blue;
	public LensFlare red;
	public LensFlare white;
	public LensFlare blue2;
	public LensFlare red2;
	public LensFlare white2;
	public float MaxBright=6;
	public bool isActive;
	
	private float time;
	
	void Awake() {
	time=0;
	}
	
	public void SetActive(bool yes) {
		isActive=yes;
		// Disabling the component stops Update, so brightness freezes while inactive.
		enabled=isActive;
		if(blue) blue.enabled=yes;
		if(red) red.enabled=yes;
		if(white) white.enabled=yes;
		
		if(blue2) blue2.enabled=yes;
		if(red2) red2.enabled=yes;
		if(white2) white2.enabled=yes;
		
	}

	void Update () {
	time +=Time.deltaTime*15f;
	float MidBright = MaxBright/2f;
	// Ranges from 0 to MaxBright; with MaxBright 6 it swings between 0 and 6 around 3.
	float currentBright = (MidBright+MidBright*Mathf.Sin(time));

	if(red) red.brightness=currentBright;
	if(red2) red2.brightness=currentBright;
	
	currentBright = (MidBright+MidBright*Mathf.Sin(time+Mathf.PI/2));
	if(white) white.brightness=currentBright;
	if(white2) white2.brightness=currentBright;
	
	// An offset of π puts blue exactly opposite red, dark when red is brightest.
	currentBright = (MidBright+MidBright*Mathf.Sin(time+Mathf.PI));
	if(blue) blue.brightness=currentBright;
	if(blue2) blue2.brightness=currentBright;
	}
}
