/*
 * Runs a chain of checkpoint boxes. It starts with firstCheck, and each validCheckPoint call stops
 * the current box's blinking and starts the box that nextCheck links to. When the last box is
 * reached the run ends and the rounded elapsed time is turned into stars. In checkpoint missions,
 * Update writes the running time into Config.winScore, and TouchCone counts cone hits, which can
 * cost the third star. Awake resets the shared Config score fields before Start makes the first
 * box blink.
 */
using UnityEngine;

public class CheckMain : MonoBehaviour {

	public CheckWarn firstCheck;
	CheckWarn currentCheck;
	
	Clignote myWarn;
	float mytime;
		
	Write myWrite;
			
	bool isFinnished;
	
	bool isTouchCone;
	
	bool isCheckpointMainMission;
	WinLostGui myWinLostGui;

	AudioSource myAudioOk;
	
	void Awake() {
		
		isTouchCone=false;
		
		isFinnished=false;
		mytime=0;
		Config.winScore="0";
		Config.currentScore=0;
		
		// currentCheck must be set here because Start calls startClignote on it; an unset
		// firstCheck would throw there.
		currentCheck=firstCheck;

        // The Pad object is optional; when it is absent, myWarn stays null, and the finish branch
        // checks for that before calling setWarning.
        if (GameObject.Find("Pad")) {
            myWarn=(Clignote)GameObject.Find("Pad").GetComponent(typeof(Clignote));
        }
		myWrite=(Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		
		// Si on est dans un mission Checkpoint
		if (Config.currentMISSION.Type==Config.typeCheckpoint) {
			isCheckpointMainMission=true;
		}
		
		myWinLostGui=(WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		
		myAudioOk=GameObject.Find("MAP2").audio;
		
	}
	
	void Start () {
		currentCheck.startClignote();
		
		if (isCheckpointMainMission) {
			if (Config.currentMISSION.opt1==0) {
				myWrite.ecrireTopLeft("Go to the parking pad");
			} else if (Config.currentMISSION.opt1==1 || Config.currentMISSION.opt1==2) {
				myWrite.ecrireTopLeft("Finish the racetrack");			
			}	

		}		
	}
	
	void Update () {
		if (!isCheckpointMainMission) return;
		if (Config.Step!=Config.stepInGame) return;
		if (isFinnished) return;
		// The timer only runs in stepInGame and stops at the finish, so time spent before the
		// first input is not counted; winScore holds values such as "12.3".
		mytime+=Time.deltaTime;
		Config.winScore=mytime.ToString("F1");
	}
		
	public void TouchCone() {
		// In this mission currentScore counts cone hits, and isTouchCone records that at least one
		// happened.
		Config.currentScore++;
		isTouchCone=true;
	}
	
	public void validCheckPoint() {
		if (Config.Step!=Config.stepInGame) return;
		
		currentCheck.stopClignote();	
	
		// The boxes form a linked list; a null nextCheck marks the last one and takes the finish
		// branch.
		if (currentCheck.nextCheck!=null) {
			myAudioOk.Play();
			currentCheck=currentCheck.nextCheck;
			currentCheck.startClignote();			
		} else {
			
            if (myWarn!=null) {
                myWarn.setWarning(true);
            }
			isFinnished=true;	
			myAudioOk.Play();
			myWrite.ecrireTopLeft("Good Work ! Go to the parking Pad",2);

			if (isCheckpointMainMission) {
				// Rounds to one decimal so the value matches the F1 string: 12.34 becomes 123.4,
				// then 123, then 12.3.
				float myetoile=Mathf.Round(mytime*10)/10;
	
				if (Config.currentMISSION.opt1==0) {
					// Lower times are better. With star2=30, a time of 25.0 with no cone touched
					// gives 3 stars, 25.0 after a cone gives 2, and 31.0 gives 1.
					if (!isTouchCone && myetoile<=Config.currentMISSION.star2) {
						Config.winNbStar=3;
					} else if (myetoile<=Config.currentMISSION.star2) {
						Config.winNbStar=2;
					} else {
						Config.winNbStar=1;	
					}

					Config.winScore=myetoile.ToString("F1");
				} else if (Config.currentMISSION.opt1==1 || Config.currentMISSION.opt1==2) {
					if (!isTouchCone && myetoile<=Config.currentMISSION.star2) {
						Config.winNbStar=3;
					} else if (myetoile<=Config.currentMISSION.star2) {
						Config.winNbStar=2;
					} else {
						Config.winNbStar=1;	
					}
					
					// Only modes 1 and 2 end the game here and show the result box. In this branch
					// winScore keeps the unrounded F1 text that Update last wrote.
					Config.Step=Config.stepFin;	
					myWinLostGui.ShowResultBox(true,Config.winNbStar,Config.winScore);

				} else if (Config.currentMISSION.opt1==3) {
					// Mode 3 ignores cone hits: star3 is the limit for 3 stars and star2 the limit
					// for 2.
					if (myetoile<=Config.currentMISSION.star3) {
						Config.winNbStar=3;
					} else if (myetoile<=Config.currentMISSION.star2) {
						Config.winNbStar=2;
					} else {
						Config.winNbStar=1;	
					}
					Config.winScore=myetoile.ToString("F1");
				}
			}
		}
	}
}
