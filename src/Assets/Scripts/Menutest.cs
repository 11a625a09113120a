/*
 * Draws a grid of mission buttons, up to 8 per row and 5 rows, inside a 700 by 480 area scaled by
 * the screen ratios. Each button shows its 1-based number and the stars stored under
 * "mission_<Id>". Clicking a button stores the mission and its number in Config and loads its
 * scene.
 */
using UnityEngine;

public class Menutest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI() {
	int nbH=5;
	int nbW=8;
	float w=700f;
	float h=480f;
	Rect allButton=new Rect(Screen.width/2f-w*Config.WidthRatio/2f+20*Config.WidthRatio,Screen.height/2f-h*Config.HeightRealRatio/2f,w*Config.WidthRatio,h*Config.HeightRealRatio);
	float boxW=80*Config.WidthRatio;
	float boxH=80*Config.WidthRatio;
	// Leftover width is split over nbW+1 gaps. At ratio 1, 700 minus 8 boxes of 80 leaves 60,
	// giving gaps of about 6.7.
	float padX=(allButton.width-(nbW*boxW))/(nbW+1);
	float padY=(allButton.height-(nbH*boxH))/(nbH+1);
	int currentMission=0;
	for (int v = 0;v<nbH;v++) {
    for (int u = 0;u<nbW;u++) {
	currentMission=u+nbW*v;
    // break leaves only the column loop, but each later row starts past the end and breaks at
    // once; missions beyond 40 get no button.
    if(currentMission>=Config.AllMissions.Count) break;
	Rect posButton=new Rect(allButton.x+padX+u*(padX+boxW),allButton.y+padY+v*(padY+boxH),boxW,boxH);
	int fontSize=Mathf.RoundToInt(20*Config.WidthRatio);
	GUI.skin.GetStyle("Button").fontSize=fontSize;
	int iStars=PlayerPrefs.GetInt("mission_"+Config.AllMissions[currentMission].Id.ToString(),0);
	if(GUI.Button(posButton,(currentMission+1).ToString()+"("+iStars+")","Button")) {
	Config.currentMISSION=Config.AllMissions[currentMission];
    Config.nbMISSION=currentMission+1;
    Application.LoadLevel(Config.AllMissions[currentMission].Scene);
    }
    }
    }
	}
}
