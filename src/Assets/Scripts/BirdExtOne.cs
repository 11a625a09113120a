/*
 * Animates a perched bird that flies off when the player comes within MinDistance. FixedUpdate
 * runs a state machine on AnimStep (0 idle, 2 flying), with IdleStep as a sub-step. Idle plays
 * random calls and idle variants. Flight ramps up speed, steers toward firstCHECK and then
 * verylastCHECK, and lands. The first takeoff marks the bird as out and reports it to the BirdExt
 * mission.
 */
using UnityEngine;

public class BirdExtOne : MonoBehaviour {
	
	public bool isOut;
	public float HauteurY=7 ;
    public float RotateY = 40;
	public float MinDistance=7;
	private int AnimStep;
	private float myCount;

	private int IdleStep;
	private Vector3 currentGoal;
	
	public float vitesseZ;
	private Param2Point myParam2Point;
	private Vector3 tmpAngle;
	private Vector3 moveVel;
	private bool hauteurOK;
	public AudioClip[] birdSound;
	public AudioClip flySound;
	private float myCounter;
	
	public Transform firstCHECK;
	public Transform verylastCHECK;
	
	private BirdExt myMission ; 
	private AudioSource thisAudio;
	private Transform thisTransform;
	private Animation myAnim;
	private Transform myHeli;
	public int ID;
    private float defaultPanLevel;
	
	void Start () {
		AnimStep=0;
		// Seeding both timers from ID staggers the birds. With ID 0 the call timer starts at 2 and
		// first fires after about 4 s; with ID 2 it starts at 6 and fires almost at once. After
		// each call it resets to -2, so calls repeat about every 8 s.
		myCount = ID;
		myCounter = (ID + 1) * 2;
		hauteurOK = false;

		IdleStep=0;
		thisAudio = audio;
		isOut = false;
		myMission = (BirdExt)GameObject.Find("Mission").GetComponent(typeof(BirdExt));
		thisTransform = transform;
		myAnim = animation;
		myHeli = GameObject.Find("Player").transform;
		myParam2Point = new Param2Point();
		myAnim["idle1"].time = (float)ID;
		myAnim.Play("idle1");
        defaultPanLevel = thisAudio.panLevel;
	}
	
	void FixedUpdate () {
		switch(AnimStep){
			case 0: // idle
				//Random Sound
				myCounter+=Time.fixedDeltaTime;
				myCount+=Time.fixedDeltaTime;
				if(Config.Step==Config.stepInGame || Config.Step==Config.stepInGameButNotReady)
				{
					if(myCounter>6){
						myCounter=-2;
						if(thisAudio.isPlaying)
						{
							thisAudio.Stop();
						}
                        thisAudio.panLevel = defaultPanLevel;
						thisAudio.clip = birdSound[Utils.nbRandom(birdSound.Length)];
						thisAudio.Play();
					}
				}
				
				//Random Animation
				if(IdleStep==0 && myCount>6.1f ){
					IdleStep=1;
					myCount=0;
					if(Utils.nbRandom(2)==0){
						myAnim.CrossFade("idle2");
					}else{
						myAnim.CrossFade("idle3");
					}
				}else if(IdleStep==1 && myCount>0.5f){
					IdleStep=0;
					myCount=0;
					myAnim.CrossFade("idle1");
				}
				
				// Les bruits de l'helico !!!!
				float myDistance = Vector3.Distance(myHeli.position, thisTransform.position);
				
				// Only the first takeoff goes through firstCHECK and counts toward the mission.
				// Later takeoffs head straight to verylastCHECK and are not counted again.
				if(!isOut && myDistance<MinDistance){
					
					currentGoal = firstCHECK.position;
					hauteurOK = false;
					myAnim.CrossFade("goToFly");
					AnimStep=2;
					myCount = 0;
					IdleStep = 0;
					 myCounter = 0;
					if(thisAudio.isPlaying)
					{
						thisAudio.Stop();
					}
					thisAudio.panLevel = 0.5F;
					thisAudio.clip = flySound;	
					thisAudio.Play();
					isOut = true;
					myMission.OneMore();
				}else if(isOut && myDistance<MinDistance){
					currentGoal = verylastCHECK.position;
					hauteurOK = false;
					myAnim.CrossFade("goToFly");
					AnimStep=2;
					myCount = 0;
					IdleStep = 0;
					myCounter = 0;
					if(thisAudio.isPlaying)
					{
						thisAudio.Stop();
					}
					thisAudio.panLevel = 0.5F;
					thisAudio.clip = flySound;	
					thisAudio.Play();
				}
				break;
			case 2: // Go to fly
				// During takeoff, speed ramps linearly to 35 over 0.6 s; for example, at myCount
				// 0.3 vitesseZ is 17.5.
				if(IdleStep==0){
					myCount+=Time.fixedDeltaTime;
					if(myCount>0.6f){
						IdleStep = 1;
						myAnim.CrossFade("fly");
						vitesseZ = 35;
					}else{
						vitesseZ = (myCount*35) / 0.6f;
					}
				}else if(IdleStep==1 && myParam2Point.distanceXZ<6){
					if( currentGoal==firstCHECK.position){
						currentGoal = verylastCHECK.position;
						hauteurOK = false;
					}else{
						// Tourne
						IdleStep = 2;
						myCount=0;
						myAnim.CrossFade("landing");
						vitesseZ = 35;
					}
				}else if(IdleStep==2 && myParam2Point.distanceXZ<1f){
					//Fini
					tmpAngle = thisTransform.eulerAngles;
					tmpAngle.z = 0;
					thisTransform.eulerAngles = tmpAngle;
					AnimStep=0;
					IdleStep = 0;
					myCount = 0;
					myAnim.CrossFade("idle1");
					break;
				}
					
				myParam2Point.calculParam( thisTransform.position, currentGoal, thisTransform.eulerAngles.y);
				tmpAngle = thisTransform.eulerAngles;
				
				// Angle Y + Angle Z
				if(myParam2Point.angleXZ<0){
					tmpAngle.y = thisTransform.eulerAngles.y- RotateY*Time.fixedDeltaTime;
					if( Mathf.Abs( tmpAngle.z+myParam2Point.angleXZ)>10 ){
						tmpAngle.z = tmpAngle.z+70*Time.fixedDeltaTime;
					}else{
						tmpAngle.z = Mathf.Clamp(-myParam2Point.angleXZ, 0,30);
					}
				}else {
					tmpAngle.y = thisTransform.eulerAngles.y+ RotateY*Time.fixedDeltaTime;
					if( Mathf.Abs( tmpAngle.z+myParam2Point.angleXZ) >10 ){
						tmpAngle.z = tmpAngle.z-70*Time.fixedDeltaTime;
					}else{
						tmpAngle.z = Mathf.Clamp(-myParam2Point.angleXZ, -30,0);
					}
				} 
				thisTransform.eulerAngles = tmpAngle;
				
				// Deplacement
				moveVel = thisTransform.position;
				moveVel.x = moveVel.x + vitesseZ*Time.fixedDeltaTime * Mathf.Sin(thisTransform.eulerAngles.y*Mathf.PI/180);
				moveVel.z = moveVel.z + vitesseZ*Time.fixedDeltaTime * Mathf.Cos(thisTransform.eulerAngles.y*Mathf.PI/180);
				
				//Y Angle
				if(IdleStep==0){
					moveVel.y = moveVel.y + 3*Time.fixedDeltaTime;
				}else if(!hauteurOK){
					
					if(moveVel.y<currentGoal.y){
						moveVel.y = moveVel.y + HauteurY*Time.fixedDeltaTime;
						if( moveVel.y>currentGoal.y){
							hauteurOK=true;
							moveVel.y = currentGoal.y;
						}
					}else if(moveVel.y>currentGoal.y){
						moveVel.y = moveVel.y - HauteurY*Time.fixedDeltaTime;
						if( moveVel.y<currentGoal.y){
							hauteurOK=true;
							moveVel.y = currentGoal.y;
						}
					}
				}
					
				thisTransform.position = moveVel;
				break;
		}
	}
		
}
