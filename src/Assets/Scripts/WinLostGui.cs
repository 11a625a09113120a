/*
 * Shows the end-of-mission result panel. ShowResultBox stores the outcome, hides the controls,
 * writes the mission message and plays a sound, then runs ShowResultBox2 at once on a win or 1.5 s
 * later on a failure. ShowResultBox2 enables the component and saves the best star count and FPS
 * flags. It also logs an analytics event, places and shows the advert object, and may show an
 * interstitial every third failure. Update then fades the background music, slides the panel up
 * from the bottom and, on a win, grows the stars one by one. OnGUI draws nothing until the slide
 * starts, then draws the panel, the star rules, the score and buttons that reload the scene or the
 * menu.
 */
using UnityEngine;
using System;

public class WinLostGui : MonoBehaviour {

    /// <summary>
    /// Advanced only by Update: 1 to 2 after the music fade, 2 to 3 when the panel reaches its stop
    /// line.
    /// </summary>
    private int stepDraw = 0; // 0: nothing, 1:showGUI, 2=MoveDown, 3=Show3star
    private bool isWin;
    /// <summary>
    /// Index of the star currently growing; stars before it are drawn full size.
    /// </summary>
    private int currentShowStar; // 0; 1 et 2 --> nombre etoile est jaune
    private int numberOfStar; // maximuim 3
    private GameObject allControl;

    public Texture boxCompleteBackground;
    public Texture starTextureOn;
    public Texture starTextureOff;

    /// <summary>
    /// Top edge in GUI coordinates, where y grows downward. It starts at Screen.height, just off
    /// the bottom, and decreases as the panel rises.
    /// </summary>
    private float currentY; // position actuelle de la box
    /// <summary>
    /// SmoothDamp state passed by ref; it must persist between frames for the damping to work.
    /// </summary>
    private float velocity;
    private float velocity2;
    private float velocity3;
    private float scale;

    public AudioClip audioStar;
    public AudioClip audioSuccess;
    public AudioClip audioFailed;
    private bool audioOnce; // play audio one
    /// <summary>
    /// Time spent in step 1, compared against waitCONSTANT.
    /// </summary>
    private float wait2Sec; // wait for 2sec
    private AudioSource audioClic;
    private AudioSource audioFond;
    private Write myWrite;
    private float waitCONSTANT ;
    /// <summary>
    /// Final top edge on failure; the panel is 100 scaled pixels tall here versus 160 for a win.
    /// </summary>
    private float minYFail;
    private float minYWin;
    private int sizeTitreScore;
    private int sizeTitre3star;
    PlayerMove playerMove;

    // affichage iPhone6 AdsDisplay
    private GameObject IASi6;
    private GUITexture i6Ads;
    AdmobController admobController;

    /// <summary>
    /// Stored by ShowResultBox so ShowResultBox2 can read them when it runs later through Invoke.
    /// </summary>
    private bool win;
    private int star;
    private string score;
    private string myScore = string.Empty;
    /// <summary>
    /// Requires objects named AllControls and Main Camera, the latter carrying an AudioSource and a
    /// Write component.
    /// </summary>
    private void Awake() {
        allControl = GameObject.Find("AllControls");        
        audioFond = GameObject.Find("Main Camera").audio;
        stepDraw = 0; // 0 : aucune action
        myWrite = GameObject.Find("Main Camera").GetComponent(typeof(Write)) as Write;
    }//awake

    private void Start() {
        // The interstitial controller is optional; admobController stays null when no Admob object
        // exists.
        if (GameObject.Find("Admob"))
        {
            admobController = (AdmobController)GameObject.Find("Admob").GetComponent(typeof(AdmobController));
        }
        audioClic = GameObject.Find("ClicButton").audio;
        playerMove = GameObject.Find("Player").GetComponent(typeof(PlayerMove)) as PlayerMove;

        //instantiation de la prefab iPhone6Ads
        IASi6 = Instantiate(Resources.Load("IASAdvert")) as GameObject;
        // The advert prefab is loaded from Resources, given banner 2 and kept hidden until
        // ShowIASi6.
        IASi6.name = "IASAdvert";

        ((IAS_Handler)IASi6.GetComponent(typeof(IAS_Handler))).bannerID = 2;
        IASi6.SetActive(false);

        // Disabled so Update and OnGUI stay idle until ShowResultBox2 sets enabled again.
        enabled = false;

    }

    private void ShowIASi6()
    {
        IASi6.SetActive(true);
    }

    public void ShowResultBox(bool win1, int star1, string score1) {
        win = win1;
        star = star1;
        score = score1;

        // The player is reset and the controls are hidden before any result is shown, so input
        // stops taking effect.
        playerMove.Reset();
        allControl.SetActive(false);
        Config.showGUI = false;

        if (win) {
            myWrite.ecrireMission("Mission  Completed !",0);
            audio.PlayOneShot(audioSuccess);
            ShowResultBox2();
        }
        else {
            myWrite.ecrireMission("Mission  Failed", 1);
            audio.PlayOneShot(audioFailed);
            // Invoked by method name, so renaming ShowResultBox2 breaks the delayed call.
            Invoke("ShowResultBox2",1.5f);
		}

	}
    public void ShowResultBox2()
    {
        enabled = true; // enable l'affichage box
        if (win)
        {
            myScore = score;
            // The best star count per mission is stored under "mission_" plus the id and is only
            // ever raised. Example: stored 2 with star 3 writes 3; with star 1 it keeps 2.
            int currentStar = PlayerPrefs.GetInt("mission_" + Config.currentMISSION.Id, 0);
            if (star > currentStar)
            {
                PlayerPrefs.SetInt("mission_" + Config.currentMISSION.Id, star);
            }

            //load iPhone6 Ads textures
            i6Ads = (GUITexture)IASi6.GetComponent(typeof(GUITexture));
            // A square of 250 scaled pixels. pixelInset counts y from the bottom, so this y puts
            // its top 6 scaled pixels below the screen's top, 6 pixels from the left.
            float tmpSize = 250 * Config.WidthRatio;
            i6Ads.pixelInset = new Rect(6 * Config.WidthRatio,
                Screen.height - (tmpSize) - (Config.WidthRatio * 6),
                tmpSize, tmpSize);

            GoogleAnalytics.Instance.LogEvent("Mission Completed", "Level " + Config.nbMISSION + " -- " + star + " Star", string.Empty, 0);

        }
        else
        {
            //load iPhone6 Ads textures
            i6Ads = (GUITexture)IASi6.GetComponent(typeof(GUITexture));
            float tmpSize = 250 * Config.WidthRatio;
            i6Ads.pixelInset = new Rect(6 * Config.WidthRatio,
                Screen.height - (tmpSize) - (Config.WidthRatio * 6),
                tmpSize, tmpSize);

            GoogleAnalytics.Instance.LogEvent("Mission Failed", "Level " + Config.nbMISSION, string.Empty, 0);
            // The failure count drives the interstitial on the 3rd, 6th and later failures.
            // Loading is requested after the show check, so one is prepared even when none was
            // ready.
            Config.nbMissionFail++;
            if (admobController != null && Config.nbMissionFail % 3 == 0)
            {
                if (admobController.isInterstitielLoaded())
                {
                    admobController.showInterstitial();
                }
                admobController.loadInterstitial();
            }
        }
        #region iPhone6AdDisplay
        ShowIASi6();

        #endregion

        // The low-FPS flags are stored as 0/1 ints and written to disk together by Save.
        int lowfps = 0;
        if (Config.LOW_FPS){ lowfps = 1;}        
        PlayerPrefs.SetInt("lowfps", lowfps);

        lowfps = 0;
        if(Config.VERY_LOW_FPS){lowfps = 1;}
        PlayerPrefs.SetInt("verylowfps", lowfps);
        PlayerPrefs.Save();
        // Starts the music fade in Update; OnGUI still draws nothing in step 1.
        stepDraw = 1;
        isWin = win; // init variables
        minYFail = Screen.height - (100 * Config.HeightRealRatio);
        minYWin = Screen.height - (160 * Config.HeightRealRatio);


        currentShowStar = 0;
        sizeTitre3star = Mathf.RoundToInt(14 * Config.WidthRatio);
        sizeTitreScore = Mathf.RoundToInt(22 * Config.WidthRatio);
        scale = 0;
        numberOfStar = star;
        // The panel starts fully below the screen and has zero height.
        currentY = Screen.height;
        audioOnce = false;
        wait2Sec = 0; // wait for 2sec
        if (win) {
            waitCONSTANT = 0.5f;
        }
        else {
            waitCONSTANT = 0.5f;
        }
    }
	private void OnGUI () {
        // Steps 0 and 1 draw nothing; the panel appears only once it starts sliding in step 2.
        if (stepDraw == 0 || stepDraw == 1) return; // on est au debut					
        // ecran victoire/perdu

        GUI.skin = Config.guiskin;
        float boxRatio = 0.625f * Config.HeightRealRatio;
        float buttonWidth = 72 * Config.HeightRealRatio;
        float buttonHeight = 72 * Config.HeightRealRatio;
        float boxWidth = Screen.width;

        // Spans from currentY to the bottom, so its height grows as the panel rises.
        Rect boxRect = new Rect(0, currentY, boxWidth, (Screen.height - (currentY)));
 
        if (isWin) {
            GUI.DrawTexture(boxRect, boxCompleteBackground, ScaleMode.StretchToFill);



            Rect star = new Rect();
            // The first big star is centred 125 scaled pixels left of the screen centre, and later
            // stars are 125 apart. Their y is fixed on screen rather than tied to the panel.
            Vector2 pos = new Vector2(Screen.width / 2 - 125 * boxRatio, 510 * boxRatio);
            
            // Draws stars 0..currentShowStar. The growing one is 50*scale, so scale 2 reaches the
            // full 100. Stars at or past numberOfStar use the off texture; with 2 earned, the
            // third is drawn off.
            for (int i = 0; i <= currentShowStar; ++i) {
                if (i == currentShowStar) {
                    star.width = (50) * scale * boxRatio;
                    star.height = (50) * scale * boxRatio;
                }
                else {
                    if (i < currentShowStar) {
                        star.width = (100) * boxRatio;
                        star.height = (100) * boxRatio;
                    }
                }
                star.x = pos.x - star.width / 2;
                star.y = pos.y - star.height / 2;
                if (i < numberOfStar)
                    GUI.DrawTexture(star, starTextureOn);
                else
                    GUI.DrawTexture(star, starTextureOff);
                pos.x += 125 * boxRatio;
            }
            // These set the shared skin style itself, so each later label group resets size and
            // alignment before drawing.
            GUI.skin.GetStyle("GameLabelWin").fontSize = sizeTitre3star;
            GUI.skin.GetStyle("GameLabelWin").alignment = TextAnchor.MiddleLeft;

            // debut 3 etoiles
            float h = 3 * Config.WidthRatio; // espace entre deux etoiles
            float marge = 10 * Config.WidthRatio; // marge droite texte etoiles
            // Small star icons 12 pixels wide, placed 85 scaled pixels below the panel top and
            // starting at the left margin.
            Rect star2 = new Rect(marge, boxRect.y + 85 * Config.HeightRealRatio, 12 * Config.WidthRatio, 12 * Config.HeightRatio);

            // Free-flight missions show no star rules or score line, only the buttons.
            if (Config.currentMISSION.Type != Config.typeFreeFlight)
            {
                GUI.DrawTexture(star2, starTextureOn);
                star2.x += star2.width + h;
                GUI.DrawTexture(star2, starTextureOn);
                star2.x += star2.width + h;
                GUI.DrawTexture(star2, starTextureOn);
                star2.x += star2.width + (5 * Config.WidthRatio);
                // Checkpoint missions with opt1 0, 1 or 2 get a fixed rule text. The others build
                // it from the mission's message, comparison sign, three-star threshold and unit.
                if (Config.currentMISSION.Type == Config.typeCheckpoint && Config.currentMISSION.opt1 == 0)
                {
                    GUI.Label(star2, ": No Cones touched", "GameLabelWin");

                }
                else if (Config.currentMISSION.Type == Config.typeCheckpoint && Config.currentMISSION.opt1 == 1)
                {
                    GUI.Label(star2, ": No Grass touched", "GameLabelWin");

                }
                else if (Config.currentMISSION.Type == Config.typeCheckpoint && Config.currentMISSION.opt1 == 2)
                {
                    GUI.Label(star2, ": No Border touched", "GameLabelWin");

                }
                else
                {
                    GUI.Label(star2, ": " + Config.currentMISSION.starmsg + " " + Config.currentMISSION.starsigne3 + " " +Config.currentMISSION.star3 + " " + Config.currentMISSION.starunite, "GameLabelWin");

                }

                star2.y += (16 * Config.HeightRealRatio); // espace vertical
                // Each new line resets x and skips one slot before drawing, so its two stars sit
                // right-aligned under the three above; the last line skips two.
                star2.x = marge;

                star2.x += star2.width + h;
                GUI.DrawTexture(star2, starTextureOn);
                star2.x += star2.width + h;
                GUI.DrawTexture(star2, starTextureOn);
                star2.x += star2.width + (5 * Config.WidthRatio);
                GUI.Label(star2, ": " + Config.currentMISSION.starmsg + " " + Config.currentMISSION.starsigne2 + " " + Config.currentMISSION.star2 + " " + Config.currentMISSION.starunite, "GameLabelWin");

                // avant derniere ligne
                star2.y += (16 * Config.HeightRealRatio); // espace vertical
                star2.x = marge;
                star2.x += star2.width + h;
                star2.x += star2.width + h;
                GUI.DrawTexture(star2, starTextureOn);
                star2.x += star2.width + (5 * Config.WidthRatio);
                GUI.Label(star2, ": Achieve the Mission", "GameLabelWin");
                //final des 3 etoiles
            
                GUI.skin.GetStyle("GameLabelWin").alignment = TextAnchor.MiddleCenter;
                GUI.skin.GetStyle("GameLabelWin").fontSize = sizeTitreScore;
                GUI.Label(new Rect(0, boxRect.y + (40 * Config.HeightRealRatio), Screen.width, 20),
                    "Your "+Config.currentMISSION.starmsg+" : " + myScore + " "+Config.currentMISSION.starunite, "GameLabelWin");
            }

            // Win buttons sit 75 scaled pixels below the panel top, either side of centre. Restart
            // reloads the current level; the other loads the menu scene.
            if (GUI.Button(new Rect((Screen.width/2)-buttonWidth-(20*Config.WidthRatio), boxRect.y + 75 * Config.HeightRealRatio, buttonWidth, buttonHeight), string.Empty, "RestartBT")) {
                audioClic.Play();
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect((Screen.width / 2) + (20 * Config.WidthRatio), boxRect.y + 75 * Config.HeightRealRatio, buttonWidth, buttonHeight), string.Empty, "ContinueBT")) {
                audioClic.Play();
                Application.LoadLevel("menu");
            }
		}
		else {

		    GUI.DrawTexture(boxRect, boxCompleteBackground, ScaleMode.StretchToFill);


            // On failure the same pair sits 15 scaled pixels below the top, with a menu-styled
            // right button.
            if (GUI.Button(new Rect((Screen.width / 2) - buttonWidth - (20 * Config.WidthRatio), boxRect.y + 15 * Config.HeightRealRatio, buttonWidth, buttonHeight), string.Empty, "RestartBT")) { audioClic.Play(); Application.LoadLevel(Application.loadedLevel); }
			if (GUI.Button(
				new Rect((Screen.width / 2) + (20 * Config.WidthRatio), boxRect.y  + 15 * Config.HeightRealRatio, buttonWidth, buttonHeight), string.Empty, "MenuBT")) { audioClic.Play(); Application.LoadLevel("menu"); }
        
        }//end else -- win or not win
    }

	
	public void Update () {
        if (stepDraw == 0) return; // on est au debut
        if (isWin && stepDraw == 3) {
            // scale grows by 7 per second, so each star takes about 0.29 s to reach 2. It then
            // passes to the next star; after the third, at index 2, scale is pinned at 2.
            scale += Time.deltaTime * 7;
            if (scale > 2) {
                if (currentShowStar < 2) {
                    currentShowStar++;
                    scale = 0;
                }
                else {
                    if (currentShowStar == 2) scale = 2;
                }
            } // if > 2
        }//if win
        else {
            // mouvement 
            if (stepDraw == 1) {
                wait2Sec += Time.deltaTime;
                // Linear fade, e.g. 0.25 s into a 0.5 s wait gives volume 0.5; the music is
                // stopped outright when the wait ends.
                if (audioFond.isPlaying) audioFond.volume = 1 - wait2Sec / waitCONSTANT;
                    
                if (wait2Sec > waitCONSTANT) {
                    stepDraw = 2;
                    wait2Sec = 0;
                    audioFond.Stop();                        
                }
                return;
            }
            if (stepDraw == 2 && !isWin) {//debut des gui  sans win
                // The target sits 20 pixels beyond the stop line so SmoothDamp actually crosses
                // it. The panel then snaps to the line, and with step 3 on a failure Update does
                // nothing more.
                currentY = Mathf.SmoothDamp(currentY, (minYFail-20), ref velocity, 0.8f);
                if ((currentY) <= minYFail)
                {
                    currentY = minYFail;
                    stepDraw = 3;// on peut affichier les etoiles          
                }
            }//if isWIN
            else if (stepDraw == 2 && isWin) {
                // Same approach with a 10-pixel overshoot target. Reaching the line starts the
                // star animation and plays the star sound, guarded by audioOnce.
                currentY = Mathf.SmoothDamp(currentY, (minYWin-10), ref velocity, 0.8f);
                if ((currentY) <= minYWin)
                {
                    currentY = minYWin;
                    stepDraw = 3;
                    if (!audioOnce && isWin) {
                        audio.PlayOneShot(audioStar);
                    }
                    audioOnce = true;
                }

            }
        }//else !WIN
	}
}
