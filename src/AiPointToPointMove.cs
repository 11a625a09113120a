/*
 * Steers the AI copter toward a goal point, one call per frame, by calling AiMove. For each of
 * yaw, altitude and forward distance, it compares what remains against the distance the current
 * speed would coast before attenuation stops it, then starts, reverses or releases that command.
 * It returns Param2Point's maxDistance, which the caller uses to test whether the goal has been
 * reached.
 */
using UnityEngine;

public class AiPointToPointMove : MonoBehaviour
{
	private const float minDistance = 2f;
	private const float  minAngle = 2f;

	private float distanceRotationForDcc;
	private float distanceTransForDcc;
	private float distanceAltitudeForDcc;
	
	private AiMove aiMove;
	private AiPhysique physiqueAi;
	
	
	private Transform aiHeli;
	
	private Param2Point myParam2Point;

	// Use this for initialization
	void Start(){
	
		aiHeli = GameObject.Find("AI").transform;
		
		aiMove = (AiMove)gameObject.GetComponent(typeof(AiMove));
		
		physiqueAi = (AiPhysique)gameObject.GetComponent(typeof(AiPhysique));
		
		myParam2Point = new Param2Point();
		
	}
	
	private float tmpSign;
	public float go(Vector3 vGoal){
		
		myParam2Point.calculParam(aiHeli.position, vGoal, aiHeli.eulerAngles.y);
		
		
		//commande rotation
		//distance pour s'arreter
		float tmpD = physiqueAi.vitesseX/physiqueAi.ATTENUATION_ROTATION;
		distanceRotationForDcc = physiqueAi.ATTENUATION_ROTATION *tmpD*tmpD/2;
		
		//commande Z
		//distance pour s'arreter
		tmpD = physiqueAi.vitesseZ/physiqueAi.ATTENUATION_TRANSLATION;
		distanceTransForDcc = physiqueAi.ATTENUATION_TRANSLATION *tmpD*tmpD/2;
		
		
		//commande Y
		//distance pour s'arreter
		tmpD = physiqueAi.vitesseY/physiqueAi.ATTENUATION_ALTITUDE;
		distanceAltitudeForDcc = physiqueAi.ATTENUATION_ALTITUDE *tmpD*tmpD/2;
		
		
		if(Mathf.Abs(myParam2Point.angleXZ) > distanceRotationForDcc && Mathf.Abs(myParam2Point.angleXZ) >= minAngle){

			tmpSign = Mathf.Sign(myParam2Point.angleXZ);
			// A command is sent only when the force is off or points the wrong way, so a command
			// already applied is not sent again.
			if(physiqueAi.forceX == 0 || Mathf.Sign(physiqueAi.forceX) != tmpSign) aiMove.Tourner(tmpSign);

		}else if(Mathf.Abs(myParam2Point.angleXZ) <= distanceRotationForDcc){
			if(physiqueAi.forceX != 0)aiMove.Tourner(0);

		}
		
		
		if(Mathf.Abs(myParam2Point.distanceY) > distanceAltitudeForDcc && Mathf.Abs(myParam2Point.distanceY) >= minDistance){

			tmpSign = Mathf.Sign(myParam2Point.distanceY);
			if(physiqueAi.forceY == 0 || Mathf.Sign(physiqueAi.forceY) != tmpSign ) aiMove.Altitude(tmpSign);
			
		}else if(Mathf.Abs(myParam2Point.distanceY) <= distanceAltitudeForDcc){
			
			if(physiqueAi.forceY != 0) aiMove.Altitude(0);
		}
		
		// The copter only moves forward when the goal is within 70° of its heading, so it turns
		// first.
		if(Mathf.Abs(myParam2Point.angleXZ) < 70){
		
			if(myParam2Point.distanceXZ > distanceTransForDcc){
				if(physiqueAi.forceZ == 0){
					aiMove.Avancer(1f);
				}
			}else{
					
				if(physiqueAi.forceZ != 0){
					aiMove.Avancer(0);
				}
			}
		}
		return myParam2Point.maxDistance();
	}
		
		
}
