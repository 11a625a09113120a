/*
 * Runs a takeoff mission scored by liftoff speed. Start blocks flight through DisableFly until the
 * aircraft enters the takeoff zone, which calls TakeOffZone. While the aircraft is on the ground,
 * Update copies its rounded speed into Config.currentScore, freezes the score once the aircraft
 * leaves Ground status, and shows it on TxtSpeed. validCheckPoint walks the blinking checkpoint
 * chain and, after the last checkpoint, grades the frozen speed, sets the end step and opens the
 * result box. OnGUI draws a label beside the left control pad.
 */
using UnityEngine;

public class TakeoffMain : MonoBehaviour {
	
	private Write myWrite;
	private bool isFinnished;
	public AircraftPhysics myAircraft;
	public TextMesh TxtSpeed;
	public TextMesh TxtPitch;
	public CheckWarn firstCheck;
	private CheckWarn currentCheck;
	private WinLostGui myWinLostGui;
	
	private float currentVitesse; 
	private float lastVitesse;
	private bool isTakeoff=false;
	
	private ManageGUI myGui;
	private bool initLabelPad=false;
	private Rect rectLabelPad;
	
	private string Msg1  = "It's time to take off !\nMinimum speed to take off is 19 kts";
	private string msgPad= "Takeoff minSpeed";
	
	void Awake() {
		isTakeoff=false;
		isFinnished=false;
		Config.winScore ="0";
		Config.currentScore=0;
		
		myWrite    = GameObject.Find("Main Camera").GetComponent(typeof(Write)) as Write;
		myWinLostGui   = GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui))as WinLostGui;
		myGui = GameObject.Find ("GuiControl").GetComponent (typeof(ManageGUI)) as ManageGUI;
		
		currentCheck=firstCheck;
		initLabelPad=false;
	}
	
	void Start () {
		
		myWrite.ecrireTopLeft(Msg1,0,false);
		currentCheck.startClignote();
		
		myAircraft.DisableFly = true;
		
		TxtSpeed.text = "SPEED : 0 kts";
	}
	
	//valide le fly
	public void TakeOffZone() {
		myAircraft.DisableFly = false;
	}
	
	void Update () {
		
		if (Config.Step == Config.stepInGame  && !isFinnished) {
			
			//initialisation mode takeoff
			if (!isTakeoff && myAircraft.Status != AircraftPhysics.StatusEnum.Ground ) {
				// This latches: after the first frame off the ground the score is no longer
				// updated, even if the aircraft touches down again.
				isTakeoff = true;
			}
			
			currentVitesse = myAircraft.vitesseSpeed; 
			//capture vitesse minimum
			if (Mathf.Abs (currentVitesse - lastVitesse) >= 1 && !isTakeoff)  {
				lastVitesse = myAircraft.vitesseSpeed;
				Config.currentScore = Mathf.RoundToInt (myAircraft.vitesseSpeed);
			}
			
			TxtSpeed.text = "SPEED : " + Config.currentScore.ToString () +" kts";
		}
	}
	
	
	public void validCheckPoint(){
		if(Config.Step!=Config.stepInGame){
			return;
		}
		currentCheck.stopClignote();
		if(currentCheck.nextCheck!=null){
			currentCheck=currentCheck.nextCheck;
			currentCheck.startClignote();
		}else{
			isFinnished=true;
			// Lower is better: with star3 at 20 and star2 at 23, a speed of 19 gives 3 stars, 22
			// gives 2 and 25 gives 1.
			if(Config.currentScore <= Config.currentMISSION.star3){
				Config.winNbStar=3;
			}else if(Config.currentScore <= Config.currentMISSION.star2){
				Config.winNbStar=2;
			}else{
				Config.winNbStar=1;
			}
			Config.winScore=Config.currentScore.ToString();
			Config.Step=Config.stepFin;
			myWinLostGui.ShowResultBox(true,Config.winNbStar,Config.winScore);
		}
	}
	
	void OnGUI(){
		if(Config.Step==Config.stepInGame || Config.Step==Config.stepInGameButNotReady){
			GUI.skin = Config.guiskin;

			// The style edits change the shared skin, so they run once per instance and the label
			// rect is computed once; later screen-size changes are not picked up.
			if(!initLabelPad){
				initLabelPad=true;
				GUI.skin.GetStyle("GameLabelPad").fontSize=Mathf.RoundToInt(11*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelPad").padding.left=Mathf.RoundToInt(28*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelPad").padding.right=Mathf.RoundToInt(4*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelPad").padding.top=Mathf.RoundToInt(-1*Config.WidthRatio);
				GUI.skin.GetStyle("GameLabelPad").padding.bottom=Mathf.RoundToInt(-1*Config.WidthRatio);
				
				Vector2 sizeLabelPad=GUI.skin.GetStyle("GameLabelPad").CalcSize(new GUIContent(msgPad));
				// pixelInset is measured from the bottom of the screen while GUI rects are
				// measured from the top, hence Screen.height minus the pad's y plus 0.6 of its
				// height.
				rectLabelPad = new Rect (myGui.guiLeftPad.pixelInset.x+myGui.guiLeftPad.pixelInset.width/2,Screen.height - (myGui.guiLeftPad.pixelInset.y+0.6f*myGui.guiLeftPad.pixelInset.height),sizeLabelPad.x,sizeLabelPad.y);
			}
			
			GUI.Label(rectLabelPad,msgPad, "GameLabelPad");
		}
	}
}
