/*
 * Runs a checkpoint flight in which a cloth flag is blown by wind that grows with aircraft speed.
 * Awake finds the text writer and camera mover on "Main Camera" and the blinking warning on "Pad".
 * Start resets the shared Config scores and starts the first checkpoint blinking. validCheckPoint,
 * called from outside, walks the checkpoint chain, and the second validated checkpoint forces a
 * camera angle that Update releases after a countdown of timeSidecCam seconds.
 */
using UnityEngine;

public class PubMain : MonoBehaviour {
	private Write myWrite;
	public Transform myCraft;
	public AircraftPhysics myAirCraft;
	public InteractiveCloth myFlag;
	private float flagACCback=100;
	private float flagACCup=18;
	public float timeSidecCam=20;
	
	
	
	private string Msg1= "It is Valentine's day\nTell your love to Elise <3";
	private string Msg5= "Great, she saw you ! Go Landing now";
	
	private CameraMove myCam;
	public CheckWarn firstCheck;
	private CheckWarn currentCheck;
	
	void Awake () {
		myWrite    = GameObject.Find("Main Camera").GetComponent(typeof(Write)) as Write;
		myCam       = GameObject.Find("Main Camera").GetComponent(typeof(CameraMove)) as CameraMove;
		myWarn      = GameObject.Find("Pad").GetComponent (typeof(Clignote)) as Clignote;
		
		currentCheck=firstCheck;
		countCheck=0;
		beginSideCam=false;
		countSideTime=0;
	}

	void Start () {
		Config.winScore ="0";
		Config.currentScore=0;
		Config.currentScore2=0;
		
		myWrite.ecrireTopLeft(Msg1,0,false);
		currentCheck.startClignote();
	}
	
	private int countCheck;
	private float countSideTime;
	private bool beginSideCam;
	
	private Clignote myWarn;
	
	void Update(){
		// Counting stops at timeSidecCam, so the release below happens once per countdown; the
		// remaining time is printed with one decimal, e.g. 20 - 7.34 shows "12.7".
		if(beginSideCam && countSideTime<timeSidecCam){
			countSideTime+=Time.deltaTime;
			myWrite.ecrireTopLeft("Time before normal cam : "+ (timeSidecCam - countSideTime).ToString("F1"),0,false);
			if(countSideTime>=timeSidecCam){
				beginSideCam=false;
				myCam.ForceAngleCamLiveStop();
				myWrite.ecrireTopLeft(Msg5,2,true);
			}
		}
	}
	
	
	void FixedUpdate () {
		
		
		// Lerp clamps the speed fraction to 0..1: at 0.5 the flag gets 9.5 up and 50 back, the
		// back push running against the craft's horizontal forward.
		flagACCup=Mathf.Lerp(0, 19, myAirCraft.vitesseSpeed01);
		flagACCback=Mathf.Lerp(0, 100, myAirCraft.vitesseSpeed01);
		
		myFlag.externalAcceleration=new Vector3(-flagACCback*myCraft.forward.x, flagACCup, -flagACCback*myCraft.forward.z);
		
		
	}
	public void getStar () {
		audio.Play ();
		Config.currentScore ++ ;
	}
	
	public void missionOK(){
		// Thresholds are checked from the highest: at least star3 gives 3 stars, at least star2
		// gives 2, otherwise 1.
		if(Config.currentScore >= Config.currentMISSION.star3){
			Config.winNbStar=3;
		}else if(Config.currentScore >= Config.currentMISSION.star2){
			Config.winNbStar=2;
		}else{
			Config.winNbStar=1;
		}
		Config.winScore=Config.currentScore.ToString();
	}
	
	public void validCheckPoint(){
		if(Config.Step!=Config.stepInGame){
			return;
		}
		currentCheck.stopClignote();
		// countCheck is tested before it is incremented, so this fires on the second validated
		// checkpoint.
		if(countCheck==1){
			myCam.ForceAngleCamLive(new Vector3(-20,50,0));
			beginSideCam=true;
		}
		countCheck++;
		if(currentCheck.nextCheck!=null){
			currentCheck=currentCheck.nextCheck;
			currentCheck.startClignote();
		}else{
			// After the last checkpoint, the pad warning starts and no further checkpoint is made
			// to blink.
			myWarn.setWarning(true);
		}
	}
	
}
