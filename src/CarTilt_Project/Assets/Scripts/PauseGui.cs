/*
 * Implements the pause menu. askForPause switches between playing and paused: it freezes time and
 * audio, hides AllControls, and enables this component so OnGUI draws the menu. OnGUI draws a
 * left-edge panel with menu, restart and pad-mode buttons, plus a quality toggle. Pad mode and
 * quality choices are stored in Config and saved to PlayerPrefs.
 */
using UnityEngine;

public class PauseGui : MonoBehaviour {

	private float tailleX;
	private float tailleY;
	public Texture boxBg;

	private GameObject allControl;

	private Write myWrite;
	private float buttonWidth;
	private ManageGUI myGui;
    private AudioSource audioClic;

    private DetailShow myDetails;
	// Use this for initialization

	void  Awake (){

		allControl = GameObject.Find("AllControls");
        myDetails = (DetailShow)GameObject.Find("Fps").GetComponent(typeof(DetailShow));

		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        audioClic = GameObject.Find("ClicButton").audio;
	}
	
	void  Start (){
        
        tailleY= 280*Config.HeightRatio;
        tailleX = 114 * Config.WidthRatio;
        buttonWidth =70 * Config.WidthRatio;


        // Disabled until askForPause enables it, so the menu is not drawn at start.
        enabled = false;


    }
	
	void  OnGUI() {
		
		GUI.skin = Config.guiskin;
		
		// Lower depth draws on top, so this panel covers ToolBoard's depth-2 label.
		GUI.depth = 0;
		
		GUI.DrawTexture(new Rect(0,(Screen.height / 2f)-(tailleY/2),tailleX,tailleY), boxBg);

		if ( GUI.Button(new Rect(20 * Config.WidthRatio, Screen.height / 2 - buttonWidth * 1.5f - 15 * Config.HeightRatio, buttonWidth, buttonWidth), string.Empty, "MenuBT")) 
		{
			// Time.timeScale is global and pause set it to 0, so it is reset before loading a
			// level.
			Time.timeScale = 1;
			Application.LoadLevel("menu");
		}
		
		if ( GUI.Button(new Rect(20 * Config.WidthRatio, Screen.height / 2 - buttonWidth/2, buttonWidth, buttonWidth), string.Empty, "RestartBT")) 
		{
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
		}
			
		GUI.skin.GetStyle("TogglePad").normal.background = Utils.GetTexturePad();
		
		Rect rectToggle = new Rect(20 * Config.WidthRatio, Screen.height / 2 + 15 * Config.HeightRatio + buttonWidth / 2f, buttonWidth, buttonWidth);
		
		if (GUI.Button(rectToggle, string.Empty,"TogglePad"))
		{
			// Each click steps the mode 1→0→2→1. Mode 0 hides both steer and right pads, mode 2
			// shows only the steer pad, and mode 1 shows only the right pad. Any other value
			// changes nothing but is still saved.
			if (Config.PadMode == 1)
			{
				Config.PadMode = 0;
				myGui.guiSteerPad.gameObject.SetActive(false);
				myGui.guiRightPad.gameObject.SetActive(false);
			}
			else if (Config.PadMode == 0)
			{
				Config.PadMode = 2;
				myGui.guiSteerPad.gameObject.SetActive(true);
				myGui.guiRightPad.gameObject.SetActive(false);
			}
			else if (Config.PadMode == 2)
			{
				Config.PadMode = 1;
				myGui.guiSteerPad.gameObject.SetActive(false);
				myGui.guiRightPad.gameObject.SetActive(true);
			}

            audioClic.Play();

			PlayerPrefs.SetInt("pad", Config.PadMode);
			PlayerPrefs.Save();		
		}

        int fSize = Mathf.RoundToInt(12 * Config.WidthRatio);
        GUI.skin.GetStyle("LongBT").fontSize = fSize;

        float tailleLongBT = 162.5f * Config.WidthRatio;
        float tailleYLongBT = 50*Config.HeightRatio;

        string textFPS; 
        // The label names the setting a click switches to, not the current one.
        if (Config.forceLOWFPS) textFPS = "Improve Graphics"; else textFPS = "Increase FPS";
        if (GUI.Button(new Rect(5 * Config.WidthRatio, Screen.height - tailleYLongBT - 20 * Config.HeightRatio, tailleLongBT, tailleYLongBT), textFPS, "LongBT"))
        {
            if (Config.forceLOWFPS)
            {
                //high
                Config.forceLOWFPS = false;
                PlayerPrefs.SetInt("forcelowfps", 0);
                myDetails.setHighQuality();

            }
            else
            {
                //low
                Config.forceLOWFPS = true;
                PlayerPrefs.SetInt("forcelowfps", 1);
                myDetails.setLowQuality();
            }
                


            PlayerPrefs.Save();
        }

    }
	
	public void askForPause()
	{
		// Once the mission has ended, this only mutes audio and never opens the menu.
		if (Config.Step == Config.stepFin || Config.Step == Config.stepFinFailed) { AudioListener.pause = true; return; }

		if (Config.Step != Config.stepPause)
		{

			// The running step is saved so that resuming can restore it.
			Config.LastStep = Config.Step;
			Config.Step = Config.stepPause;
			allControl.SetActive(false);
			Config.showGUI = false;
			myWrite.ecrirePause();


			Time.timeScale = 0;
			AudioListener.pause = true;


            enabled = true;
		}
		else{	
			allControl.SetActive(true);
			Config.showGUI = true;
			Time.timeScale = 1;
			// Audio stays paused on resume if everything is muted.
			if (!Config.muteAll) 
					AudioListener.pause = false;

            Config.Step = Config.LastStep;
			// A pause taken during the intro camera resumes at the rotation step instead.
			if (Config.Step == Config.stepIntroCam)
				Config.Step = Config.stepRotation;

			myWrite.clearPause();

			enabled = false;
		}
	}

    
}
