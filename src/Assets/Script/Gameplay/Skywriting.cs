/*
 * Runs a figure-eight skywriting mission seen from a fixed camera. The main camera is swapped for
 * staticCam, whose field of view narrows with distance and which aims at the aircraft in
 * LateUpdate. A smoke emitter is placed behind the aircraft every frame. Two stage machines,
 * isLoopBottom and isLoopTop, detect a nose-down loop and a nose-up loop from the pitch angle;
 * each records where it began and clears noteArrondi if Pitch slackens mid-loop. Once both loops
 * are done, the spacing of their start points and noteArrondi set a score from 1 to 3, and
 * missionOK, invoked three seconds later, turns it into stars and shows the result box.
 */
using UnityEngine;

public class Skywriting : MonoBehaviour
{
    public Transform mainCam;

    public Transform myAricraft;
	public Transform staticCam;

    /// <summary>
    /// Slope and intercept of the linear field-of-view ramp, computed in Start.
    /// </summary>
    float a;
    float b;
    float minDist;
    float maxDist;
	
	public string[] MsgHint;
    private int currentMsg;
    private float timeMsg;
	
	/// <summary>
	/// Set true in Awake and only ever set false by the loop detectors, so one slack moment in
	/// either loop counts against the final grade.
	/// </summary>
	private bool noteArrondi = true;
	
	private WinLostGui myWinLostGui;
	private Write myWrite;
	
	public Transform SmokeEffect;
	
	/// <summary>
	/// Ground-plane distance in world units within which the two loop start points count as a
	/// well-centred eight.
	/// </summary>
	private float dist2LoopPerfect = 30;
	
	private string Msg10 = "Great, this is a nice 8 !";
	
	private float txtWidth;
	private float txtHeight;
	
    void Awake()
    {
        mainCam = GameObject.Find("Main Camera").transform;
        // Copies the main camera's rendering path so the replacement view renders the same way.
        staticCam.camera.renderingPath = mainCam.camera.renderingPath;
        noteArrondi = true;

        isLoopTopOK = false;
        isLoopBotOK =false;
        finnished = false;
	}

    // Use this for initialization
    void Start()
    {
		myWrite = (Write)GameObject.Find ("Main Camera").GetComponent(typeof(Write));
        myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));

        mainCam.camera.enabled = false;
        staticCam.camera.enabled = true;

        minDist = 70;
        maxDist = 400;
        // The field of view falls linearly from 60 at minDist to 13 at maxDist: a = 47 / -330 ≈
        // -0.142 and b ≈ 69.97, so at 235 units the view is about 36.5 degrees.
        a = ((60 - 13.0f) / (minDist - maxDist));
        b = 60 - minDist * a;
		
		ShowMsgTurn();
        
         txtWidth = 150f*Config.WidthRatio;
        txtHeight = txtWidth*0.782f;

        rectTexture = new Rect(Screen.width - txtWidth, myWrite.labelRectLeft.y + myWrite.labelRectLeft.height+(4*Config.WidthRatio), txtWidth, txtHeight);

        stepLoopB = 0;
        stepLoopT = 0;
        Config.winScore = "0";
        Config.currentScore = 0;
    }
    void ShowMsgTurn()
    {
		// Once the mission is scored the hints stop rotating, so the final message stays on
		// screen.
		if (finnished) { return; }
		
        myWrite.ecrireTopLeft(MsgHint[currentMsg], 0);
        currentMsg++;
        // The index wraps back to the first hint; MsgHint needs at least one entry or the array
        // access above throws.
        if (currentMsg >= MsgHint.Length)
        {
            currentMsg = 0;
        }
    }
	
	
    private float velocity = 0.0f;
    // Update is called once per frame

    private bool isLoopTopOK ,isLoopBotOK ;

    private Vector3 startLoopTop,startLoopBot;
    private bool finnished;

    public int stepLoopB;
    public int stepLoopT;
	
	void Update ()
    {
        if (finnished)
        {
            // This sits before the stepFin check, so the zoom out to 90 degrees keeps running
            // after the result box is shown.
            staticCam.camera.fieldOfView = Mathf.SmoothDamp(staticCam.camera.fieldOfView, 90, ref velocity, 1f, 80);
        }
		
		// Si pause, on sort
		if(Config.Step==Config.stepFin)
        {
			return;
		}
		
		// Si on a fini, on coupe le smoke
		if(Config.Step==Config.stepFinFailed)
        {
			SmokeEffect.particleEmitter.emit = false;
			return;
		}
		
		if(Config.Step==Config.stepInGame)
        {
            timeMsg += Time.deltaTime;
            if (timeMsg > 5)
            {
                timeMsg = 0;
                ShowMsgTurn();
            }
        }
		
		// Smoke is placed one unit behind the aircraft along its forward axis and turned with it.
		SmokeEffect.position = myAricraft.position - myAricraft.forward;
		SmokeEffect.rotation = myAricraft.rotation;

        // Each loop adds one point the first time it is detected; its flag then stops that
        // detector from being called again.
        if (!isLoopTopOK && isLoopBottom() )
        {
            isLoopTopOK = true;
            Config.currentScore++;

        }
        
        
        
        if (!isLoopBotOK && isLoopTop())
        {
            isLoopBotOK = true;
            Config.currentScore++;

        }
        if (isLoopTopOK && isLoopBotOK && !finnished)
        {
            // Only x and z are compared, so the two start points are judged on the ground plane
            // regardless of altitude.
            float dist = Vector2.Distance(new Vector2(startLoopTop.x,startLoopTop.z), new Vector2(startLoopBot.x,startLoopBot.z));
            if (Config.DEBUG)
            {
                Debug.Log(dist + " - " + noteArrondi.ToString());
            }
			
			// On regarde la note
			if (noteArrondi && dist <= dist2LoopPerfect)
			{
				Config.currentScore = 3;
				
			}
            else if(!noteArrondi && dist>dist2LoopPerfect)
            {
                Config.currentScore = 1;
            }
            else 
            {
                
                Config.currentScore = 2;
            }
			
            
			myWrite.ecrireTopLeft(Msg10, 2);
            
			// finnished stops this block from running again and starts the zoom out at the top of
			// Update.
			finnished = true;
            
			Invoke("missionOK", 3f);
        }
       
    
    }

    /// <summary>
    /// LateUpdate runs after every Update in a frame, so the camera aims at the aircraft's final
    /// position for that frame.
    /// </summary>
    void LateUpdate()
    {
		if(Config.Step==Config.stepFin)
        {
			return;
		}
    	
        float distance = Vector3.Distance(myAricraft.position, staticCam.position);
        if (distance <= minDist)
        {
            staticCam.camera.fieldOfView = 60;
            
        }
        else if (distance > maxDist)
        {
            staticCam.camera.fieldOfView = 13;
            
        }
        else
        {
            staticCam.camera.fieldOfView = distance * a + b;
        }
		
        staticCam.LookAt(myAricraft.position);
    }
	
	// Mission OK
	public void missionOK()
    {
		SmokeEffect.particleEmitter.emit = false;

        // DEFINE SCORE !!
        if (Config.currentScore == Config.currentMISSION.star3)
        {
	        Config.winNbStar = 3;
	    }
        else if (Config.currentScore == Config.currentMISSION.star2)
        {
	        Config.winNbStar = 2;
	    }
        else
        {
	        Config.winNbStar = 1;
	        
	    }
	    Config.winScore = Config.currentScore.ToString();
	    
	    // Show final result
		Config.Step = Config.stepFin;
		// Config.Step is already stepFin, so from now on LateUpdate returns at once and Update
		// only continues the zoom.
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}
    
    //GUI
    public Texture2D Loop8;
    private Rect rectTexture;
    void OnGUI()
    {
        if (Config.Step != Config.stepInGame && Config.Step != Config.stepInGameButNotReady)
        {
            return;
        }
        // x, width and height were set in Start; only y follows the label each frame.
        rectTexture.y = myWrite.labelRectLeft.y + myWrite.labelRectLeft.height + (4 * Config.WidthRatio);
        GUI.DrawTexture(rectTexture, Loop8);
    }

    public AircraftPhysics myPhysics;
	//Je regarde un tour de haut en bas
    bool isLoopBottom()
    {
        // Ignored while Pitch is positive. The method advances as the pitch angle drops below -50
        // (recording the start position), rises back above -30, goes above 50 and then falls under
        // 40, and it returns true from the last stage on each call. During stages 1 and 2 a Pitch
        // above -0.7 marks the loop as not smooth. Example: angles -60, -20, 60 and 30 on four
        // frames return true on the fourth.
        if (myPhysics.Pitch > 0f) return false;

        //De 0 vers -180
        float angle = Utils.Angle180(myAricraft.eulerAngles.x);


        if (stepLoopB == 0)
        {
            if (angle < -50)
            {
                stepLoopB = 1;
                startLoopTop = myAricraft.position;
            }

        }
        else if (stepLoopB == 1)
        {
            if (myPhysics.Pitch > -0.7f) 
                noteArrondi = false;

            if (angle > -30)
            {
                stepLoopB = 2;

            }
        }
        else if (stepLoopB == 2)
        {
            if (myPhysics.Pitch > -0.7f)
                noteArrondi = false;

            if (angle > 50)
            {
                stepLoopB = 3;
            }
        }
        else if (stepLoopB == 3)
        {
            if (angle < 40)
            {
                return true;
            }
        }
        
        return false;
    }
    bool isLoopTop()
    {
        // Mirror of isLoopBottom for the opposite direction. It is ignored while Pitch is negative
        // and needs the angle above 50, then under 30, under -50 and above -40. A Pitch under 0.7
        // during stages 1 and 2 marks the loop as not smooth.
        if (myPhysics.Pitch < 0f) return false;
        
        //De 0 vers 180
        float angle = Utils.Angle180(myAricraft.eulerAngles.x);
        

        if (stepLoopT == 0)
        {
            if (angle > 50)
            {
                startLoopBot = myAricraft.position;
                stepLoopT = 1;
            }

        }
        else if (stepLoopT == 1)
        {
            if (myPhysics.Pitch < 0.7f) noteArrondi = false;
            
            if (angle < 30)
            {
                stepLoopT = 2;

            }
        }
        else if (stepLoopT == 2)
        {
            if (myPhysics.Pitch < 0.7f) noteArrondi = false;

            if (angle < -50)
            {
                stepLoopT = 3;
            }
        }
        else if (stepLoopT == 3)
        {
            if (angle > -40)
            {
                return true;
            }
        }

        return false;
    }
}
