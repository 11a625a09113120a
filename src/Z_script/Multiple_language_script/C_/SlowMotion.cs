/*
 * Switches to a second camera, slows game time and eases the view to a target and back.
 * StartSlowMotion sets Config.Step to the slow-motion step, scales Time.timeScale and
 * fixedDeltaTime by Config.slowMotionSpeed and deactivates "AllControls". FixedUpdate advances the
 * phases and timing, while LateUpdate places the camera and ramps the audio volume. Step 1 eases
 * to targetCam, step 2 holds there, and step 3 eases back to the main camera. EndSlowMotion then
 * restores normal time, controls and game step and runs the callback.
 */
using UnityEngine;

public class SlowMotion : MonoBehaviour {
	
	private Vector3 PositionFrom;
	private Vector3 RotationFrom;
	
	private Vector3 PositionTo;
	private Vector3 RotationTo;
	
	public float Speed=0.026f;
	public float Sleep=3;
	private float delta;
	private Vector3 currentPos;
	private Vector3 currentVue;
	
	private Transform mainCam;
	public Transform slowCam;
	public Transform targetCam;
	
	private int Step;
	
	private float wait;
	private GameObject allControl;
	
	public AudioSource myAudio;
	public float audioVolumeFrom;
	public float audioVolumeTo;
	public float audioVolumeMax;
	
	private System.Action myCallback;
	
	void Awake () {
		
		mainCam=GameObject.Find ("Main Camera").transform;
		Step=0;
		allControl=GameObject.Find ("AllControls");
		// This overrides any inspector value, so the volume ramp in step 3 stops at 0.2.
		audioVolumeTo=0.2f;
	}
	void LateUpdate () {
		
		
		if(Step==0){
			return ;
		}
		
		if(Step==1 ){
			if(delta<=0){
				PositionTo=targetCam.position;
				RotationTo=targetCam.eulerAngles;
				
				Vector3 newRotationTo=Utils.normalizeAngle(RotationFrom,RotationTo);
				
				interpolationVectorPos (PositionFrom,PositionTo,delta);
				interpolationVectorVue (RotationFrom,newRotationTo,delta);
				
				slowCam.eulerAngles=currentVue;
				slowCam.position= currentPos;
				
				// Volume rises by Speed/2 per rendered frame, clamped between audioVolumeFrom and
				// audioVolumeMax, so frame rate sets how fast it climbs.
				float new_myAudioVolume=myAudio.volume + (Speed/2);
				myAudio.volume = Mathf.Clamp(new_myAudioVolume,audioVolumeFrom,audioVolumeMax);
			}else{
				// delta has passed 0, but FixedUpdate has not yet switched to step 2, so the
				// camera snaps onto the target.
				slowCam.eulerAngles=targetCam.eulerAngles;
				slowCam.position= targetCam.position;
			}
		}else if(Step==2 ){
			slowCam.eulerAngles=targetCam.eulerAngles;
			slowCam.position= targetCam.position;
		}else if(Step==3){
			if(delta<=0){
				// The main camera pose is read again every frame, so the return ease ends wherever
				// the main camera is now.
				PositionFrom = mainCam.position;
				RotationFrom = mainCam.eulerAngles;
				
				Vector3 oldRotationFrom=Utils.normalizeAngle(RotationTo,RotationFrom);
		
				interpolationVectorPos (PositionTo,PositionFrom,delta);
				interpolationVectorVue (RotationTo,oldRotationFrom,delta);
				slowCam.eulerAngles=currentVue;
				slowCam.position= currentPos;
				
				// Volume falls by Speed/3 per frame, never below audioVolumeTo.
				float new_myAudioVolume=myAudio.volume - (Speed/3);
				myAudio.volume = Mathf.Clamp(new_myAudioVolume,audioVolumeTo,audioVolumeMax);
			}else{
				slowCam.eulerAngles=mainCam.eulerAngles;
				slowCam.position= mainCam.position;
				EndSlowMotion();
			}
		}
	}
	
	void FixedUpdate () {
		
		
		if(Step==0){
			return ;
		}
		
		if(Step==1 ){
			if(delta<=0){
				// With π/0.026 this takes about 121 fixed steps; because fixedDeltaTime is scaled
				// by timeScale, they come about every 0.02 real seconds, roughly 2.4 s.
				delta+=Speed;
			}else{
				Step=2;
				wait=Sleep;
			}
		}else if(Step==2 ){
			if(wait>=0){
				// The hold counts fixed steps, not seconds: Sleep 3 at 0.015 per step lasts about
				// 200 steps.
				wait-=0.015f;
			}
			if(wait<0){
				Step=3;
				delta=-Mathf.PI;
				// The camera's pose at the end of the hold becomes the start of the return ease.
				PositionTo= slowCam.position;
				RotationTo=slowCam.eulerAngles;
			}
			
		}else if(Step==3){
			if(delta<=0){
				delta+=Speed;
			}
		}
	}
	
	public void StartSlowMotion(System.Action callback)
	{
		myCallback=callback;
		slowCam.position= mainCam.position;
		slowCam.eulerAngles=mainCam.eulerAngles;
		
		mainCam.camera.enabled=false;
		slowCam.camera.enabled=true;
		slowCam.camera.renderingPath=mainCam.camera.renderingPath;
		
		
		Step=1;
		Config.Step=Config.stepSlowMotion;
		
		
		
		Time.timeScale 		= Config.slowMotionSpeed;
		// Scaling fixedDeltaTime with timeScale keeps physics stepping at the same rate in real
		// time.
		Time.fixedDeltaTime = Config.slowMotionSpeed*0.02f;
		
		allControl.SetActive(false);
		
		
		
		delta=-Mathf.PI;
		
		PositionFrom = slowCam.position;
		RotationFrom= slowCam.eulerAngles;

		
	}
	
	void EndSlowMotion(){
		mainCam.camera.enabled=true;
		slowCam.camera.enabled=false;
		
		Step=0;
		Config.Step=Config.stepInGame;
		
		Time.timeScale 		= 1f;
		// Restores the default 0.02 fixed step together with normal time.
		Time.fixedDeltaTime = 0.02f;
		allControl.SetActive(true);
		
		if(myCallback!=null)
			myCallback.Invoke();
	}
	
	//position courante d'un point ,depart ,fin,temps courant
	private void interpolationVectorPos(Vector3 start ,Vector3 end , float dt){
		
		currentPos.x=start.x+(end.x-start.x)*( Mathf.Cos( delta) +1)/2;
		currentPos.y=start.y+(end.y-start.y)*( Mathf.Cos( delta) +1)/2;
		currentPos.z=start.z+(end.z-start.z)*( Mathf.Cos( delta) +1)/2;
	}
	
	//position courante d'un angle,depart,fin,temps courant
	private void interpolationVectorVue(Vector3 start ,Vector3 end , float dt){
		
		currentVue.x=start.x+(end.x-start.x)*( Mathf.Cos( delta) +1)/2;
		currentVue.y=start.y+(end.y-start.y)*( Mathf.Cos( delta) +1)/2;
		currentVue.z=start.z+(end.z-start.z)*( Mathf.Cos( delta) +1)/2;
	}
}
