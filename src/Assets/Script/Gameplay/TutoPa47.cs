/*
 * Drives a tutorial that rotates hint messages every eight seconds and ends once the aircraft has
 * almost stopped within 80 units of the Beacon, measured on the ground plane. Stars collected on
 * the way call getStar, each adding a point, and missionOK turns the total into stars and shows
 * the result box.
 */
using UnityEngine;

public class TutoPa47 : MonoBehaviour
{
    public string[] MsgHint;

    private int currentMsg;
    private float timeMsg;
	
	
	private Write myWrite;

    public AircraftPhysics myCraft;
	public Transform myAircraft;
	public Transform Beacon;

    private WinLostGui myWinLostGui;
	// Use this for initialization
    void Awake()
    {
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
        myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));

        
        Config.winScore = "0";
        Config.currentScore = 0;
    }

    void Start()
    {
       
        ShowMsgTurn();
    }

    void ShowMsgTurn()
    {
        // MsgHint needs at least one entry; the index wraps back to 0 after the last.
        myWrite.ecrireTopLeft(MsgHint[currentMsg],0, true);
        currentMsg++;
        if (currentMsg >= MsgHint.Length)
        {
            currentMsg = 0;
        }
    }

    void Update()
    {
        if (Config.Step == Config.stepInGame)
        {
            timeMsg += Time.deltaTime;
            if (timeMsg > 8)
            {
                timeMsg = 0;
                ShowMsgTurn();
            }
			
			
			float distBeacon = Vector2.Distance(new Vector2(Beacon.position.x,Beacon.position.z), new Vector2(myAircraft.position.x,myAircraft.position.z));
            // missionOK sets Config.Step to stepFin, and this block runs only in stepInGame, so
            // the check triggers once.
            if (myCraft.vitesseSpeed01 < 0.1f && distBeacon <80)
            {
                missionOK();
            }
        }
    }

	
	/// <summary>
	/// Called by TutoPa47Star children; each call plays the sound and adds one point.
	/// </summary>
	public void getStar()
    {
		this.audio.Play();
		Config.currentScore++;
	}
	// Mission OK
	public void missionOK()
    {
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
	    
	    // Show final result
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}
}
