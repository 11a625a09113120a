/*
 * Sets up and drives the player's session. Awake chooses the starting step: the intro camera when
 * it is requested and present, otherwise stepRotation. Start wires touch input on iPhone or
 * keyboard input elsewhere, prepares PlayerMove, shows only the pad that PadMode needs and hides
 * all controls. Update waits until the intro is over, then after more than one second shows the
 * controls and enters stepInGameButNotReady. Each frame it passes input to PlayerMove, and Escape
 * skips the intro, returns to the menu after an end step, or asks for a pause.
 */
using UnityEngine;


public class MyAircraft : MonoBehaviour {
	
	InputClavier inClavier;
	InputTactil inTactil;
	PlayerMove playerMove;

	PauseGui pauseMenu;
	
	GameObject allControl;
	float wait2sec;
	bool mustWait;
		
	void Awake() {
		
		// Cas cinematique
		if (Config.showIntro && GameObject.Find("IntroCam")) {
			Config.Step=Config.stepIntroCam;
		} else {
			Config.Step=Config.stepRotation;
		}
		
		
		// Clearing showIntro means the intro plays only once until something sets it again.
		Config.showIntro=false;
		Config.winNbStar=0;
		
		Config.comeFromOpengl=true;
		
		if (!Config.muteAll) {
			AudioListener.pause = false;
		}
	}
	
	void Start () {
		if (Application.platform==RuntimePlatform.IPhonePlayer) {
			inTactil=(InputTactil)gameObject.GetComponent(typeof(InputTactil));
			inTactil.StartMe();
		} else {
			inClavier=(InputClavier)gameObject.GetComponent(typeof(InputClavier));
			inClavier.StartMe();
		}
		
		playerMove=(PlayerMove)gameObject.GetComponent(typeof(PlayerMove));
		playerMove.StartMe();
		
		pauseMenu=(PauseGui)GameObject.Find("PauseBox").GetComponent(typeof(PauseGui));

		// PadMode 2 keeps SteerPad, PadMode 1 keeps RightPad, and any other value hides both.
		if (Config.PadMode==2) {
			GameObject.Find("RightPad").SetActive(false);
		} else if (Config.PadMode==1) {
			GameObject.Find("SteerPad").SetActive(false);
		} else {
			GameObject.Find("RightPad").SetActive(false);						
			GameObject.Find("SteerPad").SetActive(false);			
		}
		
		// Au debut on n'affiche pas l'interface & on avance doucement
		allControl=GameObject.Find("AllControls");
		allControl.SetActive(false);
		Config.showGUI=false;
		
		wait2sec=0;
		mustWait=true;
		
		IAS_Manager.Instance.ResetMainBanners();
	}

	
	void Update () {
        // The one-second wait counts only after the intro camera step; controls appear on the
        // first frame wait2sec passes 1.
        if (mustWait && Config.Step!=Config.stepIntroCam) {
			wait2sec+=Time.deltaTime;
            if (wait2sec>1f) {

				allControl.SetActive(true);
				Config.showGUI=true;
				Config.Step=Config.stepInGameButNotReady;
				Config.LastStep=Config.Step;
				mustWait=false;
			}
		}	
		
		if (Application.platform==RuntimePlatform.IPhonePlayer) {
			inTactil.UpdateMe(playerMove);			
			// Both platform branches handle Escape in the same way; they differ only in where the
			// input comes from.
			if (Input.GetKeyDown(KeyCode.Escape)) {
                if (Config.Step==Config.stepIntroCam) {
					Config.Step=Config.stepRotation;	
					((Write)GameObject.Find("Main Camera").GetComponent(typeof(Write))).Clear();
                } else if (Config.Step == Config.stepFin || Config.Step == Config.stepFinFailed) {
                        GameObject.Find("ClicButton").audio.Play();
						Application.LoadLevel("menu");					
                } else {
					pauseMenu.askForPause();					
				}
			}			
		} else {
			inClavier.UpdateMe(playerMove);	
			if (Input.GetKeyDown(KeyCode.Escape)) {
                if (Config.Step==Config.stepIntroCam) {
					Config.Step=Config.stepRotation;
					((Write)GameObject.Find("Main Camera").GetComponent(typeof(Write))).Clear();
                } else if (Config.Step == Config.stepFin || Config.Step == Config.stepFinFailed) {
                        GameObject.Find("ClicButton").audio.Play();
						Application.LoadLevel("menu");
                } else {
					pauseMenu.askForPause();		
				}
			}			
		}
	}
	
	void OnApplicationPause(bool isPause) {
		// Leaving the app during play opens the pause menu; the null check covers a pause before
		// Start has found the menu. When the step is already stepPause, the audio listener is
		// paused so sound stays silent.
		if (isPause && Config.Step!=Config.stepPause && pauseMenu) {
			pauseMenu.askForPause();
		} else if (Config.Step==Config.stepPause) {
			AudioListener.pause = true;
		}
	}
}
