using UnityEngine;

/// <summary>
/// Flies the camera through the children of the "IntroCam" object in order, easing each move, then
/// ends behind the player and hands over to Config.stepRotation.
/// </summary>
public class IntroCam : MonoBehaviour 
{	
	private Transform thisTransform; 
	private float	delta;
	private int		currentStep;//the current step
	private Vector3	currentPos;//current position
	private Vector3	currentVue;//current viewport
	
	private Vector3	tmpAngle2;//bon sens rotation
	private bool	once=false;
	private bool	once2=false;
	
	private Transform[] allPos;
	
	private IntroCamInit tmpCamInit;
	
	
	private float delat2=0.0f;
	private float waitXsec = 0.5f;
	
	//GHOST
	private Transform target;
	
	
	private int AngleDefault = 19;
	private int DistanceDefault = 10;
	private Vector3 lastPos;
	private Vector3 direction;
	
	
	private AudioSource myAudio;
	
	private Write myWrite;
	private float    wait2sec;
	
	void Start ()
	{
		AngleDefault = 19;
		DistanceDefault = 10;
		thisTransform	= transform;
		// delta runs from -PI to 0 for each move, so the weight (cos(delta)+1)/2 goes from 0 to 1.
		delta = 0 - Mathf.PI;
		currentStep = 1;
		once = false;
		once2=false;
		delat2 = 0.0f;
		wait2sec=0f;
		
		
		
		
		
		// With no IntroCam object the intro is skipped entirely.
		GameObject tmpIntroCam = GameObject.Find("IntroCam");
		if(tmpIntroCam==null)
		{
			enabled = false;
			Config.Step=Config.stepRotation;
			return;
		}
		myAudio = tmpIntroCam.audio;
		
		
		
		
		// GetComponentsInChildren includes the IntroCam transform itself at index 0, so waypoints
		// start at index 1.
		allPos = tmpIntroCam.GetComponentsInChildren<Transform>();
		
		
		
		
		//GHOST
		direction = new Vector3(0,Mathf.Tan(AngleDefault*Mathf.PI/180),-1f);
		// Roughly (0, 0.33, -0.95): back and 19° up.
		direction.Normalize();
		
		//ULTRA GHOST
		target = GameObject.Find("Player").transform;
		
		
		myWrite = (Write)gameObject.GetComponent(typeof(Write));
		
		
		
		Vector3 camPos2 = Config.currentMISSION.initCam;
		// The mission's initCam is added to the player's yaw, so initCam.y = -80 swings the end
		// point 80° around the player from straight behind.
		Quaternion angleDecallage = Quaternion.Euler(0+camPos2.x,target.eulerAngles.y+camPos2.y,0+camPos2.z);
		direction = angleDecallage*direction;
		
		
		//on place la cam sur le premier point
		if(allPos.Length>1)
		{
			currentPos = allPos[1].position;
			currentVue = allPos[1].eulerAngles;
			
			thisTransform.position = currentPos;
			thisTransform.eulerAngles = currentVue;
		}
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if(Config.Step!=Config.stepIntroCam)
			return;
			
			
			
		//skip intro cam after a short delay
		if(wait2sec<0.5f)
			wait2sec+=Time.deltaTime;
		// A press counts only after 0.5 s in this step.
		if(Input.touchCount > 0 || Input.GetMouseButton(0))
		{
			if(wait2sec>=0.5f)
			{
				myWrite.Clear();
				Config.Step = Config.stepRotation;
				
				return;
			}
		}
		
		
		
		//WAIT X sec
		if(waitXsec>0)
		{
			// waitXsec starts at 0.5 as a pause before the first move; later it takes the finished
			// waypoint's Wait.
			delat2+=Time.deltaTime;
			if(delat2>=waitXsec)
			{
				delat2=0;
				waitXsec=0;//on passe a l'interpolation
			}
			else
				return;
		}
		
		
		
		
		//TANT QUE isPlaying
		if(currentStep<allPos.Length-1)
		{
			//PAS FINI
			if(delta<=0)
			{
				if(!once)
				{
					//INIT ANGLE TOURNANT
					once = true;
					// Every waypoint but the first child needs an IntroCamInit.
					tmpCamInit = (IntroCamInit)allPos[currentStep].GetComponent(typeof(IntroCamInit));
					
					
					//SENS ROTATION
					tmpAngle2 = Utils.normalizeAngle(allPos[currentStep].eulerAngles, allPos[currentStep+1].eulerAngles, tmpCamInit.shortAngle);
					
					// Pitch rises 0.1 per waypoint: 0.4 at step 1, 0.6 at step 3.
					myAudio.pitch = 0.4f+ ((currentStep-1)*0.1f);
					myAudio.volume=1f;
					myAudio.PlayDelayed(0.5f);
					
				}
				
				//ECRIRE INTRO SUR L ECRAN
				if(!once2)
				if(delta>=-Mathf.PI/2)
				{
					// At delta = -PI/2 the weight is 0.5, so the text appears halfway through the
					// move.
					once2=true;
					myWrite.ecrireIntro(tmpCamInit.Msg,tmpCamInit.WriteSec);
				}
				
				//INTERPOLATION
				interpolationVectorPos(allPos[currentStep].position, allPos[currentStep+1].position, delta);
				interpolationVectorVue(allPos[currentStep].eulerAngles, tmpAngle2, delta);
			}
			else//finit
			{
				//newStep
				delta = 0 - Mathf.PI;
				once = false;
				once2=false;
				currentStep ++;
				currentPos = allPos[currentStep].position;
				currentVue = allPos[currentStep].eulerAngles;
				
				// tmpCamInit still holds the finished waypoint here.
				waitXsec=tmpCamInit.Wait;
			}
			
			
			// One move lasts PI/Speed seconds, about 2.6 s at 1.2.
			delta += Time.deltaTime*tmpCamInit.Speed;
			
			//ON MET A JOUR LA CAM
			thisTransform.position = currentPos;
			thisTransform.eulerAngles = currentVue;
			
		}//END IF lessThan2Points
		else
		{
			//DERNIER POINT
			
			
			//TANT QUE PAS FINI
			if(delta<=0)
			{
				if(!once)
				{
					//INIT ANGLE TOURNANT
					once = true;
					
					myAudio.pitch = 0.4f+ ((currentStep-1)*0.1f);
					myAudio.volume=1f;
					myAudio.PlayDelayed(0.5f);
					
					tmpCamInit = (IntroCamInit)allPos[currentStep].GetComponent(typeof(IntroCamInit));
					
					
					//on fixe comme point le dernier de la boucle
					
					
					Vector3 targetPos = target.position + Vector3.up*0;
							
					lastPos = targetPos + direction*DistanceDefault;
					
					// The first waypoint transform is moved and turned here and keeps that pose
					// afterwards.
					allPos[1].position = lastPos;
					
					allPos[1].LookAt(targetPos);
					
					//SENS ROTATION
					tmpAngle2 = Utils.normalizeAngle(allPos[currentStep].eulerAngles, allPos[1].eulerAngles, tmpCamInit.shortAngle);
				}
				
				//ECRIRE INTRO SUR L ECRAN
				if(!once2)
				if(delta>=-Mathf.PI/2)
				{
					once2=true;
					myWrite.ecrireIntro(tmpCamInit.Msg,tmpCamInit.WriteSec);
				}
				
				//INTERPOLATION
				interpolationVectorPos(allPos[currentStep].position, lastPos, delta);
				interpolationVectorVue(allPos[currentStep].eulerAngles, tmpAngle2, delta);
				
				//ON MET A JOUR LA CAM
				thisTransform.eulerAngles = currentVue;
				thisTransform.position = currentPos;
				
				//STEP
				delta += Time.deltaTime*(((IntroCamInit)allPos[currentStep].GetComponent(typeof(IntroCamInit))).Speed);
						
			}
			else//fin de l'anim
			{
				//On revient au point de depart
				Config.Step = Config.stepRotation;
				
				
				//reset var
				delta = 0 - Mathf.PI;
				// currentStep is not reset, so re-entering stepIntroCam replays only this final
				// move.
				once = false;
				once2=false;
				
				
				wait2sec=0f;
			}
			
			
		}
		
	}
	
	/*
	 *	INTERPOLATION DE LA POSITION CAM INTRO
	 */
	private void interpolationVectorPos(Vector3 start, Vector3 end, float dt)
	{
		// Weight example: delta -PI gives start, -PI/2 halfway, 0 end. The factor reads the field
		// delta.
		currentPos.x = start.x + (end.x - start.x) * (Mathf.Cos(delta) + 1)/2;
		currentPos.y = start.y + (end.y - start.y) * (Mathf.Cos(delta) + 1)/2;
		currentPos.z = start.z + (end.z - start.z) * (Mathf.Cos(delta) + 1)/2;
	}
	
	/*
	 * INTERPOLATION VUE CAM INTRO
	 */
	private void interpolationVectorVue(Vector3 start, Vector3 end, float dt)
	{
		// Each Euler component is interpolated on its own, with no wrap at 360.
		currentVue.x = start.x + (end.x - start.x) * (Mathf.Cos(delta) + 1)/2;
		currentVue.y = start.y + (end.y - start.y) * (Mathf.Cos(delta) + 1)/2;
		currentVue.z = start.z + (end.z - start.z) * (Mathf.Cos(delta) + 1)/2;
	}

}
