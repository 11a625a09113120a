/*
 * Drives one AI car along a chain of AIChecks. Each frame it steers toward the current goal
 * through AIMoveToPoint, and moves on to the next checkpoint once within that checkpoint's
 * minDistanceOK. In race missions it loops the chain until the lap count is reached. It ends the
 * car's run on water contact, on hard player impacts or after being stuck. It reports these to the
 * NoescapeMain or DodgeMain found on the Mission object in Awake, and gates everything on the
 * shared Config step.
 */
using UnityEngine;

public class AIMain : MonoBehaviour {

	private const int layerWater = 4;
	private const int layerBuild = 8;
	private const int layerPlayer = 10;

	private Vector3 vGoal;
	public AIChecks firstCheck;
	public int modeCourse = 1; //  0: check random, 1:closer, 2: mixte
	private AIChecks currentCheck;
	public AIMoveToPoint myAIMove;
	
	public bool isFinnish;
	public bool isGoal = false;
	public float waitBegin = 0;
	public int nbTour = -1;
	private float countBegin = 0;
	public bool inWater = false;
	
	private NoescapeMain myNoEscape;
	private DodgeMain myDodge;
	
	public bool canExplose = false;
	public ParticleEmitter Smoke;
	public Transform balloonExplode;
	
	// v2
	private Transform myPlayer;
	public float waitBeginDist = 0;
	public float AnglePlayer = 0;
	
	private float countArreter = 0;
	
	public float Speed = 0;
	
	void Awake(){
		myAIMove = GetComponent(typeof(AIMoveToPoint)) as AIMoveToPoint;
		nbTour = -1;
		inWater = false;
		// v2
		myPlayer = GameObject.Find("Player").transform;
		
		if (Config.currentMISSION.Type == Config.typeNoEscape){
			myNoEscape = GameObject.Find("Mission").GetComponent(typeof(NoescapeMain)) as NoescapeMain;
		}else if (Config.currentMISSION.Type == Config.typeDodge){
			myDodge = GameObject.Find("Mission").GetComponent(typeof(DodgeMain)) as DodgeMain;
		}
	}
	
	void Start () {
		currentCheck = firstCheck;
		vGoal = currentCheck.getGoal(modeCourse,transform.position);
		
		isFinnish = false;
		isGoal = false;
		countArreter = 0;
	}
	
	void Update () {
		
		if ((Config.Step != Config.stepInGame) && (Config.Step != Config.stepFin) && (Config.Step != Config.stepFinFailed))
			return;
			
		if (isFinnish)
			return;
		
		// Start delay: countBegin grows only while in game and is clamped to waitBegin, which ends
		// the delay for good; with waitBegin 3 the car stays put for about 3 seconds.
		if ( (waitBegin!=0) && (countBegin != waitBegin) && (Config.Step == Config.stepInGame)){
			countBegin += Time.deltaTime;
			if (countBegin > waitBegin)		
				countBegin = waitBegin;
			else
				return;
		}
		
		// v2
		if (waitBeginDist > 0){
			// Unsigned XZ angle, 0 to 180, between the player's facing and the direction from the
			// player to this car.
			AnglePlayer = Vector2.Angle(new Vector2(myPlayer.forward.x,myPlayer.forward.z),new Vector2(transform.position.x - myPlayer.transform.position.x,transform.position.z - myPlayer.transform.position.z));
		}
		
		float distCurrentGoal =  myAIMove.go(vGoal);		
		
		// v2 block AI
		Speed = Vector3.Dot(rigidbody.velocity,transform.forward);
		if (Speed < 0.01f){
			countArreter+=Time.deltaTime;
			if (countArreter > 4)
				CarDestroy();
		}else{
			countArreter = 0;
		}
		
		
		if (distCurrentGoal < currentCheck.minDistanceOK){
			if (currentCheck.nextId != null){
				currentCheck = currentCheck.nextId;
				vGoal = currentCheck.getGoal(modeCourse,transform.position);
			}else{
				// nbTour starts at -1 and rises through passGoal; with opt1 3 the chain restarts
				// while nbTour is 2 or less, otherwise the car finishes and stops.
				if ((nbTour <= (Config.currentMISSION.opt1 - 1)) && (Config.currentMISSION.Type == Config.typeRace)){
					currentCheck = firstCheck;
					vGoal = currentCheck.getGoal(modeCourse,transform.position);
					
				}else{
					isFinnish = true;
					myAIMove.Stop();	
				}
			}
		}
	}
	
	
	public void passGoal(){
		// isGoal is judged on the count before the increment: with opt1 3, the call that raises
		// nbTour from 2 to 3 sets it.
		if (nbTour >= (Config.currentMISSION.opt1 - 1))
			isGoal = true;
		
		nbTour+=1;
	}
	
	void OnTriggerEnter(Collider check){
		
		// inGame or inGame but not ready
		if ((Config.Step != Config.stepInGame) && (Config.Step != Config.stepInGameButNotReady))
			return;
		if (isFinnish)
			return;
		
		// Water ends the run; a trigger tagged Grass still counts as water but reports
		// inWaterPerfect false.
		if (check.gameObject.layer == layerWater){
			isFinnish = true;
			inWater = true;
			bool inWaterPerfect = true;
			if (check.CompareTag("Grass")){
				inWaterPerfect = false;
			}
			if (myNoEscape!=null){
				myNoEscape.touchWater(inWaterPerfect);
			}
			myAIMove.Stop();
		}
	}
	
	void OnCollisionEnter(Collision check){
		
		if (!canExplose)
			return;
		if ((Config.Step != Config.stepInGame) && (Config.Step != Config.stepInGameButNotReady) )
			return;
		if (isFinnish)
			return;
		
		// Player impacts destroy the car only above a relative speed of 2; in dodge missions, hits
		// on the building layer go to DodgeMain instead.
		if (check.gameObject.layer == layerPlayer){
			if (check.relativeVelocity.magnitude > 2f){
				CarDestroy();
			}
		}else if (Config.currentMISSION.Type == Config.typeDodge){
			if (check.gameObject.layer == layerBuild){
				if (myDodge!=null){
					myDodge.CollisionAi(this);
				}
			}
		}
	}
	
	private void CarDestroy(){
		// Also sets inWater and makes the same touchWater(true) call as a clean water landing, so
		// NoEscape missions count a destroyed car that way.
		isFinnish = true;
		inWater = true;
		if (myNoEscape!=null)
			myNoEscape.touchWater(true);
		
		if (Smoke)
			Smoke.emit = true;
		
		if (balloonExplode){
			Instantiate(balloonExplode,transform.position+(Vector3.up*2), transform.rotation);
		}
		
		myAIMove.Stop();
	}
	
	
	// v2 for survive
	public void PlayerHitAI(){
		// Unlike CarDestroy, this leaves inWater unchanged and reports nothing to the mission.
		isFinnish = true;
		
		if (Smoke)
			Smoke.emit = true;
		
		myAIMove.Stop();
	}
		
}
