/*
 * Runs a spin tutorial as a step machine in Update. It shows an intro, waits for a climb to 210 m
 * or a 20-second timeout, asks for one unscored spin, then starts a free phase where every
 * completed spin adds a point. isRollL and isRollR share stepRollL and stepRollR and follow the
 * roll angle, or yaw when roll reads exactly zero, through fixed stages, but only while the pitch
 * angle is at least 25. Once pitch drops below 25 they report the end of the phase, provided a
 * point has been scored. missionOK turns the score into stars and three seconds later missionFIN
 * ends the mission.
 */
using UnityEngine;

public class SpinMain : MonoBehaviour
{
    
	private Write myWrite;
	public Transform myCraft;
	
	private Clignote myWarn;
    public GameObject Beacon;
	
	public Texture2D SpinTxt;
	private Rect rectTexture;
	
	private string Msg1 = "Last aerobatic maneuver : the Spin";
	private string Msg2 = "Gain altitude to : 210m";
	private string Msg3 = "Now do a Spin";
	private string Msg4 = "!! Good !!";
	private string Msg5 = "Now do Spins as mush as possible, in a row !";
	private string Msg10 = "Nice, you know how to make a Spin !";
	
	/// <summary>
	/// Stage index: 0 intro, 1 climb, 2 pause, 3 first spin, 4 pause, 5 counted spins, 6 final
	/// pause, 7 finished.
	/// </summary>
	private int Step;
	
	private float time;
	
	private float txtWidth;
	private float txtHeight;
    private WinLostGui myWinLostGui;

    public int stepRollL;
    public int stepRollR;
	
	void Awake() 
    {	
        myWrite = (Write)GameObject.Find ("Main Camera").GetComponent(typeof(Write));
        myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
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
        txtHeight = txtWidth*0.782f;

        rectTexture = new Rect(Screen.width - txtWidth, myWrite.labelRectLeft.y + myWrite.labelRectLeft.height+(4*Config.WidthRatio), txtWidth, txtHeight);
		myWrite.ecrireTopLeft(Msg1, 0);
        Beacon.SetActive(false);
	}
	
	
	/*********************************
	 * 
	 * Acrobatics mission :
	 * - Spin :
     * => a complete turn to the right or left => It has to be a nice turn on itself!
     * => Do it as mush as you can ...
	 *********************************/

    void Update()
    {
        if (Config.Step != Config.stepInGame &&Config.Step!=Config.stepInGameButNotReady)
        {
            return;
        }

        if (Step == 0)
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
        else if (Step == 1)
        {
            time += Time.deltaTime;
            // The height minus one is rounded, so y = 210.6 gives round(209.6) = 210 and passes;
            // after 20 seconds the step ends whatever the altitude.
            if (time > 20 || Mathf.Round(myCraft.position.y-1) >= 210)
            {
                time = 0;
                Step = 2;
                // The climb is confirmed with a sound and the "Good" message; step 2 then shows
                // the spin instruction after three seconds.
                this.audio.Play();
                // display info for step2
                myWrite.ecrireTopLeft(Msg4, 2);

            }
        }
        else if (Step == 2)
        {
			time += Time.deltaTime;
			
            if (time > 3)
            {
                time = 0;
                Step = 3;
                 myWrite.ecrireTopLeft(Msg3, 0);
            }

        }
        else if (Step == 3)
        {
            // count is false, so this first spin returns true instead of scoring; isRollR is
            // skipped on a frame where isRollL already returned true.
            if (isRollL(false) || isRollR(false))
            {
                //Spin OK !
                myWrite.ecrireTopLeft(Msg4, 2);
                this.audio.Play();
                time = 0;
                Step = 4;
            }
        }
        else if (Step == 4)
        {
            time += Time.deltaTime;
            if (time > 3)
            {
                time = 0;
                Step = 5;
                myWrite.ecrireTopLeft(Msg5, 0);
            }
        }
        else if (Step == 5)
        {
            // With count true, a completed spin scores inside the detector and returns false, so
            // this step ends only through the pitch check after at least one spin has scored.
            if (isRollL(true) || isRollR(true))
            {
                myWrite.ecrireTopLeft(Msg4, 2);
                time = 0;
                Step = 6;
            }
        }
        else if (Step == 6)
        {
            time += Time.deltaTime;

            if (time > 2)
            {
                time = 0;
                Step = 7;

				// Mission OK
	            missionOK();
            }

        }

    }

    private bool isRollL(bool count)
    {

        // The pitch angle gates the stages: below 25 the stages hold still and the result is
        // simply whether any point has been scored.
        float windEffect = Utils.Angle180(myCraft.eulerAngles.x);
        float z = Utils.Angle180(myCraft.eulerAngles.z);
		float y = Utils.Angle180(myCraft.eulerAngles.y);
		if(z==0)
		{
			z = y;
		}
        
        if (windEffect < 25)
        {
            if (Config.currentScore == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
            
        
        else if (stepRollL == 0 && z > 80)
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
        else if (stepRollL == 4 && z > -50)
        {
            // Both counters are reset so the next spin in either direction starts fresh; the call
            // then returns true when count is false, or adds a point and plays the sound when it
            // is true.
            stepRollL = 0;
            stepRollR = 0;
            if (!count)
            {
                return true;
            }
            Config.currentScore++;
            this.audio.Play();
        }

        return false;

    }
    /// <summary>
    /// Mirror of isRollL with z passing below -80, below -160, above 160, below 100 and below 50;
    /// it shares the same pitch gate and resets both counters on completion.
    /// </summary>
    private bool isRollR(bool count)
    {
        float windEffect = Utils.Angle180(myCraft.eulerAngles.x);
        float z = Utils.Angle180(myCraft.eulerAngles.z);
		float y = Utils.Angle180(myCraft.eulerAngles.y);
		if(z==0)
		{
			z = y;
		}
        if (windEffect < 25)
        {
            if (Config.currentScore == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else if (stepRollR == 0 && z < -80)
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
        else if (stepRollR == 4 && z < 50)
        {
            
            stepRollL = 0;
            stepRollR = 0;
            if (!count)
            {
                return true;
            }
            Config.currentScore++;
            this.audio.Play();
        }

        return false;

    }

    public void missionOK()
    {
        myWrite.ecrireTopLeft(Msg10, 2);

        // DEFINE SCORE !!
        if (Config.currentScore >= Config.currentMISSION.star3)
        {
            Config.winNbStar = 3;
        }
        else if (Config.currentScore >= Config.currentMISSION.star2)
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
        if (Config.Step != Config.stepInGame)
        {
            return;
        }
        // The picture is drawn only while a spin is awaited, and only in stepInGame.
        if (Step == 3 || Step == 5)
        {
            rectTexture.y = myWrite.labelRectLeft.y + myWrite.labelRectLeft.height+(4*Config.WidthRatio);
            GUI.DrawTexture(rectTexture, SpinTxt);
        }
        
    }
    
}
