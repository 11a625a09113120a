/*
 * Draws a mission dialog in the top-right corner chosen by showSimpleDiag, which other code sets
 * through showDialog. Mode 1 shows a locked-mission notice. Mode 2 shows the selected mission's
 * two lines, a Go button that calls Menu.launchMission, and a toggle that cycles Config.PadMode
 * and saves it. The toggle also starts a timer, counted down in Update, while the chosen control
 * name is shown. Other values draw nothing.
 */
using UnityEngine;

public class SimpleDiag : MonoBehaviour {
	private Menu myMenu;
	private int showSimpleDiag;
	public Texture2D fond;
	public Texture2D selectTxt;
	/// <summary>
	/// Index into Config.AllMissions read only by mode 2, so it must be valid while that mode is
	/// shown.
	/// </summary>
	public int currentMission;
	// Use this for initialization
	void Start () {
		showSimpleDiag=0;
		myMenu=(Menu)GameObject.Find("Camera").GetComponent(typeof(Menu));
		audioClic=GameObject.Find("ClicButton").audio;
	}
	
	void Awake () {
	}
	
	//What to show 0 = nothing, 1 = not available diag, 2 = mission available
	public void showDialog(int laquelle) {
	showSimpleDiag=laquelle;
	}
	
	public int getShowDialog() {
	return(showSimpleDiag);
	}

	private AudioSource audioClic;
	/// <summary>
	/// Seconds left to show the control-scheme label; zero hides it.
	/// </summary>
	private float isControlOpt = 0f;

	void Update() {
		if (isControlOpt > 0f) {
			isControlOpt -= Time.deltaTime;
			// Clamped so the countdown ends at exactly zero.
			if (isControlOpt < 0f) isControlOpt = 0f;
		}
	}

	void OnGUI() {

	//If not showing, dont draw
	if(showSimpleDiag==0) return;
	
	//Set GUI
	GUI.skin = Config.guiskin;
    GUI.depth=1;
    
    //Compute size
		switch (showSimpleDiag) {
//NOT AVAILABLE
		case 1:
		float width=460*Config.WidthRatio;
		// The box is 460 by 295 scaled and anchored to the top-right corner.
		float height=295*Config.HeightRatio;
		float posX=Screen.width-width;
		float posY=0;
    	GUI.Box(new Rect(posX,posY,width,height),string.Empty);
	
		GUI.skin.GetStyle("MissionLabel").fontSize = Mathf.RoundToInt(28*Config.WidthRatio);
		// The shared style is forced to black for this label and restored afterwards, because
		// changes to a skin style persist into later draws.
		Color oldColor=GUI.skin.GetStyle("MissionLabel").normal.textColor;
		GUI.skin.GetStyle("MissionLabel").normal.textColor=Color.black;
		Vector2 newSize =GUI.skin.GetStyle("MissionLabel").CalcSize(new GUIContent("Mission Locked"));
		// Each label is measured with CalcSize and placed 10*WidthRatio from the right edge; lines
		// below stack using the measured heights.
		GUI.Label(new Rect(Screen.width-newSize.x-10*Config.WidthRatio,8*Config.HeightRatio,newSize.x,newSize.y),"Mission Locked","MissionLabel");
		GUI.skin.GetStyle("MissionLabel").normal.textColor=oldColor;
		GUI.skin.GetStyle("MissionLabel2").fontSize = Mathf.RoundToInt(16*Config.WidthRatio);
		Vector2 newSize2 =GUI.skin.GetStyle("MissionLabel2").CalcSize(new GUIContent("You cannot start this mission"));
		GUI.Label(new Rect(Screen.width-newSize2.x-10*Config.WidthRatio,12*Config.HeightRatio+newSize.y,newSize2.x,newSize2.y),"You cannot start this mission","MissionLabel2");
		newSize2 =GUI.skin.GetStyle("MissionLabel2").CalcSize(new GUIContent("for the moment"));
		GUI.Label(new Rect(Screen.width-newSize2.x-10*Config.WidthRatio,12*Config.HeightRatio+newSize.y+newSize2.y,newSize2.x,newSize2.y),"for the moment","MissionLabel2");

		break;

//AVAILABLE
		case 2: 
		width=460*Config.WidthRatio;
		height=295*Config.HeightRatio;
		posX=Screen.width-width;
		posY=0;
    	GUI.Box(new Rect(posX,posY,width,height),string.Empty);
	
		GUI.skin.GetStyle("MissionLabel").fontSize = Mathf.RoundToInt(28*Config.WidthRatio);
		newSize =GUI.skin.GetStyle("MissionLabel").CalcSize(new GUIContent(Config.AllMissions[currentMission].line1));
		// The mission title goes through Utils.drawOutline with red and white colours instead of a
		// plain label.
		Utils.drawOutline("MissionLabel",Config.AllMissions[currentMission].line1,new Rect(Screen.width-newSize.x-10*Config.WidthRatio,8*Config.HeightRatio,newSize.x,newSize.y),Color.red,Color.white,2,false);
		GUI.skin.GetStyle("MissionLabel2").fontSize = Mathf.RoundToInt(16*Config.WidthRatio);
		newSize2 =GUI.skin.GetStyle("MissionLabel2").CalcSize(new GUIContent(Config.AllMissions[currentMission].line2));
		GUI.Label(new Rect(Screen.width-newSize2.x-10*Config.WidthRatio,12*Config.HeightRatio+newSize.y,newSize2.x,newSize2.y),Config.AllMissions[currentMission].line2,"MissionLabel2");
		
		GUI.skin.GetStyle("LongBT").fontSize=Mathf.RoundToInt(22*Config.WidthRatio);
		GUI.skin.GetStyle("LongBT").padding.top=Mathf.RoundToInt(-2*Config.HeightRatio);
		float wBT=125*Config.WidthRatio;
		float hBT=62.5f*Config.HeightRatio;
		Rect posBT=new Rect(Screen.width-wBT-10*Config.WidthRatio,24*Config.HeightRatio+newSize.y+newSize2.y,wBT,hBT);
	if(GUI.Button(posBT,"Go !","LongBT")) {
	myMenu.launchMission(currentMission);
	}
	GUI.skin.GetStyle("TogglePad").normal.background=Utils.GetTexturePad();
	hBT *= 0.9f;
	// The toggle is a square 0.9 of the Go button's height, 8*WidthRatio to its left and centred
	// on it vertically.
	Rect posBTO=new Rect(posBT.x-8f*Config.WidthRatio-hBT,posBT.y+(posBT.height/2-hBT/2),hBT,hBT);
	if(GUI.Button(posBTO,"","TogglePad")) {
		// Cycle order is 1 → 0 → 2 → 1, so the buttons mode 1 becomes tilt 0; any other value is
		// left unchanged.
		if (Config.PadMode == 1) Config.PadMode = 0;
		else if (Config.PadMode == 0) Config.PadMode = 2;
		else if (Config.PadMode == 2) Config.PadMode = 1;

		audioClic.Play();
		isControlOpt = 1.2f;
		// Saved at once under "pad" so the choice survives restarts.
		PlayerPrefs.SetInt("pad",Config.PadMode);
		PlayerPrefs.Save();
	}

	if (isControlOpt > 0f) {
		GUI.skin.GetStyle("MissionLabel2").fontSize = Mathf.RoundToInt(15*Config.WidthRatio);
		// The label follows the new mode: 0 keeps this tilt text, 1 shows buttons and 2 shows the
		// steering wheel.
		string txtPad = "Tilt control";
		if (Config.PadMode == 1) txtPad = "Buttons control\n(Default)";
		else if (Config.PadMode == 2) txtPad = "Steering wheel\ncontrol";
		newSize2 =GUI.skin.GetStyle("MissionLabel2").CalcSize(new GUIContent(txtPad));
		// Placed 4*WidthRatio to the left of the toggle and as tall as it.
		GUI.Label(new Rect(posBTO.x-newSize2.x-4*Config.WidthRatio,posBTO.y-2*Config.HeightRatio,newSize2.x,posBTO.height),txtPad,"MissionLabel2");
	}
	
		break;
		}
	}
}
