/*
 * Turns a target point into CarControl inputs on each call to go, using Param2Point for the XZ
 * distance and angle to the target; Stop cuts throttle and brakes.
 */
using UnityEngine;

public class AIMoveToPoint : MonoBehaviour {
	public float FORCE_BREAK = 0.5f;
	private Param2Point myParam2Point;
	
	private Transform aiGame;
	private CarControl m_CarControl;
	
	void Start () {
		m_CarControl = (CarControl)GetComponent(typeof(CarControl));
		
		myParam2Point = new Param2Point();
		aiGame = transform;
	}
	

	public float go(Vector3 vGoal){
		myParam2Point.calculParam(aiGame.position, vGoal, aiGame.eulerAngles.y);
		
		float force =  1;
		// Throttle is set to full only beyond 10 units and is not reset nearer, so it keeps its
		// last value.
		if (myParam2Point.distanceXZ>10){ // 10m. then forceMax
			m_CarControl.motorInput = force;
			
		}
		
		// An angle of 30 gives steer 0.67; beyond 45 either way, steering saturates and the brake
		// applies.
		m_CarControl.steerInput = Mathf.Clamp(myParam2Point.angleXZ/45,-1,1);
		
		float fBrake = 0;
		if (Mathf.Abs(myParam2Point.angleXZ)>45)
			fBrake = FORCE_BREAK;
		
		m_CarControl.brakeInput = fBrake;
		return myParam2Point.distanceXZ;
	}
	
	
	public void Stop(){
		m_CarControl.motorInput = 0;
		m_CarControl.steerInput = Utils.nbRandomSens()*0.6f;
		m_CarControl.brakeInput = 0.6f;
		
		
	}
	
}
