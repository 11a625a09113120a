/*
 * Runs a mission in which the landing gear fails and the player must set the craft down on water.
 * For the first BeginLooseWheel seconds Update only counts time; it then calls StepLooseWheel
 * once, which raises the alarm, smoke and slow motion and schedules the three wheels to detach at
 * staggered delays. Every frame the smoke and the slow-motion camera target follow the craft. Once
 * AircraftPhysics reports Water, a success message is shown once, and missionOK runs when speed
 * drops below 0.1. missionOK sets Config.Step to stepFin, so later Updates return early.
 */
using UnityEngine;

public class WaterlandMain : MonoBehaviour {
	
	private Write myWrite;
	public GameObject WheelR;
	public GameObject WheelL;
	public GameObject WheelF;
	public WheelCollider FrontWheel;
	public WheelCollider RWheel;
	public WheelCollider LWheel;
	/// <summary>
	/// Seconds elapsed since the start; it stops growing once it reaches BeginLooseWheel, so the
	/// gear failure fires only once.
	/// </summary>
	private float count;
	public float BeginLooseWheel = 10;
	public Transform myCraft;
	private AircraftPhysics myPhysics;
	public Transform SmokeEffect;
	public BoxCollider Watter;
	private bool onceEffectWater;
	private WinLostGui myWinLostGui;
	public SlowMotion mySlowMotion;
	public Transform Beacon;
	public AudioSource audioAlarm;
	public AudioSource audioDetach;
	public AudioSource audioStar;
	
	string Msg1 = "End of the day\nReturn to your base";
	string Msg2 = "! WARNING ! WARNING !\nProblem with the landing gear";
	string Msg3 = "Problem with landing gear\nFind a way to emergency landing";
	string Msg4 = "Great ! Stop the engines";
	public float slowmoationPositionCoef = 0.7f;
	public float slowmoationPositionAile = 1.0f;

	
	// Use this for initialization
	void Awake () {
		myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui = (WinLostGui) GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myPhysics = (AircraftPhysics) myCraft.GetComponent(typeof(AircraftPhysics));
		FrontWheel.gameObject.layer = 11; 
		RWheel.gameObject.layer = 11;
		LWheel.gameObject.layer = 11;
		// The water collider starts solid and is switched to a trigger only when the mission ends
		// as failed.
		Watter.isTrigger = false;
		SmokeEffect.particleEmitter.emit = false;
	}
	
	void Start(){
		// Scores are reset here so that getStar and the HUD start from zero in this mission.
		Config.winScore="0";
		Config.currentScore = 0;
		Config.currentScore2 = 0;
		myWrite.ecrireTopLeft(Msg1,0,true);
		audioDetach.volume = 0.9f;
	}
	
	
	
	// Update is called once per frame
	void Update () {
		// After either end state nothing else runs: no timer, no camera follow and no repeated
		// missionOK.
		if (Config.Step==Config.stepFin || Config.Step==Config.stepFinFailed){
			if (audioAlarm.isPlaying) audioAlarm.Stop();
			if (Config.Step==Config.stepFinFailed) {
				SmokeEffect.particleEmitter.emit = false;
				Watter.isTrigger = true;
			}
			return;	
		}
		if (count<BeginLooseWheel){
			count+=Time.deltaTime;
			if (count >= BeginLooseWheel){
				StepLooseWheel();
			}
		}
		
		
		
		SmokeEffect.position = myCraft.position - myCraft.forward;
		SmokeEffect.rotation = myCraft.rotation;
		// With the defaults the target sits 4 units to the craft's left, 1.6 below and 0.7 ahead,
		// pitched -20 degrees and yawed 105 degrees relative to the craft.
		mySlowMotion.targetCam.position = myCraft.position - myCraft.right*4*slowmoationPositionAile - myCraft.up*1.6f + myCraft.forward*slowmoationPositionCoef;
		mySlowMotion.targetCam.rotation = myCraft.rotation * Quaternion.Euler(-20, 105*slowmoationPositionAile,0);
		if (myPhysics.Status==AircraftPhysics.StatusEnum.Water){
			// onceEffectWater keeps the alarm stop, smoke stop and success message to the first
			// frame on water.
			if (!onceEffectWater){
				onceEffectWater = true;
				audioAlarm.Stop();
				SmokeEffect.particleEmitter.emit = false;
				myWrite.ecrireTopLeft(Msg4,2,false);
				
			}
			// missionOK switches Step to stepFin, so the early return above keeps this from firing
			// twice.
			if (myPhysics.vitesseSpeed01 < 0.1f){
				missionOK();
			}
		}
	}
	
	
	
	public void getStar(){
		audioStar.Play();
		Config.currentScore++;
	}
	
	public void missionOK(){
		// Example: with star3 = 2 and star2 = 1, a score of 1 gives 2 stars; anything below star2
		// still earns 1.
		if (Config.currentScore>=Config.currentMISSION.star3){ Config.winNbStar=3;}
		else if (Config.currentScore>=Config.currentMISSION.star2){ Config.winNbStar=2;}
		else Config.winNbStar=1;
		Config.winScore = Config.currentScore.ToString();
		Config.Step=Config.stepFin;
		myWinLostGui.ShowResultBox(true,Config.winNbStar,Config.winScore);
	}
	
	
	
	void StepLooseWheel(){
		this.Beacon.gameObject.SetActive(false);
		myWrite.ecrireTopLeft(Msg2,1,false);
		audioAlarm.volume= 0.2f;
		audioAlarm.Play();
		mySlowMotion.StartSlowMotion(FinSlowMotion);
		
		SmokeEffect.particleEmitter.emit = true;
		// Invoke calls these by method name after 0.4, 0.6 and 0.7 seconds, so renaming the
		// methods breaks the schedule.
		Invoke("StepLooseWheelR",0.4f);
		Invoke("StepLooseWheelF",0.6f);
		Invoke("StepLooseWheelL",0.7f);
	}
	
	void FinSlowMotion(){
		myWrite.ecrireTopLeft(Msg3,1,false);
	}
	
	void StepLooseWheelR(){
		LooseWheel(WheelR);
	}
	void StepLooseWheelL(){
		LooseWheel(WheelL);
	}
	void StepLooseWheelF(){
		LooseWheel(WheelF);
	}
	/// <summary>
	/// Turns a wheel into a free physics object: 10 mass, drag 1, an impulse of 140 along the
	/// craft's forward axis and a 300 torque per axis scaled by Utils.nbRandomSens; only the side
	/// wheels also get a 20 upward kick.
	/// </summary>
	void LooseWheel(GameObject g){
		
		audioDetach.Play();
		// Unparenting stops the wheel from moving with the craft before its rigidbody takes over.
		g.transform.parent = null;
		g.AddComponent<Rigidbody>();
		g.AddComponent<BoxCollider>();
		g.rigidbody.mass = 10;
		g.rigidbody.drag = 1;
		if (g != WheelF) g.rigidbody.AddForce(0, 20, 0, ForceMode.Impulse);
		g.rigidbody.AddForce(myCraft.forward*140, ForceMode.Impulse);
		g.rigidbody.AddTorque(300*Utils.nbRandomSens(), 300*Utils.nbRandomSens(), 300*Utils.nbRandomSens(), ForceMode.Impulse);
	}
}
