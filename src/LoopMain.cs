/*
 * Runs the loop tutorial as a timed step machine. It moves through a greeting, a take-off prompt,
 * a loop from below, a short pause, a loop from above and a final wait. Each finished loop adds
 * one to the score, and a hint image is drawn while a loop is expected. At the end it awards stars
 * from the score and opens the result box 3 seconds later.
 */
using UnityEngine;

public class LoopMain : MonoBehaviour {

	private Write myWrite;
	public AircraftPhysics myAircraft;
	public Texture2D LoopB,LoopT;
	
	private Rect rectTexture;
	
	private string Msg1 = "This is your new 4 channel airplane";
	private string Msg2 = "Take off and get some altitude";
	private string Msg3 = "Do a Loop from bottom";
	
	private string Msg4 = "!! Good !!";
	
	private string Msg5 = "Now do a Loop from top";
	
	private string Msg10 = "Great, you know how to make\na complete Loop !";
	
	public Transform myAircraft2;
	
	public Transform Beacon;
	private WinLostGui myWinLostGui;
	// Use this for initialization
	void Awake () {
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		Config.winScore = "0";
		Config.currentScore = 0;
		
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		
		time = 0;
		Step = 0;
		stepLoopB = 0;
		stepLoopT = 0;
	}
	private float time;
	private int Step;
	private float txtWidth;
	private float txtHeight;
	public int stepLoopB;
	public int stepLoopT;
	
	void Start(){
		
		txtWidth = 150f*Config.WidthRatio;
		txtHeight = txtWidth*.782f;
		rectTexture = new Rect(Screen.width - txtWidth ,myWrite.labelRectLeft.y + myWrite.labelRectLeft.height +  4*Config.WidthRatio ,txtWidth, txtHeight);
		
		myWrite.ecrireTopLeft(Msg1,0,false);
		
		Beacon.gameObject.SetActive(false);
	}
	
	void Update(){
		// The step machine also advances while the game is in play but not ready, while OnGUI
		// draws only in play.
		if(Config.Step != Config.stepInGame && Config.Step != Config.stepInGameButNotReady) return;
		
		
		if(Step == 0){
			time += Time.deltaTime;
			if(time > 4){
				time = 0;
				Step = 1;
				myWrite.ecrireTopLeft(Msg2,0,false);
			}
			
		}else if(Step == 1){
			time += Time.deltaTime;
			// This step needs at least 5 seconds to pass and the aircraft to be flying.
			if(time > 5 && myAircraft.Status == AircraftPhysics.StatusEnum.Fly){
				time = 0;
				Step = 2;
				myWrite.ecrireTopLeft(Msg3,0,false);
			}
			
		}else if(Step == 2){
			
			if(isLoopBottom()){
				myWrite.ecrireTopLeft(Msg4,2,false);
				Config.currentScore++;
				audio.Play();
				time = 0;
				Step = 3;
			}
			
		}else if(Step == 3){
			time += Time.deltaTime;
			if(time > 3){
				time = 0;
				Step = 4;
				myWrite.ecrireTopLeft(Msg5,0,false);
			}
			
		}else if(Step == 4){
			
			if(isLoopTop()){
				myWrite.ecrireTopLeft(Msg4,2,false);
				Config.currentScore++;
				audio.Play();
				time = 0;
				Step = 5;
			}
			
			
		}else if(Step == 5){
			time += Time.deltaTime;
			if(time > 2){
				time = 0;
				Step = 6;
				missionOK();
			}
			
		}
	}
	
	bool isLoopBottom(){
		// The pitch is mapped to -180..180. A loop from below must pass through below -50, then
		// above -30, then above 50, then below 30. The gaps between these thresholds keep noise
		// from skipping a stage.
		float tmp = Utils.Angle180(myAircraft.transform.eulerAngles.x);
		Utils.Log(tmp);
		
		
		
		// stepLoopB is never reset, so once stage 3 is reached, any pitch below 30 counts.
		if(stepLoopB == 0){
			if(tmp < -50){
				stepLoopB = 1;
			}
			
		}else if(stepLoopB == 1){
			if(tmp > -30){
				stepLoopB = 2;
			}
			
		}else if(stepLoopB == 2){
			if(tmp > 50){
				stepLoopB = 3;
			}
			
		}else if(stepLoopB == 3){
			if(tmp < 30){
				return true;
			}
			
		}
		return false;
	}
	
	bool isLoopTop(){
		// This is the mirror of isLoopBottom: above 50, then below 30, then below -50, then above
		// -30.
		float tmp = Utils.Angle180(myAircraft.transform.eulerAngles.x);
		
		if(stepLoopT == 0){
			if(tmp > 50){
				stepLoopT = 1;
			}
			
		}else if(stepLoopT == 1){
			if(tmp < 30){
				stepLoopT = 2;
			}
			
		}else if(stepLoopT == 2){
			if(tmp < -50){
				stepLoopT = 3;
			}
			
		}else if(stepLoopT == 3){
			if(tmp > -30){
				return true;
			}
			
		}
		return false;
	}

	void missionPREOK(){
	
		myWrite.ecrireTopLeft(Msg10,0,true);
		
		Beacon.gameObject.SetActive(true);
	}
	
	public void missionOK(){
		
		myWrite.ecrireTopLeft(Msg10,2,false);
		
		// With two loops possible, the score here is 0 to 2. A higher score earns more stars.
		if(Config.currentScore >= Config.currentMISSION.star3){
			Config.winNbStar = 3;
		}else if(Config.currentScore >= Config.currentMISSION.star2){
			Config.winNbStar = 2;
		}else{
			Config.winNbStar = 1;
		}
		
		Config.winScore = Config.currentScore.ToString();
		// Delays the result box by 3 seconds so the final message can be read first.
		Invoke("missionFIN",3);
	}
	
	private void missionFIN(){
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true,Config.winNbStar,Config.winScore);
	}
	
	void OnGUI(){
	
		if(Config.Step != Config.stepInGame) return;
		
		if(Step == 2){ //Loop bottom
			// The hint is placed again each frame just under the top-left label, whose height can
			// change.
			rectTexture.y = myWrite.labelRectLeft.y + myWrite.labelRectLeft.height +  4*Config.WidthRatio;
			
			GUI.DrawTexture(rectTexture,LoopB);
		}else if(Step == 4){ //Loop top
			rectTexture.y = myWrite.labelRectLeft.y + myWrite.labelRectLeft.height +  4*Config.WidthRatio;
			
			GUI.DrawTexture(rectTexture,LoopT);
		}
	}
	
}
