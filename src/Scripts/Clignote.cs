/*
 * Flashes all child renderers between colorWarn and white while isWarning is set. Warn1 toggles a
 * flag and reschedules itself, holding 1 s in the warn colour and 0.6 s in white. setWarning
 * restarts the cycle or leaves the renderers white.
 */
using UnityEngine;

public class Clignote : MonoBehaviour {
	private bool trigger;
	private Renderer[] allRenderer;
	public bool isWarning=true;
	public Color colorWarn;
	
	// Use this for initialization
	void Start () {
		trigger=false;
		allRenderer=GetComponentsInChildren<Renderer>();
		if(isWarning) Warn1();
	}
	
	private void Warn1() {
	// Ends the loop: a pending call that finds the flag off does not reschedule.
	if(!isWarning) return;
	trigger=!trigger;
	if(trigger) {
	changeColor(colorWarn);
	Invoke("Warn1",1f);
	}
	else {
	changeColor(Color.white);
	Invoke("Warn1",0.6f);
	}
	}
	
	public void setWarning(bool iswarn) {
	isWarning=iswarn;
   		if(isWarning) {
   		// Cancels a pending Warn1 so restarting does not run two cycles at once.
   		CancelInvoke();
		Warn1();
		}
   		else {
   		changeColor(Color.white);
		}
	}

	//WARN COLOR
	private void changeColor(Color colorTmp) {
    	foreach(Renderer gr in allRenderer) {
    		gr.material.color=colorTmp;
    		}
	}
}
