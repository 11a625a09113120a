/*
 * Runs a low-altitude landing mission. While the game is in play and the mission is still open,
 * Update fails the run on ground contact before the runway trigger has called setCanGround, or on
 * flying above the altitude limit held in Config.currentMISSION.opt1. It succeeds once the
 * aircraft is nearly stopped close to the beacon. Stars collected through getStar raise the score
 * that missionOK turns into a star count.
 */
using UnityEngine;



public class RazmotteMain : MonoBehaviour {
	
	private Write myWrite;
	private bool isFinnished;
	private WinLostGui myWinLostGui;
	
	public AircraftPhysics myCraft;
	public Transform myAircraft;
	public Transform Beacon;
	
	private bool CanGround=false;
	


private string Msg1;




	void Awake () {
		CanGround=false;
		myWrite    = GameObject.Find("Main Camera").GetComponent(typeof(Write)) as Write;
		myWinLostGui   = GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui))as WinLostGui;
		isFinnished=false;
	}
	
	void Start () {	
		Config.winScore ="0";
		Config.currentScore=0;
		Config.currentScore2=0;
		
		Msg1="Go landing, but keep\nlow altitude below "+Config.currentMISSION.opt1;
		
		myWrite.ecrireTopLeft(Msg1,0,true);
	}
	
	
	
	
	void Offgear(){
		myCraft.GearOnOff();		
	}
	
	
	
	
	
	
	
	void Update () {
		if(!isFinnished && Config.Step==Config.stepInGame){
			if(myCraft.Status!=AircraftPhysics.StatusEnum.Fly && !CanGround){
				missionFAIL("Don't touch the ground\nbefore the runway");
				return;
			}
			// Height is taken one unit above zero, rounded and clamped to 0..999; a y of 15.6
			// gives 14.6 and then 15.
			float ALTI=Mathf.Clamp(Mathf.Round(myAircraft.position.y-1),0,999);
			if(ALTI>Config.currentMISSION.opt1){
				missionFAIL("Aircraft Altitude > "+Config.currentMISSION.opt1+" !");
				return ;
			}
			
			float distanceBeacon=Vector2.Distance( new Vector2(Beacon.position.x,Beacon.position.z), new Vector2(myAircraft.position.x,myAircraft.position.z)) ;			
			// Only horizontal distance counts, so the aircraft's height above the beacon is
			// ignored.
			if( myCraft.vitesseSpeed01<0.1f && distanceBeacon<80 ){
				missionOK();
			}
		}
	}
	
	public void getStar () {
		if(!isFinnished){
			audio.Play ();
			Config.currentScore ++ ;
		}
	}
	public void setCanGround () {
		CanGround=true;
	}
	
	/// <summary>
	/// isFinnished makes failure run once; CancelInvoke drops any pending Invoke on this component.
	/// </summary>
	public void missionFAIL(string msg){
		if(!isFinnished){
			CancelInvoke();
			isFinnished=true;
			
			myWrite.hasFailedExplication=true;
			myWrite.failedExplication=msg;
			myWrite.ecrireMission("Mission  Failed",1);
			myCraft.FailedInAir();
		}
	}
	
	public void missionOK(){
		isFinnished=true;
		// Thresholds are checked from the highest: at least star3 gives 3 stars, at least star2
		// gives 2, anything else 1.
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
