/*
 * Moves the AI copter from commands that another script sends in. setForce stores a force for each
 * of four axes, scaled by an acceleration. FixedUpdateMe turns the climb, forward and strafe
 * forces into clamped, damped speeds and writes them to the rigidbody as a world velocity.
 * UpdateMe turns the body on yaw, or plays a scripted half-turn, and tilts the model child toward
 * its goal roll and pitch. Neither update method is a Unity callback, so the caller must run them
 * each frame, and only after Start has cached the rigidbody and the model.
 */
using UnityEngine;

public class AiPhysique : MonoBehaviour
{
	private Rigidbody thisRigidbody;
	private Transform thisTransform;
	
	public float ratioSpeed = 1f;
	public float MAXPSEED_ALTITUDE = 7.7f;
	public float MAXPSEED_ROTATION = 49;
	public float MAXPSEED_TRANSLATION = 8.8f;
	public float MAXPSEED_STRAFE = 7.2f;
	
	public float ATTENUATION_TRANSLATION=6.25f;
	public float ATTENUATION_ALTITUDE=5.8f;
	public float ATTENUATION_ROTATION=35;
	public float ATTENUATION_ROTATION0=20;
	

	public float ACCELERATION_TRANSLATION=25;
	public float ACCELERATION_ALTITUDE=15;
	public float ACCELERATION_ROTATION=139;

	public float MAX_ROTATION_Z = 14;
	public float MAX_ROTATION_Y = 13;
	public float MAX_ACCROTATION_HELIZ = 20;
	public float MAX_ACCROTATION_HELIY = 15;

	public float	forceX;
	public float	forceY;
	public float	forceZ;
	public float	forceXZ;
	
	public float	vitesseX;
	public float	vitesseY;
	public float	vitesseZ;
	public float	vitesseXZ;

	private Vector3 moveVel;
	private Transform modelHeli;

	private float delatTime;
	
	private int makeDemiTour = 0;
	private float rotHeliZ = 0,rotHeliY = 0;
	private float goalRotHeliZ = 0,goalRotHeliY = 0;
	private float demiTourCount = 10;
	private int demiTourOnce = 0;
	private float lastposition = 0;
	
	// Use this for initialization
	void Start(){
		// These caches and the model lookup must exist before the first FixedUpdateMe or UpdateMe
		// call.
		thisRigidbody = rigidbody;
		thisTransform = transform;
		
		modelHeli = GameObject.Find("AIModele").transform;
		
		// Start scales the public fields in place, so inspector values are the unscaled inputs.
		// With ratioSpeed 1, the translation cap becomes 8.8*1.02 = 8.976.
		MAXPSEED_TRANSLATION *= 1.02f;
		
		MAXPSEED_ALTITUDE     *= ratioSpeed;
		MAXPSEED_ROTATION     *= ratioSpeed;
		MAXPSEED_TRANSLATION  *= ratioSpeed;
		MAXPSEED_STRAFE       *= ratioSpeed;
		
		// After scaling, the accelerations become 15*.7 = 10.5, 139*.9 = 125.1 and 25*.9 = 22.5.
		ACCELERATION_ALTITUDE = ACCELERATION_ALTITUDE*.7f;
		ACCELERATION_ROTATION = ACCELERATION_ROTATION*.9f;
		ACCELERATION_TRANSLATION = ACCELERATION_TRANSLATION*.9f;
		
	}
	
	public void FixedUpdateMe(){
		
		delatTime = Time.fixedDeltaTime;
		
		moveVel.x = 0;
		moveVel.y = 0;
		moveVel.z = 0;
		
		// The speed is clamped before it is damped, so a steady speed settles a little under the
		// cap.
		vitesseY += forceY*delatTime;
		
		if(vitesseY > MAXPSEED_ALTITUDE) vitesseY = MAXPSEED_ALTITUDE;
		if(vitesseY < -MAXPSEED_ALTITUDE) vitesseY = -MAXPSEED_ALTITUDE;
		
		if(vitesseY != 0) vitesseY = attenuation(vitesseY, ATTENUATION_ALTITUDE*delatTime);
		
		moveVel.y = vitesseY;
		
		vitesseZ += forceZ*delatTime;
		
		if(vitesseZ > MAXPSEED_TRANSLATION) vitesseZ = MAXPSEED_TRANSLATION;
		if(vitesseZ < -MAXPSEED_TRANSLATION) vitesseZ = -MAXPSEED_TRANSLATION;
		
		if (vitesseZ != 0) vitesseZ = attenuation(vitesseZ, ATTENUATION_TRANSLATION*delatTime);
		
		
		// Forward speed follows the body's yaw. At yaw 90° the whole vitesseZ goes to world X and
		// none to Z.
		moveVel.x = vitesseZ*Mathf.Sin(thisTransform.eulerAngles.y * Mathf.Deg2Rad);
		moveVel.z = vitesseZ*Mathf.Cos(thisTransform.eulerAngles.y * Mathf.Deg2Rad);
		
		vitesseXZ += forceXZ*delatTime;
		
		if(vitesseXZ > MAXPSEED_STRAFE) vitesseXZ = MAXPSEED_STRAFE;
		if(vitesseXZ < -MAXPSEED_STRAFE) vitesseXZ = -MAXPSEED_STRAFE;
		
		if (vitesseXZ != 0) vitesseXZ = attenuation(vitesseXZ, ATTENUATION_TRANSLATION*delatTime);
		
		// Strafe is at right angles to forward. At yaw 0 the whole vitesseXZ goes to world X.
		moveVel.x += vitesseXZ*Mathf.Cos(thisTransform.eulerAngles.y * Mathf.Deg2Rad);
		moveVel.z += -vitesseXZ*Mathf.Sin(thisTransform.eulerAngles.y * Mathf.Deg2Rad);
		
		
		// A kinematic body keeps the velocity it already had.
		if(!thisRigidbody.isKinematic){
			thisRigidbody.velocity = moveVel;
		}
	}
	
	public void UpdateMe(){
		
		// makeDemiTour is 0 in normal flight, or the sign of the half-turn while one is running.
		if(makeDemiTour == 0){
			
			vitesseX += forceX*(Time.deltaTime);
			if(vitesseX > MAXPSEED_ROTATION) vitesseX = MAXPSEED_ROTATION;
			if(vitesseX < -MAXPSEED_ROTATION) vitesseX = -MAXPSEED_ROTATION;
			
			if(vitesseX != 0)vitesseX = attenuation(vitesseX, ATTENUATION_ROTATION*(Time.deltaTime));
			
			transform.Rotate(new Vector3(0,(Time.deltaTime)*vitesseX ,0));
			
		}else{
			
			if(demiTourOnce == 0){
				demiTourOnce = 1;
				lastposition = 0;
			}
			demiTourCount += 114*Time.deltaTime;
			
			
			// Gives tmpY = 90*(1-cos c)*dir, an eased curve: 0 at c=0, 90 at c=90, and about 176.9
			// at c=165. At 114 per second the half-turn takes about 1.45 s.
			float tmpY = 90*(Mathf.Cos(demiTourCount*Mathf.Deg2Rad - Mathf.PI)+1)*makeDemiTour;
			
			if(demiTourCount >= 165){
				forceX = 0;
				
				// Leaves a yaw speed of 30 in the turn's direction. Attenuation in the normal
				// branch then slows it down.
				vitesseX = 30*makeDemiTour;
				makeDemiTour = 0;
			
            }else if( demiTourCount > 100){ goalRotHeliY = 0.0f;
			}
			
			
			// Only the change since the last frame is applied, so over the whole half-turn the
			// body turns by tmpY.
			transform.Rotate(new Vector3(0,tmpY - lastposition ,0));
			
			lastposition = tmpY;
		}
		
		
		Vector3 mRot = modelHeli.eulerAngles;
		// The Z goal drives the model's X euler angle, and the Y goal drives its Z euler angle
		// with the sign flipped.
		mRot.x = rotateHeliZ(Time.deltaTime);
		mRot.z = -rotateHeliY(Time.deltaTime);
		modelHeli.eulerAngles = mRot;
		
	}

	float rotateHeliZ(float delatTime){
		
		float diff = Mathf.Abs(goalRotHeliZ - rotHeliZ);
		float MaxDiffToRotate = MAX_ACCROTATION_HELIZ*delatTime;
		
		// The step is 1.5*diff*dt, capped at MAX_ACCROTATION_HELIZ*dt. For diff 10 and dt 0.02
		// that is 0.3, under the 0.4 cap, so the tilt slows down as it nears the goal.
		float _rotspeed = diff*delatTime*60/40;
		if(_rotspeed > MaxDiffToRotate) _rotspeed = MaxDiffToRotate;
		
		if(rotHeliZ < goalRotHeliZ){
			// Moves only while inside ±MAX_ROTATION_Z, so one step can go a little past the limit.
			if(rotHeliZ < MAX_ROTATION_Z) rotHeliZ += _rotspeed;
			
		}else if(rotHeliZ > goalRotHeliZ){
			if(rotHeliZ > -MAX_ROTATION_Z)	rotHeliZ -= _rotspeed;
		}
		return rotHeliZ;
		
	}
	
		float rotateHeliY(float delatTime){
		
		float diff = Mathf.Abs(goalRotHeliY - rotHeliY);
		float MaxDiffToRotate = MAX_ACCROTATION_HELIY*delatTime;
		
		// Same easing as rotateHeliZ. During a half-turn the goal is 30, but growth stops once the
		// value reaches MAX_ROTATION_Y.
		float _rotspeed = diff*delatTime*60/40;
		if(_rotspeed > MaxDiffToRotate) _rotspeed = MaxDiffToRotate;
		
		if(rotHeliY < goalRotHeliY){
			if(rotHeliY < MAX_ROTATION_Y) rotHeliY += _rotspeed;
			
		}else if(rotHeliY > goalRotHeliY){
			if(rotHeliY > -MAX_ROTATION_Y)	rotHeliY -= _rotspeed;
		}
		return rotHeliY;
		
	}

	/// <summary>
	/// Moves the speed toward zero by attenuation without crossing it: 0.3 with 0.5 gives 0, and
	/// -0.3 gives 0. A zero speed also gives 0.
	/// </summary>
	float attenuation(float vitesse,float attenuation){
		
		if(vitesse > 0){
			float tmp = vitesse - attenuation;
			if(tmp < 0) return 0;
			else return tmp;
			
		}else{
			float tmp = vitesse + attenuation;
			if(tmp >= 0) return 0;
			else return tmp;
		}
		
	}
	
	
	
	/// <summary>
	/// The axis codes are 1 = yaw, 2 = altitude, 3 = forward and 4 = strafe. Any other code is
	/// ignored.
	/// </summary>
	public void setForce(int xyz,float force){//xyz = 2 ->y, xyz = 1 -> x
		
		if(xyz == 2){
			forceY = force * ACCELERATION_ALTITUDE;	
		}
		if(xyz == 1){
			forceX = force * ACCELERATION_ROTATION;			
		}
		if(xyz == 3){
			forceZ = force * ACCELERATION_TRANSLATION;
		}
		if(xyz == 4){
			forceXZ = force * ACCELERATION_TRANSLATION;
		}
	}

	public void setGoalRotZ(float tmproll){
		// The input is scaled by 25 and clamped to ±MAX_ROTATION_Z. For example, 0.4 gives 10 and
		// 1 gives 14.
		goalRotHeliZ = tmproll*25.0f;
		if(goalRotHeliZ > MAX_ROTATION_Z){
			goalRotHeliZ = MAX_ROTATION_Z;
		}else if(goalRotHeliZ < -MAX_ROTATION_Z){
			goalRotHeliZ = -MAX_ROTATION_Z;
		}
	}
	
	public void setGoalRotY(float pitch){
		// The pitch goal is frozen while a half-turn runs, but the clamp below still applies.
		if(makeDemiTour == 0)
		goalRotHeliY = pitch*19.0f;
		
		if(goalRotHeliY > MAX_ROTATION_Y){
			goalRotHeliY = MAX_ROTATION_Y;
		}else if(goalRotHeliY < -MAX_ROTATION_Y){
			goalRotHeliY = -MAX_ROTATION_Y;
		}
	}
	
	public void fctMakeDemiTour(int i){
		
		// A request made while a half-turn is running is ignored. The sign of i sets the turn
		// direction.
		if(makeDemiTour == 0){
			
			makeDemiTour = i;
			goalRotHeliY = 30*makeDemiTour;
			demiTourCount = 0;
			demiTourOnce = 0;
		}
		
	}
	
}
