/*
 * Scripts an engine-failure mission. After BeginLooseProp seconds of flight, StepLooseProp raises
 * the alarm, swaps the propeller models, turns on smoke and starts slow motion. The slow-motion
 * callback FinSlowMotion then cuts thrust and marks the failure. After 0.5 s, StepLoosePropModele
 * turns the detached propeller into a physics object. Once the failure is set and the aircraft has
 * slowed to 0.1 or less, missionOK scores the collected stars and shows the result box. The smoke
 * and the slow-motion camera are placed every frame at fixed offsets in the aircraft's local axes.
 */
using UnityEngine;

public class EngineBreakMain : MonoBehaviour {
	private Write myWrite;
	private bool isFinnished;
	public GameObject Prop;
	public GameObject PropFast;
	public Transform myCraft;
	public AircraftPhysics myAirCraft;
	public Transform SmokeEffect;
	private WinLostGui myWinLostGui;
	public SlowMotion mySlowMotion;
	public AudioSource audioAlarm;
	public AudioSource audioDetach;
	public AudioSource audioStar;
	public float BeginLooseProp = 10;
	private float count;
	private bool isEngineFailure;
	private string Msg1 = "End of the day\nReturn to your base";
	private string Msg2 = "! WARNING ! WARNING !\nProblem with the engine";
	private string Msg3 = "Engine failure\nEmergency landing is needed";
	public Vector3 smokePos = Vector3.zero;
	public Vector3 slowcamPos = new Vector3(3,1.6f,3.4f);

	void Awake()
	{
		myWrite =  (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
        myWinLostGui =  (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		isFinnished = false;
		SmokeEffect.particleEmitter.emit = false;
	}

	void Start () 
	{
		Config.winScore = "0";
		Config.currentScore=0;
		Config.currentScore2=0;
		myWrite.ecrireTopLeft(Msg1,0,true);
		audioDetach.volume = 0.9f;
	}

	void Update () 
	{
		// The smoke follows the craft even after the mission ends. smokePos is a local offset, so
		// z moves it forward, x right and y up.
		SmokeEffect.position = myCraft.position + myCraft.forward*smokePos.z + myCraft.right*smokePos.x + myCraft.up*smokePos.y;
		SmokeEffect.rotation = myCraft.rotation;
		
		if(Config.Step == Config.stepFin ||Config.Step == Config.stepFinFailed)
		{
			if(audioAlarm.isPlaying)
			{
				audioAlarm.Stop();
			}
			if(Config.Step == Config.stepFinFailed)
				SmokeEffect.particleEmitter.emit = false;
			return ;
		}


		// count stops growing once it reaches BeginLooseProp, so StepLooseProp runs exactly once.
		// With the default of 10, it runs on the first frame at or past 10 s.
		if(count < BeginLooseProp)
		{
			count+=Time.deltaTime;	
			
			if(count >= BeginLooseProp)
			{
				StepLooseProp();
			}
		}
		
		// The slow-motion camera sits at slowcamPos in the craft's local axes and is turned 15°
		// down and 105° around to look back at the nose.
		mySlowMotion.targetCam.position = myCraft.position + myCraft.right * slowcamPos.x + myCraft.up * slowcamPos.y + myCraft.forward * slowcamPos.z;
		mySlowMotion.targetCam.rotation = myCraft.rotation * Quaternion.Euler(15,-105,0);
		
		// Landing only counts after FinSlowMotion has set isEngineFailure, so slowing down before
		// the failure does nothing.
		if(isEngineFailure && !isFinnished && myAirCraft.vitesseSpeed01 <= 0.1f)
		{
			missionOK();
		}
	}
	
	private void StepLooseProp()
	{
		myWrite.ecrireTopLeft(Msg2, 1);
		audioAlarm.volume=0.4f;
		audioAlarm.Play();
		Prop.SetActive(true);
		if(PropFast)
			PropFast.SetActive(false);
		
		// FinSlowMotion is passed as a callback and runs when the slow motion finishes, which
		// delays the thrust cut until then.
		mySlowMotion.StartSlowMotion(FinSlowMotion);
		SmokeEffect.particleEmitter.emit = true;
		Invoke("StepLoosePropModele",0.5f);
	}
	
	private void FinSlowMotion()
	{
		myWrite.ecrireTopLeft(Msg3, 1);
		isEngineFailure = true;
		myAirCraft.DisableThrust = true;
		// ForceRoll is scheduled only when there is no PropFast model.
		if(!PropFast)
			Invoke("ForceRoll",0.4f);
	}
	
	private void ForceRoll()
	{
		// without the engine the aircraft rolls to one side, as in a gust
		myAirCraft.Roll = Utils.nbRandomSens() * 0.47f;
	}
	
	private void StepLoosePropModele()
	{
		audioDetach.Play();
		myAirCraft.myAudioProp.AudioLoopProp.volume = 0.1f;
		// Only when a PropFast model exists is Prop unparented and given a Rigidbody and a
		// BoxCollider. It is then pushed up, forward and left, with a random spin on each axis.
		if(PropFast)
		{
			Prop.transform.parent = null;
			Prop.AddComponent<Rigidbody>();
			Prop.AddComponent<BoxCollider>();
			Prop.rigidbody.mass = 10;
			Prop.rigidbody.drag = 1;
			Prop.rigidbody.AddForce(0,120,0,ForceMode.Acceleration);
			Prop.rigidbody.AddForce(myCraft.forward*240,ForceMode.Acceleration);
			Prop.rigidbody.AddForce(-myCraft.right*20,ForceMode.Acceleration);
			Prop.rigidbody.AddTorque(300*Utils.nbRandomSens(),300*Utils.nbRandomSens(),300*Utils.nbRandomSens(),ForceMode.Acceleration);
		}
	}

	public void getStar()
	{
		if(!isFinnished)
		{
			audioStar.Play();
			Config.currentScore += 1;
		}
	}

	public void missionOK()
	{
		isFinnished = true;
		// Star thresholds: a score at or above star3 gives 3, at or above star2 gives 2, and
		// otherwise 1.
		if (Config.currentScore >= Config.currentMISSION.star3)
		{
			Config.winNbStar = 3;
		}
		else if (Config.currentScore >= Config.currentMISSION.star2)
		{
			Config.winNbStar = 2;
		}
		else
		{
			Config.winNbStar = 1;
		}
		Config.winScore = Config.currentScore.ToString();
		
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}
}
