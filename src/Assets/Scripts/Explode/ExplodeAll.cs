/*
 * Breaks a plane apart on a crash. Start hides the separate wing and fuselage pieces. Explode
 * swaps the intact fuselage for those pieces, detaches the piece that hit first, and may detach
 * others shortly after. Each detach unparents a piece, gives it physics components and throws it
 * with random impulses. Explode also sets the game step to failed and plays the crash sound at a
 * volume scaled by force.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExplodeAll : MonoBehaviour {

	
	public GameObject OriginFuselage;
	public GameObject AileLeft,AileRight;
	public GameObject FuselageMain,FuselageRear;
	public List<GameObject> DetachDetailObject;
	public int OrientationPlane = 1;
	
	void Start () {
		AileLeft.gameObject.SetActive(false);
		AileRight.gameObject.SetActive(false);
		FuselageMain.gameObject.SetActive(false);
		FuselageRear.gameObject.SetActive(false);
	}
	
	public void Explode(Config.PieceEnum FirstTouch,int Force){
		if (Config.DEBUG){
			Utils.Log("CRASH FORCE "+Force);
		}
		Config.Step = Config.stepFinFailed;
		
		// Mathf.Lerp clamps its factor, so Force 0 gives 0.2, Force 1 about 0.33, and 3 or more
		// gives 0.6.
		audio.volume = Mathf.Lerp(0.2f,0.6f,(float)Force/3);
		audio.Play();
		
		// A zero-force crash only fails the mission and plays the sound; the plane stays whole.
		if (Force == 0){
			return;
		}
		
		OriginFuselage.SetActive(false);
		AileLeft.gameObject.SetActive(true);
		AileRight.gameObject.SetActive(true);
		FuselageMain.gameObject.SetActive(true);
		FuselageRear.gameObject.SetActive(true);

		// The first-touched piece detaches at once. Each further piece needs both a
		// Utils.nbRandomIf check and enough force, and detaches 0.2 seconds later. Wheel values
		// match no branch, so only the detail objects fly off.
		if (FirstTouch==Config.PieceEnum.AileLeft){
			DetachAileLeft();
			// Invoke calls the method by its name string, so renaming a Detach method breaks these
			// delayed calls.
			if (Utils.nbRandomIf() && Force>=2)
				Invoke("DetachAileRight",0.2f);
			
			if (Utils.nbRandomIf() && Force>=3)
				Invoke("DetachFuselageRear",0.2f);
			
		}else if (FirstTouch==Config.PieceEnum.AileRight){
			DetachAileRight();
			if (Utils.nbRandomIf() && Force>=2)
				Invoke("DetachAileLeft",0.2f);

			if (Utils.nbRandomIf() && Force>=3)
				Invoke("DetachFuselageRear",0.2f);

		}else if ((FirstTouch==Config.PieceEnum.FuselageMain) || (FirstTouch==Config.PieceEnum.FuselageRear)){
			DetachFuselageRear();
			if (Utils.nbRandomIf() && Force>=2)
				Invoke("DetachAileRight",0.2f);

			if (Utils.nbRandomIf() && Force>=3)
				Invoke("DetachAileLeft",0.2f);

		}
		
		
		// Detail objects reuse any existing Rigidbody but always get a new BoxCollider; they are
		// then unparented and thrown upward with random spin.
		foreach(GameObject	GODetach in DetachDetailObject){
			if (GODetach.rigidbody == null)
				GODetach.AddComponent<Rigidbody>();
			
			GODetach.AddComponent<BoxCollider>();
			GODetach.transform.parent = null;
			GODetach.rigidbody.mass = 10;
			GODetach.rigidbody.drag=0.1f;
			GODetach.rigidbody.AddForce ( 0,150+Utils.nbRandom(100),0,ForceMode.Impulse);
			GODetach.rigidbody.AddRelativeForce (Utils.nbRandom(50)*Utils.nbRandomSens(),0,20+Utils.nbRandomSens()*Utils.nbRandom(50),ForceMode.Impulse);
			GODetach.rigidbody.AddTorque (30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),ForceMode.Impulse);
		}
	}
	
	private void DetachAileLeft(){
		// Unparenting first lets the new Rigidbody move the wing on its own rather than with the
		// plane; OrientationPlane sets the sign of the forward push.
		AileLeft.transform.parent = null;
		AileLeft.AddComponent<Rigidbody>();;
		AileLeft.AddComponent<BoxCollider>();
		AileLeft.rigidbody.mass = 10;
		AileLeft.rigidbody.drag=1f;
		AileLeft.rigidbody.AddForce ( 0,150+Utils.nbRandom(100),0 ,ForceMode.Impulse);
		AileLeft.rigidbody.AddRelativeForce (Utils.nbRandom(50)*Utils.nbRandomSens(),0,OrientationPlane*(40+Utils.nbRandom(40)),ForceMode.Impulse);
		AileLeft.rigidbody.AddTorque (30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),ForceMode.Impulse);
	}

	private void DetachAileRight(){
		AileRight.transform.parent = null;
		AileRight.AddComponent<Rigidbody>();;
		AileRight.AddComponent<BoxCollider>();
		AileRight.rigidbody.mass = 10;
		AileRight.rigidbody.drag=1f;
		AileRight.rigidbody.AddForce ( 0,150+Utils.nbRandom(100),0 ,ForceMode.Impulse);
		AileRight.rigidbody.AddRelativeForce (Utils.nbRandom(50)*Utils.nbRandomSens(),0,OrientationPlane*(40+Utils.nbRandom(40)),ForceMode.Impulse);
		AileRight.rigidbody.AddTorque (30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),ForceMode.Impulse);
	}

	private void DetachFuselageRear(){
		FuselageRear.transform.parent = null;
		FuselageRear.AddComponent<Rigidbody>();;
		FuselageRear.AddComponent<BoxCollider>();
		FuselageRear.rigidbody.mass = 10;
		FuselageRear.rigidbody.drag=1f;
		FuselageRear.rigidbody.AddForce ( 0,150+Utils.nbRandom(100),0 ,ForceMode.Impulse);
		FuselageRear.rigidbody.AddRelativeForce (Utils.nbRandom(50)*Utils.nbRandomSens(),0,OrientationPlane*(40+Utils.nbRandom(40)),ForceMode.Impulse);
		FuselageRear.rigidbody.AddTorque (30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),ForceMode.Impulse);
	}
	
	/// <summary>
	/// Works like the other detach methods, but with a weaker upward base of 30 and a forward push
	/// starting at zero.
	/// </summary>
	private void DetachCorps(){
		FuselageMain.transform.parent = null;
		FuselageMain.AddComponent<Rigidbody>();;
		FuselageMain.AddComponent<BoxCollider>();
		FuselageMain.rigidbody.mass = 10;
		FuselageMain.rigidbody.drag=1f;
		FuselageMain.rigidbody.AddForce ( 0,30+Utils.nbRandom(100),0 ,ForceMode.Impulse);
		FuselageMain.rigidbody.AddRelativeForce (Utils.nbRandom(50)*Utils.nbRandomSens(),0,OrientationPlane*(0+Utils.nbRandom(40)),ForceMode.Impulse);
		FuselageMain.rigidbody.AddTorque (30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),30*Utils.nbRandomSens(),ForceMode.Impulse);
		
	}
	
	
}
