/*
 * Runs a landing mission in gusty wind. Start picks a roll factor from Config.currentMISSION.opt1
 * and schedules ForceForce, which picks random side and vertical directions and schedules
 * StopForce. StopForce clears the side push and schedules the next gust, so the two alternate
 * through Invoke. FixedUpdate applies the gust as a force relative to the aircraft. During play,
 * Update stops gusts on ground contact and fails the mission if the runway trigger has not been
 * reached. It resumes gusts once the aircraft is flying and succeeds when it is nearly stopped
 * near the beacon. With isMainMission false, only the gusts run.
 */
using UnityEngine;



public class TempeteMain : MonoBehaviour {
	
	private Write myWrite;
	private bool isFinnished;
	private WinLostGui myWinLostGui;
	
	public AircraftPhysics myCraft;
	public bool stopFixedUpdate;
	
	public Transform myAircraft;
	public Transform Beacon;
	public int isForceForce;
	public float isForceRoll;
	public int isForceForceUP;
	private bool CanGround=false;
	public bool isMainMission =true;
	
	private float rollforce=0.6f;
	
	private string Msg1= "Go landing, but beacreful\nThere are a lot of wind";

	void Awake () {
		
		myWrite    = GameObject.Find("Main Camera").GetComponent(typeof(Write)) as Write;
		myWinLostGui   = GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui))as WinLostGui;
		isFinnished=false;
		stopFixedUpdate=false;
	}
	
	void Start () {
		CanGround=false;
		
		Config.winScore ="0";
		Config.currentScore=0;
		Config.currentScore2=0;
		
		rollforce=0.47f;
		// opt1 values 0 and 2 give 0.4; any other value keeps 0.47.
		if(Config.currentMISSION.opt1 ==0){
			rollforce=0.4f;
		}
		if(Config.currentMISSION.opt1 ==2){
			rollforce=0.4f;
		}
		if(isMainMission){
			myWrite.ecrireTopLeft(Msg1,0,true);
		}
		
		Invoke("ForceForce",3.5f);
	}
	
	void ForceForce(){
		int nb=Utils.nbRandomSens();
		isForceForceUP=Utils.nbRandomSens();
		isForceForce=nb;
		isForceRoll=nb*rollforce;
		
		// A gust lasts nbRandom(2)+3 seconds, and the pause after it lasts nbRandom(2)+1.5
		// seconds.
		Invoke("StopForce",Utils.nbRandom(2)+3);
	}
	
	void StopForce(){
		// isForceForceUP is left as it is, but FixedUpdate applies no force while isForceForce is
		// 0.
		isForceForce=0;
		isForceRoll=0.0f;
		Invoke("ForceForce",Utils.nbRandom(2)+1.5f);
	}
	
	void FixedUpdate () {
		if(stopFixedUpdate){
			return ;
		}
		// The force is in the aircraft's local axes, sideways on x and up on y: 2600 and 1600 for
		// opt1 0 or 2, otherwise 3100 and 1900, each multiplied by the chosen direction.
		if(isForceForce!=0 ){
			
			if(Config.currentMISSION.opt1 ==0){
				myAircraft.rigidbody.AddRelativeForce(new Vector3(2600*isForceForce,1600*isForceForceUP,0));
			}else if(Config.currentMISSION.opt1 ==2){
				myAircraft.rigidbody.AddRelativeForce(new Vector3(2600*isForceForce,1600*isForceForceUP,0));
			}else{
				myAircraft.rigidbody.AddRelativeForce(new Vector3(3100*isForceForce,1900*isForceForceUP,0));
			}
			
		}
	}
	
	
	void Update () {
		
		
		
		if(!isFinnished && Config.Step==Config.stepInGame){
			
			if(myCraft.Status!=AircraftPhysics.StatusEnum.Fly){
				// This runs every frame on the ground, so pending gusts are cancelled repeatedly;
				// stopFixedUpdate records that gusts must be restarted.
				RESETALL();
				
				if(!CanGround && isMainMission){
					missionFAIL("Don't touch the ground before the runway");
					return;
				}
				
				
			}else{
				if(stopFixedUpdate){
					stopFixedUpdate=false;
					// Gusts resume one second after the aircraft is flying again.
					Invoke("ForceForce",1);
				}
			}
			
			if(isMainMission){
				float distanceBeacon=Vector2.Distance( new Vector2(Beacon.position.x,Beacon.position.z), new Vector2(myAircraft.position.x,myAircraft.position.z)) ;
				
				if( myCraft.vitesseSpeed01<0.1f && distanceBeacon<80 ){
					missionOK();
				}
			}
		}
	}
	
	void RESETALL(){
		// CancelInvoke removes both the pending ForceForce and StopForce calls, which breaks the
		// alternation until it is restarted.
		CancelInvoke();
		isForceForce=0;
		isForceForceUP=0;
		isForceRoll=0.0f;
		stopFixedUpdate=true;
	}
	
	public void getStar () {
		if(!isFinnished){
			audio.Play ();
			Config.currentScore ++ ;
		}
	}
	
	public void setCanGround(){
		CanGround=true;
	}
	
	public void missionFAIL(string msg){
		if(!isFinnished){
			RESETALL();
			isFinnished=true;
			
			
			
			myWrite.hasFailedExplication=true;
			myWrite.failedExplication=msg;
			myWrite.ecrireMission("Mission  Failed",1);
			myCraft.FailedInAir();
		}
	}
	
	public void missionOK(){
		isFinnished=true;
		if(Config.currentScore >= Config.currentMISSION.star3){
			Config.winNbStar=3;
		}else if(Config.currentScore >= Config.currentMISSION.star2){
			Config.winNbStar=2;
		}else{
			Config.winNbStar=1;
		}
		Config.winScore=Config.currentScore.ToString();
		Config.Step=Config.stepFin;
		myWinLostGui.ShowResultBox(true,Config.winNbStar,Config.winScore);
	}
	
	
}
