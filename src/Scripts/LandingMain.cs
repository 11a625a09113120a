/*
 * Runs a landing mission. From the first entry into the landing zone until the aircraft reaches
 * the ground, Update scores the aircraft's horizontal distance from Zone0. After touchdown it
 * changes the message and blinks the brake button texture until the brakes are used. missionOK
 * turns the score into stars, where lower is better, and OnGUI draws two labels beside the left
 * pad.
 */
using UnityEngine;


public class LandingMain : MonoBehaviour {
	
	Write myWrite;

	string Msg1="It's time to land ! Don't go too fast";
	string Msg2="Now press the BRAKE button,\nand go to the parking Pad";
	
	public AircraftPhysics myAircraft;
	
	// information
	bool isFinnished;
	
	// Checkpoint gui
	bool initLabelPad;
	Rect rectLabelPad;
	string msgPad="Landing maxSpeed";
	Rect rectLabelPad1;
	string msgPad1="Landing goodSpeed";	
	ManageGUI myGui;
	
	public Transform Zone0;
	Vector2 DistanceInit;
	bool EnterZone;	
	
	bool isLanding;
    public Texture BrakeNew;
    public Texture CurrentBrake;
	float WarnBreakTime;
	bool isBrake;
	
	void Awake() {

		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myGui=(ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		
		// Checkpoint gui
		initLabelPad=false;
		Config.winScore="0";
		// -1 means the landing zone was never entered; LandingZone sets the score to 0 on first
		// entry, and missionOK treats -1 as a one-star result.
		Config.currentScore=-1;
		
		// Only x and z are kept, so the distance measured later is horizontal.
		DistanceInit=new Vector2(Zone0.position.x,Zone0.position.z);
		EnterZone=false;
		
		isLanding=false;
	}
	
	void Start () {
		myWrite.ecrireTopLeft(Msg1);
	}
	
	void Update () {
		// stepInGameButNotReady is accepted as well, so touchdown is detected even before the
		// first input.
		if (Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;
		if (isFinnished) return;

		
		// Runs once, on the first frame the aircraft reports Ground; the current brake texture is
		// saved so the blink can alternate with it.
		if (!isLanding && myAircraft.Status==AircraftPhysics.StatusEnum.Ground) {
			myWrite.ecrireTopLeft(Msg2);
			isLanding=true;

			CurrentBrake=myGui.guiBreak.texture;
			myGui.guiBreak.texture=BrakeNew;
		}
		
		if (EnterZone && !isLanding) {
			// The score is the horizontal distance divided by 11 and floored, so 60 units gives 5.
			// It stops updating at touchdown, so the last value reflects where the aircraft was
			// when it landed.
			Config.currentScore=Mathf.FloorToInt(Vector2.Distance(new Vector2(myAircraft.transform.position.x,myAircraft.transform.position.z),DistanceInit)/11f);		
		}
		
		if (!isLanding) return;

		// isBrake latches, and the blinking stops for good on whichever texture is showing at that
		// moment.
		if (myAircraft.Breaks && !isBrake) {
			isBrake=true;
		}
		
		if (isBrake) return;
		
		WarnBreakTime+=Time.deltaTime;
		// Swaps between the two textures every 0.4 seconds until the brakes are pressed.
		if (WarnBreakTime>=0.4f) {
			WarnBreakTime=0;
			if (myGui.guiBreak.texture==BrakeNew) {
				myGui.guiBreak.texture=CurrentBrake;
			} else {
				myGui.guiBreak.texture=BrakeNew;
			}	
		}
	}
	
	public void LandingZone() {
		// Only the first entry resets the score, so leaving and re-entering the zone does not
		// restart it.
		if (EnterZone) return;
		EnterZone=true;
		Config.currentScore=0;
	}
	
	public void missionOK() {

		// Example: with star3=2 and star2=5, a score of 4 gives 2 stars and 6 gives 1.
		if (Config.currentScore<=Config.currentMISSION.star3) {
			Config.winNbStar=3;
		} else if (Config.currentScore<=Config.currentMISSION.star2) {
			Config.winNbStar=2;
		} else {
			Config.winNbStar=1;
		}
		
		Config.winScore=Config.currentScore.ToString();
		
		// This is checked last because -1 can pass the star3 test above; it forces one star when
		// the zone was never entered.
		if (Config.currentScore==-1) {
			Config.winNbStar=1;
			Config.winScore="-1";
		}		
	}

	void OnGUI() {	
		if (Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;		

		GUI.skin=Config.guiskin;
		
		// Label for Info
		if (!initLabelPad) {
			// The style and label rectangles are set up once, on the first OnGUI call; the style
			// changes are made on the shared Config.guiskin.
			initLabelPad=true;
			GUI.skin.GetStyle("GameLabelPad").fontSize=Mathf.RoundToInt(11*Config.WidthRatio);
			
			GUI.skin.GetStyle("GameLabelPad").padding.left=Mathf.RoundToInt(28*Config.WidthRatio);
			GUI.skin.GetStyle("GameLabelPad").padding.right=Mathf.RoundToInt(4*Config.WidthRatio);
			GUI.skin.GetStyle("GameLabelPad").padding.top=Mathf.RoundToInt(-1*Config.WidthRatio);
			GUI.skin.GetStyle("GameLabelPad").padding.bottom=Mathf.RoundToInt(-1*Config.WidthRatio);

			Vector2 taille=GUI.skin.GetStyle("GameLabelPad").CalcSize(new GUIContent(msgPad1));
			// Both labels use the size of msgPad1. Screen.height minus a height up the left pad's
			// pixelInset changes a bottom-up inset into top-down GUI coordinates.
			rectLabelPad=new Rect(myGui.guiLeftPad.pixelInset.x+(myGui.guiLeftPad.pixelInset.width/2),Screen.height-(myGui.guiLeftPad.pixelInset.y+(0.82f*myGui.guiLeftPad.pixelInset.height)),taille.x,taille.y);
			rectLabelPad1=new Rect(rectLabelPad.x,Screen.height-(myGui.guiLeftPad.pixelInset.y+(0.5f*myGui.guiLeftPad.pixelInset.height)),taille.x,taille.y);
		}
		GUI.Label(rectLabelPad,msgPad,"GameLabelPad");
		GUI.Label(rectLabelPad1,msgPad1,"GameLabelPad");
	}
}
