/*
 * Simulates an arcade aircraft on a Rigidbody. Each physics step uses Status to pick ground, water
 * or air handling: thrust is applied by EngineThrustGROUND or EngineThrustAIR, and steering turns
 * the body directly through MoveRotation. Input arrives through the public Thrust, Pitch and Roll
 * fields. Update drives control-surface models, propellers and sounds from those same inputs,
 * while the collision and trigger callbacks decide landings, water touchdowns, crashes and
 * out-of-bounds failure. Mode changes go through SwitchGround, SwitchWater and SwitchFly, which
 * reset timers, drag, sounds and the throttle pad; Awake caches scene objects before Start picks
 * the first mode from the current mission.
 */
using UnityEngine;
using System.Collections.Generic;

public class AircraftPhysics : MonoBehaviour {
	
	[Header("Input")]
	
	public float Thrust;
	public float Pitch;
	public float Roll;
	
    [Header("RealTime")]
	public float THRUST_MAXSPEED_CURRENT;
	public float TURN_MAXPSEED_CURRENT;
	/// <summary>
	/// Forward speed, the velocity projected on transform.forward, so it goes negative when rolling
	/// backward; vitesseSpeed01 is this divided by THRUST_MAXSPEED and clamped to 0..1, and is the
	/// value fed to every AnimationCurve here.
	/// </summary>
	public float vitesseSpeed;
	
	public AnimationCurve THRUST_PAD_CURVE;
	/// <summary>
	/// Evaluated at vitesseSpeed01 to give the extra downward acceleration and nose-down term
	/// applied in flight.
	/// </summary>
	public AnimationCurve THRUST_DECROCHE_CURVE;
	/// <summary>
	/// Scales pitch and roll authority by speed fraction in both flight modes.
	/// </summary>
	public AnimationCurve ALLCONTROL_SPEED_CURVE;
	public AnimationCurve PITCH_HD_BYSPEED_CURVE;
	public AnimationCurve GROUND_TURN_CURVE;
	
	/// <summary>
	/// While set, Update zeroes Thrust every frame and Ground applies brake torque; BreaksOnOff
	/// refuses to set it in flight.
	/// </summary>
	public bool Breaks;
	
	
	[Header("Thrust")]
	public float THRUST_MAXSPEED = 23.0f;
	public float THRUST_MAXSPEED_BACK = 5.0f;
	public float THRUST_FORCE = 100.0f;
	public float THRUST_ACC_BACK = 8.0f;
	public float TRHUST_FORCE_DECROCHE = 20.0f;
	
	public float AIR_DRAG = 1.4f;
	float TURN_ACC;
	float TURN_ATTENUATION_AUTO;
	
	Rigidbody thisRigidbody;
	Transform thisTransform;
	
	[Header("Air Pitch")]
	public bool EasyPitch = true;
	public float PITCH_EZ_SPEED = 30;
	public float PITCH_EZ_MAX = 15.0f;
	public float PITCH_EZ_ATT = 1.0f;
	public float PITCH_EZ_FORCE_SUP = 1.0f;
	/// <summary>
	/// Fixed (0,-5,0) acceleration reused by the easy-pitch push, the speed-based drop and the dive
	/// push.
	/// </summary>
	Vector3 gravityDown;
	public float PITCH_HD_SPEED = 8;
	public float PITCH_HD_FORCE_DECROCHE = 6.0f;
	
	[Header("Air Roll")]
	public bool EasyRoll = true;
	public float ROLL_EZ_SPEED = 25;
	public float ROLL_EZ_MAX = 30.0f;
	public float ROLL_EZ_ATT = 1.0f;
	public float ROLL_HD_SPEED = 1.3f;
	
	[Header("Air Turn")]
	public float TURN_EZ_FORCE = 1000.0f;
	public float TURN_HD_SPEED = 0.5f;
	public float TURN_HD_FORCE_DECROCHE = 0.5f;
	
	/// <summary>
	/// Countdown started on entering ground or water; while positive, takeoff is blocked and pitch
	/// snaps fully level each step.
	/// </summary>
	float currentGroundWait;
	public float GROUND_WAIT_TAKEOFF = 1.0f;
	/// <summary>
	/// Grace period after SwitchFly during which collisions cannot explode the aircraft or fail a
	/// water landing.
	/// </summary>
	float currentFlyWaitExplode;
	public float FLY_WAIT_EXPLODE = 1.0f;
	float goalPitch;
	float goalRoll;
	float currentPitchAbs;
	float currentRollAbs;
	float currentRollAbsLast;
	
	/// <summary>
	/// Smoothed stick values used by Fly; on the ground with EasyPitch off they copy the raw input
	/// so flight starts with no lag.
	/// </summary>
	float currentPitchCmd;
	float currentRollCmd;
	
	[Header("Ground")]
	public float GROUND_GOALPITCH_ACC = 2.0f;
	public float GROUND_TURN_MAX = 8.0f;
	public float GROUND_THRUST_FORCE = 20.0f;
	public float GROUND_TAKEOFF_SPEED = 15.0f;
	public float GROUND_LAND_SPEEDFWD_BEFORECRASH = 24.0f;
	public float GROUND_LAND_SPEEDDOWN_BEFORECRASH = 5.0f;
	public float GROUND_SPEED_BEFORECRASH = 12.0f;
	public float GROUND_DRAG = 0.3f;
	
	public WheelCollider FrontWheel;
	
	public WheelCollider[] AllWheel;
	
	/// <summary>
	/// In the air, the smoothed throttle kept within 0.55..1; on the ground it mirrors the speed
	/// fraction so the air handover starts from the rolling speed.
	/// </summary>
	float currentThrustCmd;
	/// <summary>
	/// Ramps 0..1 by 0.01 per physics step during takeoff rotation; the goal pitch is -10 degrees
	/// times it.
	/// </summary>
	float takeoffPitch;
	
	bool fastProp;
	
	[Header("FX")]
	public AudioSource myAudioWind;
	
	public AudioSource myAudioGear;
	public AudioSource myAudioWater;
	public Transform WaterEffect;
	public AudioProp myAudioProp;
	public AudioSource myAudioWheel;
	public AudioSource myAudioBrake;
	public AudioSource myAudioGrounding;
	
	WinLostGui myWinLostGui;
	
	private Transform TrailerAile;
	public bool bTrailerAile = false;
	
	public Transform heliSplash;
	public GuiPadThrotle myThrottlePad;
	
	public Animation AnimGear;
	
	bool audioOnceBrake;
	
	Write myWrite;
	
	AudioSource myAudioLimit;
	
	[Header("Modele")]
	
	public Transform ModeleRollL;
	public Transform ModeleRollR;
	public Transform ModeleRollL2;
	public Transform ModeleRollR2;
	public Transform ModelePitchL;
	public Transform ModelePitchR;
	
	public Transform ModeleRudder;
	
	public Transform ModeleWheelF;
	
	public Transform ModeleHelice;
	public Transform ModeleHelice2;
	
	public Transform ModeleHeliceFast;
	public Transform ModeleHeliceFast2;
	
	public ExplodeAll ExplodeAircraft;
	
	public enum StatusEnum{
		Ground,
		Fly,
		Water
	}
	
	public StatusEnum Status;
	
	/// <summary>
	/// Pieces that touched during the latest landing or crash, without duplicates; cleared one
	/// second after SwitchFly unless a landing cancels that.
	/// </summary>
	public List<Config.PieceEnum> ContactsLand;
	
	public bool GearON = true;
	public bool hasAnimGear = true;
	public string GearAnim = "GearPA46";
	public float speedGearAnim = 1.0f;
	[Header("Mission")]
	public bool DisableFly = false;
	/// <summary>
	/// Counts hard-part hits while on the ground, at most one per 2 seconds through
	/// waitbeforenextTouch.
	/// </summary>
	public int HasTouchSomething = 0;
	public int inversePitch = 1;
	
	public float MODELE_MAXANGLE = 30.0f;
	
	public bool DisableThrust = false;
	float waitbeforenextTouch = 2.0f;
	/// <summary>
	/// Decaying thrust used while DisableThrust is set: it drops 0.00009 per physics step and
	/// Thrust is clamped to 0.57..1, so going from 0.65 to 0.57 takes about 889 steps, roughly 18 s
	/// at Unity's default 0.02 s fixed step.
	/// </summary>
	float currentDisableThrust = 0.65f;
	
	/// <summary>
	/// Propeller spin rate during the start rotation, growing 6 per second up to 12, so it reaches
	/// full rate after 2 seconds.
	/// </summary>
	float propBegin = 0.0f;
	
	public float vitesseSpeed01;
	
	ParticleEmitter[] WaterRLR;
	
	void Awake () {
		myAudioGrounding.volume = 1.0f;
		inLimit = false;
		// Each GameObject.Find here needs a scene object with that exact name, or the following
		// member access throws.
		myAudioLimit = GameObject.Find ("Limite").audio;
		myWrite = (Write)GameObject.Find ("Main Camera").GetComponent(typeof(Write));
		propBegin = 0.0f;
		thisRigidbody = rigidbody;
		thisTransform = transform;
		// Puts the centre of mass at the object's origin, so forces and the MoveRotation pivots
		// act about that point instead of a collider-derived centre.
		thisRigidbody.centerOfMass = Vector3.zero;
		
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		
		TrailerAile = GameObject.Find("TrailerAile").transform;
		
		myThrottlePad = (GuiPadThrotle)GameObject.Find("LeftPad").GetComponent(typeof(GuiPadThrotle));
		
		AllWheel = GetComponentsInChildren<WheelCollider>();
		ContactsLand = new List<Config.PieceEnum>();
		ContactsLand.Clear();
		
		currentGroundWait = GROUND_WAIT_TAKEOFF;
		currentFlyWaitExplode = FLY_WAIT_EXPLODE;
		currentThrustCmd = 0.0f;
		
		currentPitchCmd = 0.0f;
		
		fastProp = false;
		if(ModeleHeliceFast != null){
			ModeleHeliceFast.gameObject.SetActive(false);
		}
		if(ModeleHeliceFast2 != null){
			ModeleHeliceFast2.gameObject.SetActive(false);
		}
		
		THRUST_MAXSPEED_CURRENT = THRUST_MAXSPEED;
		// Crash and takeoff thresholds are authored for a top speed of 26 and rescaled here,
		// overwriting inspector values. With THRUST_MAXSPEED 23: takeoff 16.1, forward crash
		// 24*23/26≈21.23, downward crash 5*23/26≈4.42, ground scrape 12*23/26≈10.62.
		GROUND_TAKEOFF_SPEED = THRUST_MAXSPEED * 0.7f;
		GROUND_LAND_SPEEDFWD_BEFORECRASH = THRUST_MAXSPEED * GROUND_LAND_SPEEDFWD_BEFORECRASH / 26.0f;
		GROUND_LAND_SPEEDDOWN_BEFORECRASH = THRUST_MAXSPEED * GROUND_LAND_SPEEDDOWN_BEFORECRASH / 26.0f;
		GROUND_SPEED_BEFORECRASH = THRUST_MAXSPEED *GROUND_SPEED_BEFORECRASH / 26.0f;
		
		gravityDown = new Vector3(0.0f, -5.0f, 0.0f);
		
		// Mission flags override the inspector choice of easy controls.
		EasyPitch = Config.currentMISSION.ezPitch;
		EasyRoll = Config.currentMISSION.ezRoll;
		
		// Spray emitters start off; SwitchWater turns them on.
		if(WaterEffect){
			WaterRLR = WaterEffect.GetComponentsInChildren<ParticleEmitter>();
			foreach(ParticleEmitter RLR in WaterRLR){
				RLR.emit = false;
			}
		}
		
		// Snapping the trail object to the aircraft keeps it from starting at its scene position.
		TrailerAile.position = thisRigidbody.position;
		TrailerAile.rotation = thisRigidbody.rotation;
	}
	
	void Start () {
		// StartMe runs before any of the throttle pad calls made by the Switch methods below.
		myThrottlePad.StartMe();
		if(Config.currentMISSION.BeginWater){
			SwitchWater();
		}
		else if(Config.currentMISSION.initSpeed == 0.0f){
			SwitchGround(true);
		}
		else{
			// Airborne start: the smoothed command is set equal to Thrust so the engine does not
			// ramp from zero.
			Thrust = Config.currentMISSION.initSpeed;
			currentThrustCmd = Thrust;
			myThrottlePad.ThrottleCmdSet(Thrust);
			SwitchFly();
		}
	}
	
	bool inLimit;
	float inLimitTime;
	bool onceTakeOff;
	
	void Update () {
		// Staying 15 s in a Limite trigger fails the mission; OnTriggerExit clears inLimit and so
		// stops this check.
		if(inLimit && Time.time-inLimitTime >= 15.0f){
			CrashLimit();
		}
		
		if(bTrailerAile){
			TrailerAile.position = thisRigidbody.position;
			TrailerAile.rotation = thisRigidbody.rotation;
		}
		
		// After the mission ends only the slow propeller spins, at a fixed 12 degrees per 60 Hz
		// frame, and brakes, timers and other visuals are skipped.
		if((Config.Step == Config.stepFin || Config.Step == Config.stepFinFailed)){
			ModeleHelice.gameObject.SetActive(true);
			if(ModeleHelice2 != null) ModeleHelice2.gameObject.SetActive(true);
			
			if(ModeleHeliceFast != null) ModeleHeliceFast.gameObject.SetActive(false);
			if(ModeleHeliceFast2 != null) ModeleHeliceFast2.gameObject.SetActive(false);
			
			ModeleHelice.Rotate(0.0f, 0.0f, 12.0f*(Time.deltaTime*60.0f));
			if(ModeleHelice2 != null) ModeleHelice2.Rotate(0.0f, 0.0f, 12.0f*(Time.deltaTime*60.0f));
			return;
		}
		
		
		// Braking forces throttle and pad to zero every frame; the brake sound plays once per
		// press, only on the ground and above 40% speed.
		if(Breaks){
			Thrust = 0.0f;
			myThrottlePad.ThrottleCmdSet(0.0f);
			if(!audioOnceBrake && Status == StatusEnum.Ground){
				if(vitesseSpeed01>0.4f){
					myAudioBrake.Play();
				}
				audioOnceBrake = true;
			}
		}
		else{
			if(audioOnceBrake) audioOnceBrake = false;
		}
		
		if(currentGroundWait>0){
			currentGroundWait -= Time.deltaTime;
		}
		
		if(waitbeforenextTouch>0){
			waitbeforenextTouch -= Time.deltaTime;
		}
		
		if(currentFlyWaitExplode > 0){
			currentFlyWaitExplode -= Time.deltaTime;
		}
		
		// Each surface rotates by a step toward Pitch or Roll times MODELE_MAXANGLE times
		// inversePitch; right ailerons get the negated target, so Roll 0.5 with 30 gives 15 left
		// and -15 right. Multiplying by Time.deltaTime*60 keeps per-60-Hz-frame rates, e.g. factor
		// 2 at 30 fps.
		float shaky = 0.0f;
		float shakyMath = 0.0f;
		
		shakyMath = Pitch;
		shaky = Utils.DividedFollowAngleStep(ModelePitchL.localEulerAngles.x, shakyMath*MODELE_MAXANGLE*inversePitch, 10.0f)*(Time.deltaTime*60.0f);
		ModelePitchL.Rotate(shaky, 0.0f, 0.0f);
		shaky = Utils.DividedFollowAngleStep(ModelePitchR.localEulerAngles.x, shakyMath*MODELE_MAXANGLE*inversePitch, 10.0f)*(Time.deltaTime*60.0f);
		ModelePitchR.Rotate(shaky, 0.0f, 0.0f);
		
		shakyMath = Roll;
		shaky = Utils.DividedFollowAngleStep(ModeleRollL.localEulerAngles.x, shakyMath*MODELE_MAXANGLE*inversePitch, 10.0f)*(Time.deltaTime*60.0f);
		ModeleRollL.Rotate(shaky, 0.0f, 0.0f);
		shaky = Utils.DividedFollowAngleStep(ModeleRollR.localEulerAngles.x, -shakyMath*MODELE_MAXANGLE*inversePitch, 10.0f)*(Time.deltaTime*60.0f);
		ModeleRollR.Rotate(shaky, 0.0f, 0.0f);
		
		if(ModeleRollL2 != null){
			shaky = Utils.DividedFollowAngleStep(ModeleRollL2.localEulerAngles.x, shakyMath*MODELE_MAXANGLE*inversePitch, 10.0f)*(Time.deltaTime*60.0f);
			ModeleRollL2.Rotate(shaky, 0.0f, 0.0f);
			shaky = Utils.DividedFollowAngleStep(ModeleRollR2.localEulerAngles.x, -shakyMath*MODELE_MAXANGLE*inversePitch, 10.0f)*(Time.deltaTime*60.0f);
			ModeleRollR2.Rotate(shaky, 0.0f, 0.0f);
		}
		
		
		// shakyMath still holds Roll, so rudder and nose-wheel models follow the roll input.
		shaky = Utils.DividedFollowAngleStep(ModeleRudder.localEulerAngles.y, -shakyMath*MODELE_MAXANGLE, 10.0f)*(Time.deltaTime*60.0f);
		ModeleRudder.Rotate(0.0f, shaky, 0.0f);
		
		if(ModeleWheelF != null){
			shaky = Utils.DividedFollowAngleStep(ModeleWheelF.localEulerAngles.y, shakyMath*MODELE_MAXANGLE, 10.0f)*(Time.deltaTime*60.0f);
			ModeleWheelF.Rotate(0.0f, shaky, 0.0f);
		}
		
		if(!DisableThrust)
		{
			if(ModeleHeliceFast != null){
				// fastProp makes the blurred-propeller swap happen only when |Thrust| crosses 0.5
				// rather than every frame.
				if(!fastProp && Mathf.Abs(Thrust) >= 0.5f){
					fastProp = true;
					ModeleHelice.gameObject.SetActive(false);
					if(ModeleHelice2 != null) ModeleHelice2.gameObject.SetActive(false);
					
					ModeleHeliceFast.gameObject.SetActive(true);
					if(ModeleHeliceFast2 != null) ModeleHeliceFast2.gameObject.SetActive(true);
				}
				else if(fastProp && Mathf.Abs(Thrust) < 0.5f){
					fastProp = false;
					ModeleHelice.gameObject.SetActive(true);
					if(ModeleHelice2 != null) ModeleHelice2.gameObject.SetActive(true);
					
					ModeleHeliceFast.gameObject.SetActive(false);
					if(ModeleHeliceFast2 != null) ModeleHeliceFast2.gameObject.SetActive(false);
				}
			}
		
			// Missions that start from rest spin the propeller up during the rotation step instead
			// of at throttle speed.
			if(Config.Step==Config.stepRotation && Config.currentMISSION.initSpeed == 0.0f){
				propBegin += Time.deltaTime*6.0f;
				if(propBegin > 12.0f) propBegin = 12.0f;
				ModeleHelice.Rotate(0.0f, 0.0f, propBegin*(Time.deltaTime*60.0f));
				if(ModeleHelice2 != null) ModeleHelice2.Rotate(0.0f, 0.0f, propBegin*(Time.deltaTime*60.0f));
			}
			else{
				// Spin is at least 12 per frame and 35 per unit of throttle, signed by Thrust: 0.6
				// gives 21; Thrust 0 gives 12, since Mathf.Sign(0) is 1.
				ModeleHelice.Rotate(0.0f, 0.0f, Mathf.Max(12.0f,Mathf.Abs(Thrust)*35.0f)*Mathf.Sign(Thrust)*(Time.deltaTime*60.0f));
				if(ModeleHelice2 != null) ModeleHelice2.Rotate(0.0f, 0.0f, Mathf.Max(12.0f, Mathf.Abs(Thrust)*35.0f)*Mathf.Sign(Thrust)*(Time.deltaTime*60.0f));
				
				if(ModeleHeliceFast != null) ModeleHeliceFast.Rotate(0.0f, 0.0f, Thrust * -30.0f*(Time.deltaTime*60.0f));
				if(ModeleHeliceFast2 != null) ModeleHeliceFast2.Rotate(0.0f, 0.0f, Thrust * -30.0f*(Time.deltaTime*60.0f));
			}
			
			if(myAudioProp.isLoopProp){
				myAudioProp.AudioLoopProp.volume = Mathf.Lerp(0.6f,1.0f,Mathf.Abs(Thrust));
				myAudioProp.AudioLoopProp.pitch = Mathf.Lerp(0.8f,1.2f,Mathf.Abs(Thrust));
			}
			
		}
		
	}
	
	
	void FixedUpdate(){
		
		// Physics halts on failure, and on success unless the mission lets the engine keep
		// running.
		if((Config.Step == Config.stepFin && !Config.currentMISSION.EndEngineContinue) || Config.Step == Config.stepFinFailed) return;
		
		switch(Status)
		{
		case StatusEnum.Ground:
			EngineThrustGROUND();
			Ground();
			break;
		case StatusEnum.Fly:
			EngineThrustAIR();
			if(EasyPitch) FlyEasy (); else Fly ();
			break;
		case StatusEnum.Water:
			EngineThrustGROUND();
			Water();
			break;
		}
		
	}
	
	void Ground(){
		if(Breaks){
			FrontWheel.brakeTorque = 100.0f;
		}
		else FrontWheel.brakeTorque = 0.0f;
		
		// Steering narrows with speed through GROUND_TURN_CURVE; Mathf.Lerp clamps, so wheel sound
		// peaks at 484 rpm.
		FrontWheel.steerAngle = Roll * GROUND_TURN_MAX * GROUND_TURN_CURVE.Evaluate(vitesseSpeed01);
		
		myAudioWheel.volume = Mathf.Lerp(0.0f, 0.8f, FrontWheel.rpm/484.0f);
		myAudioWheel.pitch = Mathf.Lerp(0.7f, 1.0f, FrontWheel.rpm/484.0f);
		
		float newPitch = 0.0f;
		currentPitchAbs = thisRigidbody.rotation.eulerAngles.x;
		// Pitch must be below -0.3 (nose-up, since negative x rotation raises the nose) to rotate;
		// otherwise the nose levels fully during the ground wait, else by a seventh of the error
		// per step.
		if(Pitch >= -0.3f || currentGroundWait > 0 || DisableFly){
			takeoffPitch = 0.0f;
			float dtAngle = Mathf.DeltaAngle(currentPitchAbs, 0.0f);
			if(currentGroundWait > 0){
				newPitch = dtAngle;
			}
			else{
				newPitch = dtAngle/7.0f;
			}
		}
		else if((vitesseSpeed > GROUND_TAKEOFF_SPEED && currentGroundWait <= 0.0f) || onceTakeOff){
			onceTakeOff = true;
			takeoffPitch += 0.01f;
			takeoffPitch = Mathf.Clamp01(takeoffPitch);
			goalPitch = 0.0f -takeoffPitch*10.0f;
			float dtAngle = Mathf.DeltaAngle(currentPitchAbs, goalPitch);
			newPitch = dtAngle;
		}
		
		// Leaving the ground needs takeoff speed, the nose wheel off the ground, the wait expired
		// and flying allowed.
		if(vitesseSpeed > GROUND_TAKEOFF_SPEED && !FrontWheel.isGrounded && currentGroundWait <= 0.0f && !DisableFly){
			SwitchFly();
		}
		
		// The correction turns about the current right axis and is pre-multiplied onto the body
		// rotation.
		Quaternion leftPitch = Quaternion.AngleAxis(newPitch, transform.right);
		thisRigidbody.MoveRotation(leftPitch * thisRigidbody.rotation);
		
		if(!EasyPitch){
			currentPitchCmd = Pitch;
			currentRollCmd = Roll;
		}
	}
	
	void Water(){
		
		FrontWheel.steerAngle = Roll * GROUND_TURN_MAX * GROUND_TURN_CURVE.Evaluate(vitesseSpeed01);
		
		// Cancels 60% of gravity so only 40% pulls the hull down.
		thisRigidbody.AddForce(-Physics.gravity * 0.6f, ForceMode.Acceleration);
		
		float rateEmit = Mathf.Lerp(0.0f, 30.0f, vitesseSpeed01);
		// Spray emission scales to 30 with speed but is cut below 8, i.e. below about 27% of top
		// speed.
		if(rateEmit<8.0f) rateEmit = 0.0f;
		if(WaterEffect){
			foreach(ParticleEmitter RLR in WaterRLR){
				RLR.maxEmission = rateEmit;
			}
		}
		
		if(myAudioWater){
			myAudioWater.volume = Mathf.Lerp(0.0f, 1.0f, vitesseSpeed01);
			myAudioWater.pitch = Mathf.Lerp(0.8f, 1.5f, vitesseSpeed01);
		}
		
		// Water-landing missions skip the takeoff logic, so the aircraft cannot lift off from
		// water there.
		if(Config.currentMISSION.Type!=Config.typeWaterLand){
		float newPitch = 0.0f;
		currentPitchAbs = thisRigidbody.rotation.eulerAngles.x;
		if(Pitch >= -0.3f || currentGroundWait > 0 || DisableFly){
			takeoffPitch = 0.0f;
			float dtAngle = Mathf.DeltaAngle(currentPitchAbs, 0.0f);
			if(currentGroundWait > 0){
				newPitch = dtAngle;
			}
			else{
				newPitch = dtAngle/7.0f;
			}
		}
		else if((vitesseSpeed > GROUND_TAKEOFF_SPEED && currentGroundWait <= 0.0f) || onceTakeOff){
			onceTakeOff = true;
			takeoffPitch += 0.01f;
			takeoffPitch = Mathf.Clamp01(takeoffPitch);
			goalPitch = 0.0f -takeoffPitch*10.0f;
			float dtAngle = Mathf.DeltaAngle(currentPitchAbs, goalPitch);
			newPitch = dtAngle;
		}
		
		if(vitesseSpeed > GROUND_TAKEOFF_SPEED && !FrontWheel.isGrounded && currentGroundWait <= 0.0f && !DisableFly){
			SwitchFly();
		}
		
		Quaternion leftPitch = Quaternion.AngleAxis(newPitch, transform.right);
		thisRigidbody.MoveRotation(leftPitch * thisRigidbody.rotation);
	}
	}
	
	void FlyEasy(){
		//FX
		float absMax = Mathf.Max(Mathf.Abs(Roll), Pitch) / 2.0f;
		myAudioWind.volume = 0.5f + absMax ;
		myAudioWind.pitch = 1.0f + absMax* 0.8f ;
		if(!bTrailerAile){
			bTrailerAile = true;
		}
		
		//Gravity
		thisRigidbody.AddForce(-Physics.gravity, ForceMode.Acceleration);
		
		//Pitch EZ
		thisRigidbody.AddForce(gravityDown*Pitch*PITCH_EZ_FORCE_SUP*ALLCONTROL_SPEED_CURVE.Evaluate(vitesseSpeed01)*1.5f, ForceMode.Acceleration);
		
		//Decollage forcé
		float valueForceDecolle = THRUST_DECROCHE_CURVE.Evaluate(vitesseSpeed01);
		thisRigidbody.AddForce(gravityDown*valueForceDecolle*TRHUST_FORCE_DECROCHE, ForceMode.Acceleration);
		
		//Euler Angle
		goalPitch = Pitch * PITCH_EZ_MAX * ALLCONTROL_SPEED_CURVE.Evaluate(vitesseSpeed01) + valueForceDecolle * 160.0f;
		goalRoll = -Roll * ROLL_EZ_MAX * ALLCONTROL_SPEED_CURVE.Evaluate(vitesseSpeed01);
		
		currentPitchAbs = thisRigidbody.rotation.eulerAngles.x;
		currentRollAbs = thisRigidbody.rotation.eulerAngles.z;
		
		// Per-step attitude change toward the goal is clamped to ±PITCH_EZ_ATT, halved when the
		// goal is near zero so levelling is gentler; roll below works the same way.
		float newD = Utils.DividedFollowAngleStep(transform.eulerAngles.x, goalPitch, PITCH_EZ_SPEED);
		if(Mathf.Abs(goalPitch) < 0.01f){
			newD = Mathf.Clamp(newD, -PITCH_EZ_ATT/2.0f, PITCH_EZ_ATT/2.0f);
		}
		else newD = Mathf.Clamp(newD, -PITCH_EZ_ATT, PITCH_EZ_ATT);
		currentPitchAbs += newD;
		
		float newD2 = Utils.DividedFollowAngleStep(transform.eulerAngles.z, goalRoll, ROLL_EZ_SPEED);
		if(Mathf.Abs(goalRoll) < 0.01f){
			newD2 = Mathf.Clamp(newD2, -ROLL_EZ_ATT/2.0f, ROLL_EZ_ATT/2.0f);
		}
		else newD2 = Mathf.Clamp(newD2, -ROLL_EZ_ATT, ROLL_EZ_ATT);
		currentRollAbs += newD2;
		
		//Turn EZ
		thisRigidbody.AddRelativeTorque(0.0f, Roll*TURN_EZ_FORCE, 0.0f);
		
		//Final
		thisRigidbody.MoveRotation(Quaternion.Euler ( currentPitchAbs, transform.eulerAngles.y, currentRollAbs ));
	}
	
	void Fly(){
		//FX
		float absMax = Mathf.Max(Mathf.Abs(Roll), Pitch) / 2.0f;
		myAudioWind.volume = 0.5f + absMax ;
		myAudioWind.pitch = 1.0f + absMax* 0.8f ;
		if(!bTrailerAile){
			bTrailerAile = true;
		}
		
		//Gravity
		thisRigidbody.AddForce(-Physics.gravity, ForceMode.Acceleration);
		
		//Decollage forcé
		float valueForceDecolle = THRUST_DECROCHE_CURVE.Evaluate(vitesseSpeed01);
		thisRigidbody.AddForce(gravityDown*valueForceDecolle*TRHUST_FORCE_DECROCHE, ForceMode.Acceleration);
		
		//Upsidedown check
		float euroUp = Utils.Angle180(transform.eulerAngles.z);
		float euroUpFabs = Mathf.Abs(euroUp);
		
		//Pitch Down in upsidedown ?
		float diveAngle = Utils.Angle180(transform.eulerAngles.x);
		
		//GOAL
		goalPitch = Pitch;
		// Raw stick input is smoothed into the commands through Utils.LerpFollowStepChangeSign
		// before it turns the aircraft.
		if(!Mathf.Approximately(currentPitchCmd, goalPitch)){
			currentPitchCmd +=
				Utils.LerpFollowStepChangeSign(currentPitchCmd, goalPitch, 14.0f, 0.065f, 0.1f);
		}
		
		goalRoll = Roll;
		if(!Mathf.Approximately(currentRollCmd, goalRoll)){
			currentRollCmd +=
				Utils.LerpFollowStepChangeSign(currentRollCmd, goalRoll, 14.0f, 0.065f, 0.1f);
		}
		
		//EZ ROLL
		float roolforEzroll = 0.0f;
		// With EasyRoll and the stick exactly centred, wings drift toward 0 or 180 degrees,
		// whichever half the bank is in.
		if(EasyRoll && Mathf.Approximately(Roll,0.0f)){
			if(euroUpFabs <= 90.0f){
				roolforEzroll += Utils.DividedFollowAngleStep(transform.eulerAngles.z, 0.0f, 50.0f);
			}
			else{
				roolforEzroll += Utils.DividedFollowAngleStep(transform.eulerAngles.z, 180.0f, 50.0f);
			}
		}
		
		float BasicYaw = 0.0f;
		// Bank turns the nose about world up. Upright, |Roll| 0.5 gives weight 0.7 and 0.05 gives
		// 1.06 clamped to 1; a centred stick uses 0.3, or 0.25 when inverted.
		if(euroUpFabs < 90.0f){
			float ezRollValue = Mathf.Lerp(1.1f, 0.3f, Mathf.Abs(Roll));
			if(Mathf.Approximately(Roll, 0.0f)) ezRollValue = 0.3f;
			ezRollValue = Mathf.Clamp01(ezRollValue);
			BasicYaw = -Utils.AngleTarget01(euroUp, 40.0f*Mathf.Sign(euroUp), 40.0f) * Mathf.Sign(euroUp) * ezRollValue;
		}
		else if(euroUpFabs > 90.0f){
			float ezRollValue = Mathf.Lerp(0.65f, 0.25f, Mathf.Abs(Roll));
			if(Mathf.Approximately(Roll, 0.0f)) ezRollValue = 0.25f;
			BasicYaw = -Utils.AngleTarget01(180.0f-euroUpFabs*Mathf.Sign(euroUp), 40.0f*Mathf.Sign(euroUp), 40.0f) * -Mathf.Sign(euroUp) * ezRollValue;
		}
		
		//ROLL ASSIST
		float rollAssist = 0.0f;
		// Between 35 and 145 degrees of bank, a yaw about local up is added, scaled by
		// TURN_HD_FORCE_DECROCHE.
		if(euroUpFabs>35.0f && euroUpFabs<145.0f){
			rollAssist = -Utils.AngleTarget01(euroUp, 90.0f * Mathf.Sign(euroUp), 55.0f) * Mathf.Sign(euroUp) * 0.25f;
		}
		
		//TURN ASSIST
		float BasicTurn = 0.0f;
		if(euroUpFabs>150.0f){
			BasicTurn = -Utils.AngleTarget01(euroUp, 180.0f * Mathf.Sign(euroUp), 45.0f) * 0.15f;
		}
		
		//FORCE DECOLAGE
		float valueDecolleRotate = 1.0f;
		// The low-speed nose-down term flips sign when inverted, since the local right axis is
		// reversed relative to the world.
		if(euroUpFabs>90.0f) valueDecolleRotate = -1.0f; else valueDecolleRotate = 1.0f;
		BasicTurn += valueForceDecolle*8.0f*valueDecolleRotate;
		
		//Pitch down upsidedown
		float anti = 0.0f;
		// Past 40 degrees of dive or climb, a vertical push signed by direction is added.
		if(diveAngle < -40.0f){
			anti = Utils.AngleTarget01(diveAngle, -90, 40);
		}
		if(diveAngle > 40.0f){
			anti = -Utils.AngleTarget01(diveAngle, 90, 40);
		}
		thisRigidbody.AddForce(gravityDown * anti * PITCH_HD_FORCE_DECROCHE, ForceMode.Acceleration);
		
		// All four rotations use axes read from the transform before this step; composing and
		// pre-multiplying them applies them in world space.
		Quaternion Rot = Quaternion.AngleAxis(currentPitchCmd*PITCH_HD_SPEED*PITCH_HD_BYSPEED_CURVE.Evaluate(vitesseSpeed01)*ALLCONTROL_SPEED_CURVE.Evaluate(vitesseSpeed01) + BasicTurn * TURN_HD_FORCE_DECROCHE, transform.right) *
			Quaternion.AngleAxis((-currentRollCmd*ROLL_HD_SPEED+roolforEzroll)*ALLCONTROL_SPEED_CURVE.Evaluate(vitesseSpeed01), transform.forward) *
				Quaternion.AngleAxis(rollAssist*TURN_HD_FORCE_DECROCHE, transform.up) *
				Quaternion.AngleAxis(BasicYaw*TURN_HD_SPEED, Vector3.up);
		
		thisRigidbody.MoveRotation(Rot * thisRigidbody.rotation);
	}
	
	void EngineThrustAIR(){
		
		if(DisableThrust){
			// With DisableThrust the decaying value replaces pilot throttle, never dropping below
			// 0.57.
			currentDisableThrust -= 0.00009f;
			Thrust = Mathf.Clamp(currentDisableThrust, 0.57f, 1.0f);
		}
		
		if(!Mathf.Approximately(currentThrustCmd,Thrust)){
			currentThrustCmd +=
				Utils.LerpFollowStep(currentThrustCmd, Thrust, 10.0f, 0.01f, 0.004f);
		}
		
		// Cap example: max 23 and command 0.8 give a cap of 18.4, below which THRUST_FORCE 100
		// adds 80 forward.
		THRUST_MAXSPEED_CURRENT = THRUST_MAXSPEED*currentThrustCmd;
		
		// The clamp keeps the engine from idling below 55% in the air.
		currentThrustCmd = Mathf.Clamp(currentThrustCmd, 0.55f, 1.0f);
		
		vitesseSpeed = Vector3.Dot(thisRigidbody.velocity, transform.forward);
		if(vitesseSpeed < THRUST_MAXSPEED_CURRENT){
			thisRigidbody.AddRelativeForce(0,0, currentThrustCmd * THRUST_FORCE, ForceMode.Acceleration);
		}
		
		// Total speed in any direction is capped at THRUST_MAXSPEED, including in dives.
		if(thisRigidbody.velocity.sqrMagnitude > THRUST_MAXSPEED*THRUST_MAXSPEED)
		{
			thisRigidbody.velocity = thisRigidbody.velocity.normalized*THRUST_MAXSPEED;
		}
		
		// Speeds are recomputed after capping so the curves read the capped value.
		vitesseSpeed = Vector3.Dot(thisRigidbody.velocity, transform.forward);
		vitesseSpeed01 = Mathf.Clamp01(vitesseSpeed/THRUST_MAXSPEED);
	}
	
	void EngineThrustGROUND(){
		if(DisableThrust){
			Thrust = 0.0f;
		}
		
		// Uses vitesseSpeed from the previous step, before it is recomputed below.
		currentThrustCmd = (vitesseSpeed / THRUST_MAXSPEED);
		
		if(Thrust >= 0){
			THRUST_MAXSPEED_CURRENT = THRUST_MAXSPEED*Thrust;
		}
		else{
			THRUST_MAXSPEED_CURRENT = -THRUST_MAXSPEED_BACK;
		}
		
		vitesseSpeed = Vector3.Dot(thisRigidbody.velocity, transform.forward);
		
		// Forward: below the cap push at half force, above it brake at full force. Thrust 0.5, max
		// 23: cap 11.5, +5 below, -10 above. Thrust 0 gives 0 both ways, so only drag slows the
		// aircraft.
		if(Thrust >= 0.0f){
			if(vitesseSpeed < THRUST_MAXSPEED_CURRENT){
				thisRigidbody.AddRelativeForce(0,0, Thrust * GROUND_THRUST_FORCE * 0.5f, ForceMode.Acceleration);
			}
			else{
				thisRigidbody.AddRelativeForce(0,0, -Thrust * GROUND_THRUST_FORCE, ForceMode.Acceleration);
			}
		}
		else if(Thrust < 0.0f && vitesseSpeed > THRUST_MAXSPEED_CURRENT){
			thisRigidbody.AddRelativeForce(0,0, Thrust * GROUND_THRUST_FORCE, ForceMode.Acceleration);
		}
		
		if(thisRigidbody.velocity.sqrMagnitude > THRUST_MAXSPEED*THRUST_MAXSPEED)
		{
			thisRigidbody.velocity = thisRigidbody.velocity.normalized*THRUST_MAXSPEED;
		}
		vitesseSpeed = Vector3.Dot(thisRigidbody.velocity, transform.forward);
		vitesseSpeed01 = Mathf.Clamp01(vitesseSpeed/THRUST_MAXSPEED);
	}
	
	void OnCollisionStay(Collision other)
	{
		// Collisions count only during play steps, and balloons never count.
		if(Config.Step != Config.stepInGame && Config.Step != Config.stepInGameButNotReady) return;
		
		if(other.gameObject.CompareTag("Balloon")) return;
		
		if(Status == StatusEnum.Fly){
			foreach(WheelCollider wCol in AllWheel){
				if(wCol.isGrounded){
					if(wCol.gameObject.CompareTag("WheelF")){
						if(Config.DEBUG) Debug.Log("StayCollision BIZAR");
						// Layer 4 is Unity's built-in Water layer; a grounded nose wheel in flight
						// picks the water or ground mode.
						if(other.gameObject.layer == 4){
							SwitchWater();
						}
						else SwitchGround(false);
					}
					
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision other)
	{			
		if(Config.Step != Config.stepInGame && Config.Step != Config.stepInGameButNotReady) return;
		
		if(other.gameObject.CompareTag("Balloon")) return;
		
		if(other.contacts.Length>0){
			Collider myColl = other.contacts[0].thisCollider;
			// If the reported own collider is not one of the six tagged parts and the other
			// collider is tagged, the other one is used for the tag checks below.
			if(!myColl.CompareTag("FuselageMain")
			&& !myColl.CompareTag("FuselageRear")
			&& !myColl.CompareTag("AileLeft")
			&& !myColl.CompareTag("AileRight")
			&& !myColl.CompareTag("WheelF")
			&& !myColl.CompareTag("WheelR")
			&& !other.contacts[0].otherCollider.CompareTag("Untagged"))
				myColl = other.contacts[0].otherCollider;
				
			
			if(other.gameObject.layer == 4){
				float relativeVelocity = Mathf.Abs(Vector3.Dot(other.relativeVelocity, transform.forward));
				float relativeVelocityDown = Mathf.Abs(Vector3.Dot(other.relativeVelocity, Vector3.up));
				if(Config.DEBUG) Debug.Log("COL Speed DOWN : "+relativeVelocityDown + " - "+myColl.tag+" - "+Status.ToString());
				
				bool bHardCollider = false;
				
				// On water, a body or wing hit, or either speed over its threshold, counts as
				// hard.
				if(
				myColl.CompareTag("FuselageMain")
				|| myColl.CompareTag("FuselageRear")
				|| myColl.CompareTag("AileLeft")
				|| myColl.CompareTag("AileRight")
				|| relativeVelocity > GROUND_LAND_SPEEDFWD_BEFORECRASH
				|| relativeVelocityDown > GROUND_LAND_SPEEDDOWN_BEFORECRASH
				){
					bHardCollider = true;
				}
				
				if(bHardCollider && currentFlyWaitExplode <= 0){
					// Making the water collider a trigger lets the aircraft pass into it rather
					// than rest on it.
					other.collider.isTrigger = true;
					FailedWater();
				}
				
				if(!bHardCollider && Status == StatusEnum.Fly && currentFlyWaitExplode <= 0){
					foreach(WheelCollider wCol in AllWheel){
						if(wCol.isGrounded){
							if(wCol.gameObject.CompareTag("WheelF")){
								SwitchWater();
							}
						}
					}
				}
				// Water contacts return here, so the land rules never see them.
				return;
			}
				
			float relativeVelocity2 = Mathf.Abs(Vector3.Dot(other.relativeVelocity, transform.forward));
			float relativeVelocityDown2 = Mathf.Abs(Vector3.Dot(other.relativeVelocity, Vector3.up));
			float relativeVelocityTotal = other.relativeVelocity.magnitude;
			
			Config.PieceEnum piece = Config.PieceEnum.AileLeft; bool die = false;
			
			if(Config.DEBUG){ Utils.Log("COL Speed DOWN : "+relativeVelocityDown2 + " - "+myColl.tag+" - "+Status.ToString()+" - "+myColl.name);}
			
			if(Status == StatusEnum.Fly){
				if(myColl.CompareTag("FuselageMain")){ piece = Config.PieceEnum.FuselageMain; die = true;}
				else if(myColl.CompareTag("FuselageRear")){ piece = Config.PieceEnum.FuselageRear; die = true;}
				else if(myColl.CompareTag("AileLeft")){ piece = Config.PieceEnum.AileLeft; die = true;}
				else if(myColl.CompareTag("AileRight")){ piece = Config.PieceEnum.AileRight; die = true;}
				
				// In flight, speed over a threshold crashes even on wheels; piece then stays the
				// default AileLeft.
				if(relativeVelocity2 > GROUND_LAND_SPEEDFWD_BEFORECRASH
				|| relativeVelocityDown2 > GROUND_LAND_SPEEDDOWN_BEFORECRASH){
					die = true;
				}
			}
			else{
				if(Config.DEBUG) Utils.Log("Ground col "+relativeVelocity2);
				
				if(myColl.CompareTag("FuselageMain")){ piece = Config.PieceEnum.FuselageMain; die = true;}
				else if(myColl.CompareTag("FuselageRear")){ piece = Config.PieceEnum.FuselageRear; die = true;}
				else if(myColl.CompareTag("AileLeft")){ piece = Config.PieceEnum.AileLeft; die = true;}
				else if(myColl.CompareTag("AileRight")){ piece = Config.PieceEnum.AileRight; die = true;}
				
				if(die && waitbeforenextTouch <= 0.0f){
					HasTouchSomething++;
					waitbeforenextTouch = 2.0f;
				}
				
				// On the ground, part hits below GROUND_SPEED_BEFORECRASH count as touches without
				// exploding: at max 23 a wing scrape at 8 is survived.
				if(relativeVelocity2 < GROUND_SPEED_BEFORECRASH) die = false;
			}
			
			//Landing OK
			if(!die && Status == StatusEnum.Fly){
				foreach(WheelCollider wCol in AllWheel){
					if(wCol.isGrounded){
						if(wCol.gameObject.CompareTag("WheelF")){
							SwitchGround(false);
							if(!ContactsLand.Contains(Config.PieceEnum.WheelFront)) ContactsLand.Add(Config.PieceEnum.WheelFront);
						}
						else if(wCol.gameObject.CompareTag("WheelR")){
							if(!ContactsLand.Contains(Config.PieceEnum.WheelRear)) ContactsLand.Add(Config.PieceEnum.WheelRear);
						}
					}
				}
			}
			
			// Severity by total relative speed, for max 23: 20.7 or more gives 3, 13.8 gives 2,
			// 4.6 gives 1, else 0.
			if(die && currentFlyWaitExplode <= 0){
				if(!ContactsLand.Contains(piece)) ContactsLand.Add(piece);
				if(relativeVelocityTotal >= THRUST_MAXSPEED*0.9f){
					ExplodeAircraft.Explode(piece, 3);
				}
				else if(relativeVelocityTotal >= THRUST_MAXSPEED*0.6f){
					ExplodeAircraft.Explode(piece, 2);
				}
				else if(relativeVelocityTotal >= THRUST_MAXSPEED*0.2f){
					ExplodeAircraft.Explode(piece, 1);
				}
				else{
					ExplodeAircraft.Explode(piece, 0);
				}
				myWinLostGui.ShowResultBox(false,0,string.Empty);
			}
		}
			
	}
	
	void OnTriggerEnter(Collider check){
		
		if(Config.Step != Config.stepInGame && Config.Step != Config.stepInGameButNotReady) return;
		
		// Entering any water-layer trigger fails the mission outright.
		if(check.gameObject.layer == 4){
			FailedWater();
		}
		else if(check.gameObject.CompareTag("Limite") && !inLimit){
			inLimit = true;
			inLimitTime = Time.time;
			myWrite.ecrireLimit(true);
			myAudioLimit.Play();
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.CompareTag("Limite") && inLimit){
			inLimit = false;
			myAudioLimit.Stop();
			myWrite.ecrireLimit(false);
		}
	}
	
	void CrashLimit(){
		// Update keeps calling this each frame while inLimit stays set; after FailedInAir moves
		// the step to stepFinFailed, this guard ignores later calls.
		if(Config.Step != Config.stepInGame && Config.Step != Config.stepInGameButNotReady) return;
		
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "Aircraft out of control...";
		FailedInAir();
	}
	
	void FailedWater(){
		thisRigidbody.useGravity = true;
		thisRigidbody.drag = 5.0f;
		thisRigidbody.angularDrag = 0.8f;
		// Heavy drag and a large tumble impulse, with y and z parts scaled by
		// Utils.nbRandomSens(), make the aircraft sink.
		thisRigidbody.AddRelativeTorque(new Vector3(3000,2000*Utils.nbRandomSens(),2000*Utils.nbRandomSens()), ForceMode.Impulse);
		Instantiate(heliSplash, thisTransform.position, thisTransform.rotation);
		Config.Step=Config.stepFinFailed; myWinLostGui.ShowResultBox(false,0,string.Empty);
	}
	
	public void FailedInAir(){
		thisRigidbody.useGravity = true;
		thisRigidbody.AddForce(new Vector3(0,-5000,0), ForceMode.Impulse);
		Config.Step=Config.stepFinFailed; myWinLostGui.ShowResultBox(false,0,string.Empty);
	}
	
	public void StopAll(){
		myAudioWind.Pause();
		Breaks = false;
		
		// The wing trail stays on only after a success that lets the engine continue.
		if(!Config.currentMISSION.EndEngineContinue || Config.Step == Config.stepFinFailed){
			bTrailerAile = false;
		}
		
		myAudioProp.AudioLoopProp.Pause();
		myAudioProp.AudioStartProp.Pause();
		myAudioGear.Pause();
		myAudioBrake.Pause();
		myAudioGrounding.Pause();
		myAudioWheel.Pause();
		
		if(myAudioLimit) myAudioLimit.Pause();
		
		//Water
		if(WaterEffect){
			foreach(ParticleEmitter RLR in WaterRLR){
				RLR.emit = false;
			}
		}
		if(myAudioWater) myAudioWater.Pause();
	}
	
	void SwitchGround(bool start){
		// Cancelling invokes keeps a pending ClearContactLand from erasing the contacts of this
		// landing.
		CancelInvoke();
		Status = StatusEnum.Ground;
		thisRigidbody.drag = GROUND_DRAG;
		currentGroundWait = GROUND_WAIT_TAKEOFF;
		takeoffPitch = 0;
		
		//FX
		myAudioWind.Pause();
		if(myAudioWater) myAudioWater.Pause();
		if(WaterEffect){
			foreach(ParticleEmitter RLR in WaterRLR){
				RLR.emit = false;
			}
		}
		if(bTrailerAile){
			bTrailerAile = false;
		}
		myAudioWheel.Play();
		// start suppresses the touchdown sound when the mission begins on the ground.
		if(!start){
			myAudioGrounding.Play();
		}
		
		myThrottlePad.ThrottleCmdSwitch(true);
		// Clearing Pitch keeps a held stick from carrying into the ground rotation logic.
		Pitch = 0.0f;
		
		onceTakeOff = false;
	}
	
	void SwitchWater(){
		Status = StatusEnum.Water;
		thisRigidbody.drag = 0.5f;
		currentGroundWait = GROUND_WAIT_TAKEOFF;
		//FX
		myAudioWind.Pause();
		
		if(bTrailerAile){
			bTrailerAile = false;
		}
		
		myAudioWheel.Play();
		
		myThrottlePad.ThrottleCmdSwitch(false);
		Pitch = 0.0f;
		
		onceTakeOff = false;
		
		if(WaterEffect){
			foreach(ParticleEmitter RLR in WaterRLR){
				RLR.emit = true;
			}
		}
		if(myAudioWater) myAudioWater.Play();
	}
	
	void SwitchFly(){
		Status = StatusEnum.Fly;
		//FX
		myAudioWind.Play();
		// Restarting the grace timer means contacts while lifting off cannot explode the aircraft.
		currentFlyWaitExplode = FLY_WAIT_EXPLODE;
		
		thisRigidbody.drag = AIR_DRAG;
		Invoke ("ClearContactLand", 1.0f);
		
		//Son roulette
		myAudioWheel.Pause();
		if(myAudioWater) myAudioWater.Pause();
		
		//Water
		if(WaterEffect){
			foreach(ParticleEmitter RLR in WaterRLR){
				RLR.emit = false;
			}
		}
		
		myThrottlePad.ThrottleCmdSwitch(false);
	}
	
	void ClearContactLand(){
		ContactsLand.Clear();
	}
	
	
	/// <summary>
	/// Toggles the gear and returns the new state; without a gear animation nothing changes and
	/// true is returned.
	/// </summary>
	public bool GearOnOff(){
		if(!hasAnimGear) return true;
		
		myAudioGear.Play();
		if(GearON){
			FrontWheel.enabled = false;
			AnimGear[GearAnim].speed = speedGearAnim;
			AnimGear.Play(GearAnim);
		}
		else{
			// A finished clip can report time 0; starting it from its end lets the reversed play
			// extend the gear.
			if(AnimGear[GearAnim].time == 0){
				AnimGear[GearAnim].time = AnimGear[GearAnim].length;
			}
			
			AnimGear[GearAnim].speed = -speedGearAnim;
			AnimGear.Play(GearAnim);
			FrontWheel.enabled = true;
		}
		GearON = !GearON;
		return GearON;
	}
	
	/// <summary>
	/// In flight, brakes are forced off and false is returned whatever was requested.
	/// </summary>
	public bool BreaksOnOff(bool status){
		if(Status == StatusEnum.Fly){
			Breaks = false;
			return false;
		}
		Breaks = status;
		return status;
	}
}
