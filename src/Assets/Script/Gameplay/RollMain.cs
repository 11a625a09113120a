/*
 * Runs a roll tutorial as a step machine in Update. It shows an intro, waits until the aircraft is
 * flying, then asks for one full roll in either direction and a second roll in the opposite
 * direction. Each success adds a point to Config.currentScore. Two per-frame detectors, isRollL
 * and isRollR, follow the bank angle through fixed stages and keep their progress in stepRollL and
 * stepRollR, which Update resets after each success. missionOK turns the score into stars, and
 * three seconds later missionFIN ends the mission and opens the result box.
 */
using UnityEngine;

public class RollMain : MonoBehaviour
{
    
	private Write myWrite;
	public AircraftPhysics myAircraft;
	
	private Clignote myWarn;
    public GameObject Beacon;
	
	public Texture2D RoolT;
    private Rect rectTexture;
	
	private string Msg1 = "A new Aerobatic maneuver : a Roll";
	private string Msg2 = "Take off and get some altitude";
	private string Msg3 = "Do a complete Roll";
	private string Msg4 = "!! Good !!";
	private string Msg5 = "Do it again, from the other side";
	private string Msg10 = "Great, you know how to make\na complete Roll !";
	
	/// <summary>
	/// Tutorial stage: 0 intro, 1 takeoff, 2 first roll, 3 pause, 4 opposite roll, 5 pause, 6
	/// finished, which has no branch in Update.
	/// </summary>
	private int Step;
	
	/// <summary>
	/// Seconds spent in the current step; it is zeroed every time Step advances.
	/// </summary>
	private float time;
	
	private float txtWidth;
	private float txtHeight;
    private WinLostGui myWinLostGui;

    public int stepRollL;
    public int stepRollR;
    /// <summary>
    /// Remembers the direction of the first roll so that step 4 can require the other one.
    /// </summary>
    private bool firstRollR;
	
	void Awake() 
    {	

        myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myWrite = (Write)GameObject.Find ("Main Camera").GetComponent(typeof(Write));
        Config.winScore = "0";
        Config.currentScore = 0;
		
		time = 0;
		Step = 0;
		
        stepRollR=0;
        stepRollL =0;
	}
	
	// Use this for initialization
	void Start () 
    {
        txtWidth = 150f*Config.WidthRatio;
        // Height keeps the picture's aspect: with a WidthRatio of 1 the box is 150 by about 117
        // pixels.
        txtHeight = txtWidth*0.782f;

        // Anchored to the right screen edge just below Write's top-left label; OnGUI recomputes y
        // every frame to follow the label's current height.
        rectTexture = new Rect(Screen.width - txtWidth, myWrite.labelRectLeft.y + myWrite.labelRectLeft.height+(4*Config.WidthRatio), txtWidth, txtHeight);
		myWrite.ecrireTopLeft(Msg1, 0);
        Beacon.SetActive(false);
	}
	
	
	/*********************************
	 * 
	 * Acrobatics mission :
	 * - FIRST STEP : ROLL => Do a complete right/left roll => It has to be a nice turn on itself!
	 *  
	 *********************************/

     void Update()
     {
         // Timers and detectors freeze outside the two in-game states, so nothing advances while
         // the game is paused or finished.
         if (Config.Step != Config.stepInGame && Config.Step != Config.stepInGameButNotReady)
         {
             return;
         }

	 	if(Step==0)
        {
            time += Time.deltaTime;
			
            if (time > 4)
            {
	        	time = 0;
	        	Step = 1;
	        	
	        	// display info for step2
		        myWrite.ecrireTopLeft(Msg2, 0);
            }
        }
        else if(Step==1)
        {
	        time += Time.deltaTime;
		        // Both conditions are needed: at least five seconds on the message and the
		        // aircraft reporting the Fly status.
		        if (time > 5 && myAircraft.Status==AircraftPhysics.StatusEnum.Fly)
                {
		        	time = 0;
		        	Step = 2;
		        	
		        	// display info for step2
			      myWrite.ecrireTopLeft(Msg3, 0);
			}
        }
        else if(Step==2)
        {
            // isRollR is called every frame, but isRollL runs only when isRollR returns false, so
            // the left detector does not advance on a frame where a right roll completes.
            firstRollR = isRollR();
            if (firstRollR || isRollL()) 
            {
                // The detectors keep their stage after returning true, so both are reset here to
                // make step 4 start from zero.
                stepRollL = 0;
                stepRollR  = 0;
                myWrite.ecrireTopLeft(Msg4, 2);
                
				Config.currentScore++;
                this.audio.Play();
                
                time = 0;
                Step = 3;
            }	
		}
        else if(Step==3)
        {
        	time += Time.deltaTime;
            if (time > 3)
            {
            	time = 0;
            	Step = 4;
            	
            	//display info for step 3
	    		myWrite.ecrireTopLeft(Msg5, 0);
			}
		}
        else if (Step == 4)
        {
            // The detector opposite to step 2 is chosen: after a first right roll only isRollL can
            // finish this step, and vice versa.
            if (firstRollR ? isRollL() : isRollR())
            {
                stepRollL = 0;
                stepRollR = 0;
                myWrite.ecrireTopLeft(Msg4, 2);
                
				Config.currentScore++;
                this.audio.Play();
                
                time = 0;
                Step = 5;
            }
        }
        else if (Step == 5)
        {
        	time += Time.deltaTime;
			
            if (time > 2)
            {
            	time = 0;
	        	Step = 6;
	        	
	        	// Mission OK
	        	missionOK();
            }
			
		}

	}
     /// <summary>
     /// Advances at most one stage per call as the normalized bank z rises above 80, then above
     /// 160, wraps below -160, climbs above -100 and finally above -25, which is one full turn
     /// through inverted flight. It returns true from stage 4 on each call until the caller resets
     /// stepRollL. Example: z readings of 90, 170, -170, -90 and -20 on five frames return true on
     /// the fifth.
     /// </summary>
     private bool isRollL()
     {

         float z = Utils.Angle180(myAircraft.transform.eulerAngles.z);
         
         if (stepRollL == 0 && z > 80)
         {
             stepRollL = 1;
         }
         else if (stepRollL == 1 && z > 160)
         {
             stepRollL = 2;
         }
         else if (stepRollL == 2 && z < -160)
         {
             stepRollL = 3;
         }
         else if (stepRollL == 3 && z > -100)
         {
             stepRollL = 4;
         }
         else if (stepRollL == 4 && z > -25)
         {
             return true;
         }
         
         return false;

     }
     /// <summary>
     /// Mirror of isRollL for the other direction: z must fall below -80, then below -160, wrap
     /// above 160, drop under 100 and finally under 25.
     /// </summary>
     private bool isRollR()
     {

         float z = Utils.Angle180(myAircraft.transform.eulerAngles.z);
         
         if (stepRollR == 0 && z < -80)
         {
             stepRollR = 1;
         }
         else if (stepRollR == 1 && z < -160)
         {
             stepRollR = 2;
         }
         else if (stepRollR == 2 && z > 160)
         {
             stepRollR = 3;
         }
         else if (stepRollR == 3 && z < 100)
         {
             stepRollR = 4;
         }
         else if (stepRollR == 4 && z < 25)
         {
             return true;
         }

         return false;

     }
	
	public void missionOK()
    {
	    myWrite.ecrireTopLeft(Msg10, 2);

		// DEFINE SCORE !!
	    if(Config.currentScore>=Config.currentMISSION.star3)
        {
	        Config.winNbStar = 3;
	    }
        else if(Config.currentScore>=Config.currentMISSION.star2)
        {
	        Config.winNbStar = 2;
	    }
        else
        {
	        Config.winNbStar = 1;
	    }
	    Config.winScore = Config.currentScore.ToString();
	    
	    // ALL FINNISHED....Wait 3sec and show final result
	    Invoke("missionFIN", 3);
	}
	
	void missionFIN()
    {
    	Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}

    void OnGUI()
    {
        // Drawing happens only in stepInGame, while Update also runs in stepInGameButNotReady.
        if (Config.Step != Config.stepInGame)
        {
            return;
        }

        if (Step == 2)
        {
            rectTexture.y = myWrite.labelRectLeft.y + myWrite.labelRectLeft.height + (4 * Config.WidthRatio);
            GUI.DrawTexture(rectTexture, RoolT);
        }
        else if (Step == 4)
        {
            rectTexture.y = myWrite.labelRectLeft.y + myWrite.labelRectLeft.height + (4 * Config.WidthRatio);
            GUI.DrawTexture(rectTexture, RoolT);
        }
    }
}
