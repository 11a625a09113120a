/*
 * Runs a chase mission. The AI copter flies through a graph of ParcoursInit waypoints, and the
 * player must stay close to it. Each frame, after an optional start delay and while the game is in
 * play, it measures the horizontal gap, fails the mission if the gap grows too large, and records
 * the largest gap as the score. It then steers toward the current waypoint and picks the next one
 * on arrival. Passing a waypoint marked isLastScoring awards stars. Reaching a waypoint with no
 * next one stops the copter, and the rotors then spin down.
 */
using UnityEngine;

public class FollowMe : MonoBehaviour {

	public float DistanceFailed = 2f;
	private ParcoursInit currentPos;
	private AiPointToPointMove myPointToPointMove;
	private AiMove aiMove ;
	
	private Vector3 vGoal;

	private Transform myHeli,aiHeli;
	
	private float maxDistance = 0f;
	
	private Clignote myWarn;
	private bool isFinnished = false;
	private Write myWrite;
	private bool once = false;

	private float wait1sec = 0f;

	private Vector2 v2Heli,v2Car;
	
	public AudioClip heliStop;
	float distance = 1000.0f;
	
	private HeliRotateY rotatePale1;
	private	HeliRotateX rotatePale2;
	private float velocity2=0;
	private float velocity3=0;
	private bool StopScoring = false;
	public float waitBegin = 0;
	
	private string Msg10 ="Nobody can outrun you !\nGo to the parking Pad";
	private string Msg1 = "Try to follow the copter !";
	
	private float countBegin = 0;

	private WinLostGui myWinLostGui;
	
	public GameObject myBeacon;
	
	// Use this for initialization
	void Start () {
		myBeacon.SetActive(false);

		wait1sec = 0f;
		StopScoring = false;
		Config.winScore = "0";
		Config.currentScore = -1;
		distance = 1000.0f;
		isFinnished = false;
		maxDistance = 0f;
		audio.volume = 0.8f;
		once = false;
		
		currentPos = (ParcoursInit)GameObject.Find("ParcoursPos1").GetComponent(typeof(ParcoursInit));
		aiHeli = GameObject.Find("AI").transform;
		myHeli = GameObject.Find("Player").transform;
		
		myPointToPointMove = (AiPointToPointMove)gameObject.GetComponent(typeof(AiPointToPointMove));
		aiMove = (AiMove)gameObject.GetComponent(typeof(AiMove));
		
		vGoal = currentPos.transform.position;
		
		myWarn = (Clignote)GameObject.Find("Pad").GetComponent(typeof(Clignote));
		
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		
		v2Heli = Vector2.zero;
		v2Car = Vector2.zero;
		
		rotatePale1 = (HeliRotateY)GameObject.Find("ai_pale1").GetComponent(typeof(HeliRotateY));
		rotatePale2 = (HeliRotateX)GameObject.Find("ai_pale2").GetComponent(typeof(HeliRotateX));
		
		myWrite.ecrireTopLeft(Msg1,0,false);
		
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
	}
	
	
	
	void Update(){
		// countBegin is clamped to waitBegin on expiry, so this delay check is false from then on.
		if(waitBegin != 0 && countBegin != waitBegin && Config.Step == Config.stepInGame){
			
			countBegin+=Time.deltaTime;
			if(countBegin > waitBegin){
				countBegin = waitBegin;
			}else{
				return;
			}
		 }
		
		if(Config.Step != Config.stepInGame || isFinnished){
			if(isFinnished){
					rotatePale1.setSpeedAbs(Mathf.SmoothDamp(rotatePale1.getSpeed(),20,ref velocity2, 1.8f));
					rotatePale2.setSpeedAbs(Mathf.SmoothDamp(rotatePale2.getSpeed(),20,ref velocity3, 1.8f));
			}
				return;
		}
		if(!once){
			once = true;
			aiHeli.audio.Play();
		}
		
		v2Heli.x = myHeli.position.x;
		v2Heli.y = myHeli.position.z;
		
		v2Car.x = aiHeli.position.x;
		v2Car.y = aiHeli.position.z;
		
		// The gap is horizontal only and is floored before division. 20.5 units gives 20/8 = 2.5,
		// which is over the default DistanceFailed of 2.
		distance = Mathf.Floor( Vector2.Distance(v2Heli,v2Car)) /8 ;
		

		
		if(!StopScoring){
			//Wait 5 sec to begin
			if(wait1sec < 5){
				wait1sec += Time.deltaTime;
			}else{
				
				if(distance > DistanceFailed && Config.Step == Config.stepInGame){
					missionFailed();
				}
				
				if(distance > maxDistance){
					maxDistance = distance;
				}
				
				Config.currentScore = maxDistance;
				
				Config.winScore = distance.ToString("F1");
			}
		}
		
		
		float dMax = myPointToPointMove.go(vGoal);
		
		// With more than one successor the next waypoint is picked at random. With exactly one it
		// is followed. With none the copter stops.
		if(dMax < currentPos.minDistanceOK){
			//change goal
			if(currentPos.nextId.Length > 1){
				
				int mr = Random.Range(0,currentPos.nextId.Length);
				
				currentPos = (ParcoursInit)currentPos.nextId[mr].GetComponent(typeof(ParcoursInit));
				
			}else if(currentPos.nextId.Length == 1){
				
				if(currentPos.isLastScoring){
					StopScoring = true;
					myWarn.setWarning(true);
					myBeacon.SetActive(true);
					myWrite.ecrireTopLeft(Msg10,0,false);
					float d = maxDistance;
					
					// A smaller largest gap earns more stars. d at or below star3 gives 3 stars,
					// and d at or below star2 gives 2.
					if(d <= Config.currentMISSION.star3){
						Config.winNbStar = 3;
					}else if(d <= Config.currentMISSION.star2){
						Config.winNbStar = 2;
					}else{
						Config.winNbStar = 1;
					}
					
					Config.winScore = d.ToString("F1");
					myWrite.changeTextFin();
				}
				
				currentPos = (ParcoursInit)currentPos.nextId[0].GetComponent(typeof(ParcoursInit));
				
			}else{
				//stop
				
				isFinnished = true;
				
				aiMove.AllStop();
				
				// Makes the rigidbody kinematic, after which only the rotor spin-down in the
				// finished branch of Update still runs.
				rigidbody.isKinematic = true;
				audio.clip = heliStop;
				audio.volume = .8f;
				audio.loop = false;
				audio.pitch = 1f;
				audio.Play();
			}

			vGoal = currentPos.transform.position;
		}
		
	}
	
	private void missionFailed(){
	

		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = "You have been outrun..."; 

		myWrite.ecrireMission("Mission  Failed",1);

		Config.Step = Config.stepFinFailed;
		myWinLostGui.ShowResultBox(false,0,"");
	}
}
