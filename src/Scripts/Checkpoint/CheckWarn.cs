/*
 * A checkpoint box that blinks while it is the active one and reports the player's aircraft (layer
 * 8) entering it. Awake picks the parent controller that matches the mission type, and
 * OnTriggerEnter forwards to that controller's validCheckPoint, which moves the blinking along the
 * nextCheck chain through stopClignote and startClignote. Update animates either the alpha or the
 * red and blue channels of the material colour with a sine wave. AI cars (layer 12) are recorded
 * per lap in AIPassCheckByTour, and they get passGoal when this box ends the chain.
 */
using UnityEngine;

public class CheckWarn : MonoBehaviour {

	public CheckWarn nextCheck;
	public CheckWarn previousCheck;
	
	Material thisRenderer;
	
	public Color color1;
	Color color2;

	public bool AlphaSin=true;
	public int AlphaInit=50;	// no change possible
	public int AlphaAmp=30;		// amplitude alpha
	public int AlphaHz=2;		// freq 2 hz
	
	public bool ColorSin=false;
	public int ColorInit=128;	// no change possible
	public int ColorAmp=128;	// no change possible
	public float ColorHz=4;		// freq 4 hz
	
	public bool StayActive=false;
	
	// Tiling option (0,1,2)
	public int TilingX=1;
	public int TilingY=1;
	
	public bool isActive=false;
	
	CheckMain myCheckmain;
	TakeoffMain myTakeOff;
    PubMain myPub;
    RaceCheckpoint myRace;

	float mytime;

    public RacePosition[] AIPassCheckByTour;

	void Awake() {
		mytime=0;
		
		// Reading renderer.material gives this renderer its own material instance, so colour
		// changes affect only this box.
		thisRenderer=renderer.material;

        if (Config.currentMISSION.Type == Config.typeCheckpoint || Config.currentMISSION.Type == Config.typeTransport) {
			myCheckmain=(CheckMain)transform.parent.GetComponent(typeof(CheckMain));
		} else if (Config.currentMISSION.Type == Config.typeTakeOff) {
			myTakeOff=(TakeoffMain)transform.parent.GetComponent(typeof(TakeoffMain));
		} else if (Config.currentMISSION.Type == Config.typePub) {
			myPub=(PubMain)transform.parent.GetComponent(typeof(PubMain));
        }  else if (Config.currentMISSION.Type==Config.typeRace) {
            myRace=(RaceCheckpoint)transform.parent.GetComponent(typeof(RaceCheckpoint));
        }
		// color2 is fully transparent and is the colour shown by an inactive box that has
		// StayActive set.
		color2=new Color(0,0,0,0);
		thisRenderer.color=color2;

		// Both values other than 1 are used as they are; only TilingX changed gives (TilingX, 2),
		// so TilingX=3 gives (3, 2); only TilingY changed leaves the scale untouched.
		if (TilingX!=1 && TilingY!=1) {
			thisRenderer.SetTextureScale ("_MainTex", new Vector2 (TilingX,TilingY));
		} else if (TilingX!=1) {
			thisRenderer.SetTextureScale ("_MainTex", new Vector2 (TilingX,2));
		}

		// Every box starts inactive, and without StayActive its GameObject is disabled, so only
		// boxes a controller starts are visible.
		stopClignote();
	}


    void Start() {
        // opt1 is used as the lap count, with one list of passing AI cars per lap; an opt1 of 0
        // gives an empty array.
        AIPassCheckByTour=new RacePosition[(int)Config.currentMISSION.opt1];
        for (int i=0;i<Config.currentMISSION.opt1;i++)
        {
            AIPassCheckByTour[i]=new RacePosition();
        }
    }
	
	void Update() {
		
		if (AlphaSin) {
			// mytime is a phase in radians that advances by AlphaHz per second and wraps back to 0
			// at 2π.
			mytime+=Time.deltaTime*AlphaHz;
			if (mytime>=Mathf.PI*2) mytime=0;
			// With the defaults, alpha swings between (50-30)/255 and (50+30)/255, about 0.08 to
			// 0.31.
			color1.a=(AlphaInit+(Mathf.Sin(mytime)*AlphaAmp))/255;
		} else if (ColorSin){
			mytime+=Time.deltaTime*ColorHz;
			if (mytime>=Mathf.PI*2) mytime=0;
			// Red and blue share one value between 0 and 256/255; green and alpha keep color1's
			// settings.
			color1.r=(ColorInit+(Mathf.Sin(mytime)*ColorAmp))/255;
			color1.b=(ColorInit+(Mathf.Sin(mytime)*ColorAmp))/255;
		}
		
		if (AlphaSin || ColorSin) {
			thisRenderer.color=color1;
		}
	}
	
	public void stopClignote() {
		isActive=false;
		
		// StayActive keeps the object and its trigger enabled but transparent; otherwise the
		// object is disabled, which also stops its Update and triggers.
		if (StayActive) {
			thisRenderer.color=color2;
		} else {
			gameObject.SetActive(false);
		}
	}
	
	public void startClignote() {
		isActive=true;
		gameObject.SetActive(true);
		// affiche immediatement la couleur visible
		thisRenderer.color=color1;
	}
	
	void OnTriggerEnter (Collider check) {
		// The isActive test lets only the current box validate, so flying through a later box
		// early does nothing.
		if (isActive && check.gameObject.layer==8) { // si c'est bien un checkpoint
			// on previens et stop le clignotement de la box courant pour clignoter le suivant
            if (Config.currentMISSION.Type == Config.typeCheckpoint || Config.currentMISSION.Type == Config.typeTransport) {
				myCheckmain.validCheckPoint();
			} else if (Config.currentMISSION.Type == Config.typeTakeOff) {
				myTakeOff.validCheckPoint();
			} else if (Config.currentMISSION.Type == Config.typePub) {
				myPub.validCheckPoint();
            } else if (Config.currentMISSION.Type==Config.typeRace) {
                myRace.validCheckPoint();
            }
		} else if(check.gameObject.layer==12) {
			AIMain ai=check.transform.root.GetComponent<AIMain>();
			if (ai.nbTour>=0) {
				AIPassCheckByTour[ai.nbTour].listAiCar.Add(ai);
			}
			// The box with no successor acts as the finish line for AI cars.
			if (nextCheck==null) {
				ai.passGoal();
			}
		}
	}
}
