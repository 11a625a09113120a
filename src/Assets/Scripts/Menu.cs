/*
 * Runs the main menu scene as a state machine kept in stepDraw: Update handles Escape, taps and
 * timers and moves between states, while OnGUI redraws the current state every frame with
 * immediate-mode GUI. The main state shows option, credit and social buttons, a 2 by 5 mission
 * grid paged three ways, and a page slider; lock and star state come from PlayerPrefs. Choosing a
 * mission starts an asynchronous scene load held back from activation, and the loading states
 * activate it later. Start must run first, since it finds the scene objects and fills tabStar for
 * the grid.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	
	/// <summary>
	/// Scene object shown only while selectActiveMenu is given "Credit"; it is hidden in every
	/// other state.
	/// </summary>
	private GameObject Credit;
	public GameObject Decors;
	private AdmobController admobController = null;
	/// <summary>
	/// Current screen: 0 main menu, -1 quit dialog, 2 loading, 3 loaded and waiting for Go, 4
	/// options, 5 credits, 6 short wait before switching to 1, 10 more games, and 999 once the
	/// mission scene is being activated.
	/// </summary>
	private int stepDraw = 0;
	private GUITexture guiBackgroundMenu;
	/// <summary>
	/// Index of the mission tile currently selected in the grid, or -1 for none; reset whenever the
	/// page changes or the decors are toggled so that no tile on a new page starts out selected.
	/// </summary>
	private int toggleSelectNb = -1;
	/// <summary>
	/// Seconds spent in the timed states 2 and 6; reset to zero whenever such a state ends.
	/// </summary>
	private float wait2Sec = 0;
	/// <summary>
	/// Static, so the pending mission load can be released both from this instance's Escape
	/// handling and from its Back button.
	/// </summary>
	public static AsyncOperation loadingLevel;
	private AudioSource audioClic;
	private float padY_14;
	private float padX_10;
	/// <summary>
	/// True when the quit dialog should offer a RATE button; set once in setRateAndTabStar.
	/// </summary>
	private bool showRate = false;
	private RetourButton myRetourBT;
	private SimpleDiag mySimpleDiag;
	/// <summary>
	/// One-shot request to show the banner; OnGUI shows the ad in states 2 and 3 and clears the
	/// flag, so the banner is shown once per launch.
	/// </summary>
	private bool showAdmobNow = false;
	private Texture2D starOn;
	private Texture2D starOff;
	public Texture2D PancarteHeli;
	public Texture2D selectTxt;
	public Texture2D point1Txt;
	public Texture2D point2Txt;
	public Texture2D barreTxt;
	public Texture2D fondTxt;
	public Texture2D fondTxt2;
	public Texture2D traitGrisTxt;
	public Texture2D fondTxt3;
	/// <summary>
	/// Cached from the ad controller in DrawAdmob; chooses between the short mission title and the
	/// full loading box in the loading screen.
	/// </summary>
	private bool isAdMini = false;
	/// <summary>
	/// Stars earned per mission, indexed like Config.AllMissions; used for both the star icons and
	/// the unlock rule in ShowSelectScreen.
	/// </summary>
	private int[] tabStar = null;
	public GameObject IASi6;
	private float selectPageWidth;
	private float selectPageHeight;
	private float selectPageInitX;
	private float selectPageInitY;
	/// <summary>
	/// Width of the in-app advert column on the left; the mission grid and its background begin
	/// right after it.
	/// </summary>
	private float AdSizeI6;
	/// <summary>
	/// Remaining seconds of the page-turn pause; while above zero the grid contents are not drawn.
	/// </summary>
	private float isTrans = 0;
	public RotateYMenu myRotate;
	/// <summary>
	/// Page slider box in screen coordinates (origin at the bottom left), so it can be compared
	/// directly with mouse and touch positions.
	/// </summary>
	private Rect GuiSlider;
	
	
	void Start () {
		// The background texture is stretched to the full screen in pixels.
		guiBackgroundMenu = (GUITexture)GameObject.Find("Background0").GetComponent(typeof(GUITexture));
		guiBackgroundMenu.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		myRetourBT = (RetourButton)GameObject.Find("Retourbt").GetComponent(typeof(RetourButton));
		mySimpleDiag = (SimpleDiag)GameObject.Find("SimpleDiag").GetComponent(typeof(SimpleDiag));
		admobController = null;
		Credit = GameObject.Find("Credit");
		starOn = (Texture2D)Resources.Load("img/staron");
		starOff = (Texture2D)Resources.Load("img/staroff");
		// The advert is created from a resource and sized to 175 units wide by 1.6 times that in
		// height, so its height follows its width; for example a WidthRatio of 2 gives 350 by 560
		// pixels.
		IASi6 = Instantiate(Resources.Load("IASAdvert")) as GameObject;
		IASi6.name = "IASAdvert";
		
		GUITexture gui = (GUITexture)IASi6.GetComponent(typeof(GUITexture));
		AdSizeI6 = 175 * Config.WidthRatio;
		float height1 = AdSizeI6 * 1.6f;
		gui.pixelInset = new Rect(0,0,AdSizeI6,height1);
		
		// Star counts must be loaded before the first OnGUI, since ShowSelectScreen indexes
		// tabStar.
		setRateAndTabStar();
		// Puts the menu into state 0, turns on the advert and decors, and closes any open dialog.
		Reset();
		if (!Config.muteAll)
			AudioListener.pause = false;
		
		audioClic = GameObject.Find("ClicButton").audio;
		// Restores the saved page with first set to true, so no click sound plays and no page-turn
		// pause starts; the page is still written back to PlayerPrefs.
		ChooseCar(0,true);
		
		padY_14 = 14 * Config.HeightRealRatio;
		padX_10 = 10 * Config.WidthRatio;
		
		if (! Config.NOADS) {
			DrawAdmob();
		}
		// The selection panel fills the width to the right of the advert column and sits at the
		// bottom: GUI coordinates start at the top left, so its top is Screen.height minus its
		// height.
		selectPageWidth = Mathf.RoundToInt(Screen.width - AdSizeI6 - 0 * Config.WidthRealRatio);
		selectPageHeight = 162.5f * Config.HeightRealRatio;
		
		selectPageInitX = AdSizeI6 + 0 * Config.WidthRealRatio;
		selectPageInitY = Screen.height - selectPageHeight - 0 * Config.HeightRealRatio;
		
		// Config.StatOnce is static, so the stat request goes out only once per app run even if
		// the menu scene is loaded again.
		if(!Config.StatOnce) {
			Config.StatOnce = true;
			SendStat();
		}
	}
	
	private void ShowFirstInt(){
		LoadAndDisplayInt(true);
	}
	
	// Update is called once per frame: occur before Draw
	void Update () {
		// Both platform branches apply the same Escape rules: from the main menu it opens the quit
		// dialog; from states other than 2 and 3 it returns to the main menu; while loading it
		// abandons the mission.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				if (stepDraw == 0) {
					audioClic.Play ();
					stepDraw = -1;
					selectActiveMenu("Quit");
				}
				else if(stepDraw != 2 && stepDraw != 3) {
					Reset();
					audioClic.Play ();
				}
			else if(stepDraw == 3 || stepDraw == 2){
					// Letting the pending async load activate before loading "Menu" releases it;
					// loadingLevel is then cleared so no other path uses it again.
					loadingLevel.allowSceneActivation = true;
					loadingLevel = null;
					hideAdmob();
					Application.LoadLevel("Menu");
				}
			}
		} else {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				if (stepDraw == 0) {
					audioClic.Play ();
					stepDraw = -1;
					selectActiveMenu("Quit");
				}
				else if(stepDraw != 2 && stepDraw != 3) {
					Reset();
					audioClic.Play ();
				}
				else if(stepDraw == 3 || stepDraw == 2){
					loadingLevel.allowSceneActivation = true;
					loadingLevel = null;
					hideAdmob();
					Application.LoadLevel("Menu");
				}
			}
		} // fin test ESCAPE
		
		// Leaves state 2 for the Go state only after at least 3.8 s (skipped when ads are off) and
		// once the load is past 0.8; with activation held back, Unity stops a scene load's
		// progress at 0.9, so this means the data is ready.
		if (stepDraw == 2) {
			wait2Sec+= Time.deltaTime;
			if (wait2Sec > 3.8f || Config.NOADS) { // on attend quand même un peu pour affichage Admob
				if(loadingLevel != null && loadingLevel.progress > 0.8f) {
					stepDraw = 3;
					wait2Sec = 0;
				}
			}
		}
		
		else if (stepDraw == 6) {
			wait2Sec+= Time.deltaTime;
			if (wait2Sec > 1) { // on attend quand même un peu pour affichage Admob
				stepDraw = 1;
				wait2Sec = 0;
			}
		}
		
		else if (stepDraw == 0) {
			// The page-turn pause runs down only on the main menu and is clamped at zero; taps are
			// read only in this state.
			if (isTrans > 0) {
				isTrans-= Time.deltaTime;
				if (isTrans < 0) isTrans = 0;
			}
			TestTouch();
		}
		
		
	}//-fin update-
	
	
	/// <summary>
	/// Page changes are detected from raw input rather than from the slider buttons: a press inside
	/// GuiSlider on its right half goes forward a page and on its left half goes back.
	/// </summary>
	private void TestTouch() {
		if (Application.platform != RuntimePlatform.Android) {
			if (Input.GetMouseButtonDown(0)) {
				if (GuiSlider.Contains(Input.mousePosition)) {
					if (Input.mousePosition.x > (GuiSlider.x + GuiSlider.width/2)) {
						ChooseCar(1,false); // right
					} else {
						ChooseCar(-1,false); // left
					}
				}
			}
		} else { // ANDROID
			// Every touch that starts this frame is checked, so two fingers landing together can
			// turn two pages.
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began) {
					if (GuiSlider.Contains(touch.position)) {
						if (touch.position.x > (GuiSlider.x + GuiSlider.width/2)) {
							ChooseCar(1,false); // right
						} else {
							ChooseCar(-1,false); // left
						}
					}
				}
			}
		}
	} // fin TestTouch
	
	// on regarde le nombre d'étoiles par mission et on détermine si on affiche le rate
	private void setRateAndTabStar() {
		// Missions with no saved key count as zero stars. For example, saved stars of 3, 3 and 1
		// total 7, which is more than 6, so RATE is offered unless "already_rate" was set.
		tabStar = new int[Config.AllMissions.Count];
		int nbstar = 0;
		for (int i = 0 ; i < Config.AllMissions.Count ; i++) {
			int ns = PlayerPrefs.GetInt("mission_" + Config.AllMissions[i].Id.ToString(), 0);
			
			tabStar[i] = ns;
			nbstar += ns;
		}
		showRate = false;
		int alreadyRate = PlayerPrefs.GetInt("already_rate", 0);
		if (alreadyRate == 0 && nbstar > 6) showRate = true;
	}//--fin setRateAndTabStar--
	
	
	void OnEnable() {
		// Resumes the menu music where it stopped; OnGUI saves the position into Config.AudioTime
		// before stopping it in the loading states.
		audio.time = Config.AudioTime;
		if (! audio.isPlaying && ! Config.muteMusic) audio.Play ();
	}
	
	void OnApplicationFocus() {
		// Coming back to the app while waiting in state 6 ends the wait at once, the same as the
		// one-second timer in Update.
		if (stepDraw == 6) {
			stepDraw = 1;
			wait2Sec = 0;
		}
	}
	
	/// <summary>
	/// idMission is a zero-based index into Config.AllMissions; indexes past the end are logged in
	/// debug builds and ignored, and nbMISSION stores the 1-based number shown to the player.
	/// </summary>
	public void launchMission(int idMission) {
		audioClic.Play ();
		if (idMission >= Config.AllMissions.Count) {
			if (Config.DEBUG) Utils.Log("Erreur, mission non trouvée");
			return;
		}
		Config.currentMISSION = Config.AllMissions[idMission];
		Config.nbMISSION = idMission + 1;
		Config.showIntro = true;
		GoogleAnalytics.Instance.LogScreen("Mission " + Config.nbMISSION); // Log game screen
		launchMission2();
	}
	
	/// <summary>
	/// Hides the advert and dialog, starts loading the mission scene with activation held back, and
	/// moves to state 2; the scene goes live only when allowSceneActivation is set back to true by
	/// the Go button, or by Back or Escape, which then load the menu scene.
	/// </summary>
	public void launchMission2() {
		IASi6.SetActive(false);
		mySimpleDiag.showDialog(0);
		myRetourBT.showButton = false;
		
		selectActiveMenu("Loading");
		loadingLevel = Application.LoadLevelAsync(Config.currentMISSION.Scene);
		loadingLevel.allowSceneActivation = false;
		showAdmobNow = true;
		stepDraw = 2;
	}
	
	void showAdmobLaunch() {
		showAdmobNow = true;
	}
	
	/// <summary>
	/// Returns to the main menu state and clears the banner request and the state timer.
	/// </summary>
	private void Reset() {
		stepDraw = 0;
		selectActiveMenu("Menu");
		Config.comeFromOpengl = false;
		showAdmobNow = false;
		wait2Sec = 0;
		mySimpleDiag.showDialog(0);
	}
	
	/// <summary>
	/// "Menu" is the only value that shows the advert and the decors; every other value hides them,
	/// and the Credit object is visible only for "Credit".
	/// </summary>
	private void selectActiveMenu(string strMenu) {
		if (strMenu.Equals("Menu")) {
			selectActiveBg(false);
			IASi6.SetActive(true);
			ShowDecors(true);
		} else {
			IASi6.SetActive(false);
			ShowDecors(false);
		}
		if (strMenu.Equals("Quit")) selectActiveBg(true);
		if (strMenu.Equals("PubHeli")) selectActiveBg(true);
		if (strMenu.Equals("Option")) selectActiveBg(true);
		
		if (strMenu.Equals("Credit")) {
			Credit.SetActive(true);
			selectActiveBg(true);
		} else {
			Credit.SetActive(false);
		}
		if (strMenu.Equals("Loading")) {
			selectActiveBg(true);
		}
	}
	
	private void selectActiveBg(bool act) {
		guiBackgroundMenu.enabled = false;
	}
	
	// Passage page de vehicule
	private void ChooseCar(int sens, bool first) {
		if (sens == -1) {
			Config.SelectPage--;
			if (Config.SelectPage < 0) {
				Config.SelectPage = 0;
				return;
			}
		}
		else if (sens == 1) {
			Config.SelectPage++;
			if (Config.SelectPage > 2) {
				Config.SelectPage = 2;
				return;
			}
		}
		
		toggleSelectNb = -1;
		// Any open mission dialog is closed, since it would refer to a tile on the old page.
		if (mySimpleDiag.getShowDialog() != 0)  retourSimpleDiag();
		
		PlayerPrefs.SetInt("selectpage", Config.SelectPage);
		if (! first) {
			// Starts a 0.2 s pause during which ShowSelectScreen draws only the panel background.
			isTrans = 0.2f;
			audioClic.Play ();
		}
		myRotate.SetCarActive(Config.SelectPage);
	}//-fin ChooseCar-
	
	/// <summary>
	/// Clears the tile selection and closes any dialog, as ChooseCar does, along with showing or
	/// hiding the decors.
	/// </summary>
	private void ShowDecors(bool show) {
		toggleSelectNb = -1;
		Decors.SetActive(show);
		if (mySimpleDiag.getShowDialog() != 0) retourSimpleDiag();
	}//-fin ShowDecors-
	
	public void retourBT() {
		stepDraw = 0;
		selectActiveMenu("Menu");
		audioClic.Play ();
	}
	public void retourSimpleDiag() {
		mySimpleDiag.showDialog(0);
	}
	
	// admob
	private void hideAdmob() {
		if (admobController != null) admobController.hideAd();
	}
	private void showAdmob() {
		if (admobController != null) admobController.showAd();
	}
	
	/// <summary>
	/// Reuses an existing "Admob" object if the scene has one and may show an interstitial through
	/// LoadAndDisplayInt; otherwise it creates that object and only starts loading an interstitial,
	/// so nothing is shown on that first visit.
	/// </summary>
	private void DrawAdmob() {
		if (GameObject.Find("Admob")) {
			admobController = (AdmobController)GameObject.Find("Admob").GetComponent(typeof(AdmobController));
			LoadAndDisplayInt(false);
		} else {
			GameObject go = Instantiate(Resources.Load("Admob")) as GameObject;
			go.name = "Admob";
			admobController = (AdmobController)go.GetComponent(typeof(AdmobController));
			admobController.initInterstitial();
			admobController.loadInterstitial();
		}
		isAdMini = admobController.isAdMini();
	}
	
	/// <summary>
	/// Shows an interstitial once every Config.PubHz calls, or at once when force is set. For
	/// example, with PubHz 3 and a counter of 0, a loaded ad is shown and the counter becomes 1;
	/// the next two calls only count up to 3, and the call after that shows again. If the ad is not
	/// loaded when due, only a load starts and the counter stays, so the next call tries again.
	/// </summary>
	private void LoadAndDisplayInt(bool force) {
		if (admobController != null) {
			if (force || (Config.nbMissionJouer % Config.PubHz) == 0) {
				if (admobController.isInterstitielLoaded()) {
					Config.nbMissionJouer++;
					admobController.showInterstitial();
					// A new interstitial starts loading one second after one is shown, so the next
					// due call can find it ready.
					Invoke("ReloadIntAdmob",1);
				} else {
					admobController.loadInterstitial();
				}
			} else {
				if (!admobController.isInterstitielLoaded()) {
					admobController.loadInterstitial();
				}
				if (!force) Config.nbMissionJouer++;
			}
		}
	} // fin LoadAndDisplayInt
	
	private void ReloadIntAdmob(){
		if (admobController != null) {
			admobController.loadInterstitial();
		}
	}
	
	// stat
	private void SendStat() {
		// The "firstlaunch" preference tells a first run (type 0) from later runs (type 1); the
		// flag is set before the request is sent, so a failed request still counts as done.
		int firstlaunch = PlayerPrefs.GetInt("firstlaunch", 0);
		if (firstlaunch == 0)  {
			PlayerPrefs.SetInt("firstlaunch", 1);
			string strUrl = "http://stats.example/heli/version.php?do=new&type=rcpolicecari6";
			WWW www = new WWW(strUrl);
			StartCoroutine(WaitForGetRequest(www,0));
		} else { // visit
			string strUrl = "http://stats.example/heli/version.php?do=visit&type=rcpolicecari6";
			WWW www = new WWW(strUrl);
			StartCoroutine(WaitForGetRequest(www,1));
		}
	}// -fin SendStat-
	/// <summary>
	/// Waits for the GET request. A reply's first line replaces and saves the ad provider number,
	/// and an optional second line sets the interstitial frequency only if it is from 1 to 4; other
	/// values keep the current PubHz.
	/// </summary>
	IEnumerator WaitForGetRequest(WWW www, int type) {	// www : url, type = 0 nouveau, = 1 visit
		yield return www;
		if (www.error == null) {
			if (Config.DEBUG) {
				if (type == 0) Debug.Log("Stat Ok : FirstLaunch");
				if (type == 1) Debug.Log("Stat Ok : ReLaunch");
			}
			if (www.text.Length > 0) {
				string[] arrayResp = www.text.Split('\n');
				int pubprovider = int.Parse(arrayResp[0]);
				if (pubprovider != Config.PubProvider) {
					Config.PubProvider = pubprovider;
					PlayerPrefs.SetInt("pubprovider",pubprovider);
					PlayerPrefs.Save();
				}
				if (arrayResp.Length >= 2) {
					int tmpHz = int.Parse(arrayResp[1]);
					if (tmpHz > 0 && tmpHz < 5) {
						Config.PubHz = tmpHz;
					}
				}
			}
		} else {
			if (Config.DEBUG) Debug.Log("Stat Error : " + www.error);	
		}//--fin if --
	}//---fin WaitForGetRequest---
	
	void OnApplicationPause(bool isPause) {
		// On resume the mute state is applied again to the audio listener; ad pause and resume are
		// forwarded only when a controller exists.
		if (! isPause && Config.muteAll) AudioListener.pause = true;
		if (isPause && admobController != null) admobController.pauseAd();
		if (! isPause && admobController != null) admobController.resumeAd();
	}
	
	/// <summary>
	/// Logs the tap as an analytics event before opening the Facebook page.
	/// </summary>
	private void launchFacebook() {
		GoogleAnalytics.Instance.LogEvent ("Facebook","Facebook button","",0);	
		Application.OpenURL("https://www.facebook.com/ExampleStudio");
	}

	/*************************** GUI *************************************/
	void OnGUI () {
		// Each frame sets the shared skin, then assigns the in-app advert images to their button
		// styles before drawing.
		GUI.skin = Config.guiskin;
		GUI.depth = 2;
		// icon interne ias_imageicon1 à 2...=> utilisation dans Pub box
		GUI.skin.GetStyle("PubiconBT").normal.background = Config.ias_imageicon1;
		GUI.skin.GetStyle("PubBT1").normal.background = Config.ias_image1;
		GUI.skin.GetStyle("PubBT2").normal.background = Config.ias_image2;
		GUI.skin.GetStyle("PubBT3").normal.background = Config.ias_image3;
		
		if (stepDraw == 0) {
			// Three top buttons of equal size are spaced by 0.6 times padX_10: button k (from 1)
			// starts at k times that gap plus (k-1) button widths.
			float buttonWidth = 75 * Config.WidthRatio * 0.8f;
			float buttonHeight = 65.625f * Config.WidthRatio * 0.8f;
			float topButton = 5 * Config.HeightRealRatio;
			
			if (GUI.Button (new Rect(padX_10 * 0.6f,topButton,buttonWidth,buttonHeight),"" , "OptionBT")) {
				stepDraw = 4;
				selectActiveMenu("Option");
				audioClic.Play ();
			}
			if (GUI.Button (new Rect(padX_10 * 0.6f*2 + buttonWidth,topButton,buttonWidth,buttonHeight),"" , "CreditBT")) {
				stepDraw = 5;
				selectActiveMenu("Credit");
				audioClic.Play ();
			}
			if (GUI.Button (new Rect(padX_10 * 0.6f*3 + buttonWidth*2,topButton,buttonWidth,buttonHeight),"" , "FacebookBT")) {
				launchFacebook();
			}
			
			// calcul position pancarteHeli et du bouton
			float darwWidthP = 75 * Config.WidthRatio;
			// drawHeightP is used as the panel width (1.4 times the base) and darwHeightP as its
			// height (1.16 times); the square button of the base size is centred inside that
			// panel.
			float drawHeightP = darwWidthP * 1.4f;
			float darwHeightP = darwWidthP * 1.16f;
			
			GUI.DrawTexture(new Rect(padX_10 * 0.6f,topButton + buttonHeight + 10 * Config.HeightRealRatio,drawHeightP,darwHeightP),PancarteHeli);
			if (GUI.Button (new Rect(padX_10 * 0.6f + (drawHeightP/2) - darwWidthP/2,topButton + buttonHeight + 10 * Config.HeightRealRatio + (darwHeightP/2) - darwWidthP/2,darwWidthP,darwWidthP),"" , "PubiconBT")) {
				stepDraw = 10;
				selectActiveMenu("PubHeli");
				audioClic.Play ();
			}
			
			/* affiche le menu de sélection des missions */
			ShowSelectScreen(Config.SelectPage);
			
			
			// boîte bouton navigation caisses 
			float btnSelectSize = 50 * Config.WidthRatio;
			float pointerSize = 25 * Config.WidthRatio;
			float padRight = 3 * Config.WidthRatio;
			// The slider box holds two arrow buttons, three page dots and four gaps; for example,
			// a WidthRatio of 1 gives 2*50 + 4*3 + 3*25 = 187 units, placed flush right just above
			// the selection panel.
			float bottomSizeBT = btnSelectSize * 2 + padRight * 4 + pointerSize * 3;
			
			float xSelectBt = Screen.width - bottomSizeBT;
			float ySelectBt = selectPageInitY - btnSelectSize;
			Rect boxSlider = new Rect(xSelectBt,ySelectBt,bottomSizeBT,btnSelectSize);
			GuiSlider = boxSlider;
			// Flips the box into input coordinates, whose origin is at the bottom left: with a
			// screen height of 720, a box top of 500 and a height of 50, GuiSlider.y becomes 170.
			GuiSlider.y = Screen.height - boxSlider.y - boxSlider.height;
			GUI.DrawTexture(boxSlider, fondTxt2);
			// The dot for the current page uses point2Txt and the other two use point1Txt.
			if (Config.SelectPage == 0) GUI.DrawTexture(new Rect(xSelectBt + btnSelectSize + padRight, ySelectBt + btnSelectSize/2 - pointerSize/2,pointerSize,pointerSize),point2Txt);
			else GUI.DrawTexture(new Rect(xSelectBt + btnSelectSize + padRight, ySelectBt + btnSelectSize/2 - pointerSize/2,pointerSize,pointerSize),point1Txt);
			if (Config.SelectPage == 1) GUI.DrawTexture(new Rect(xSelectBt + btnSelectSize + padRight*2 + pointerSize*1, ySelectBt + btnSelectSize/2 - pointerSize/2,pointerSize,pointerSize),point2Txt);
			else GUI.DrawTexture(new Rect(xSelectBt + btnSelectSize + padRight*2 + pointerSize*1, ySelectBt + btnSelectSize/2 - pointerSize/2,pointerSize,pointerSize),point1Txt);
			if (Config.SelectPage == 2) GUI.DrawTexture(new Rect(xSelectBt + btnSelectSize + padRight*3 + pointerSize*2, ySelectBt + btnSelectSize/2 - pointerSize/2,pointerSize,pointerSize),point2Txt);
			else GUI.DrawTexture(new Rect(xSelectBt + btnSelectSize + padRight*3 + pointerSize*2, ySelectBt + btnSelectSize/2 - pointerSize/2,pointerSize,pointerSize),point1Txt);
			
			// These arrow buttons are drawn, but their return values are not used; page changes
			// come from TestTouch testing the two halves of GuiSlider.
			GUI.Button(new Rect(xSelectBt, ySelectBt,btnSelectSize,btnSelectSize),"","Selectleft");
			GUI.Button(new Rect(xSelectBt + bottomSizeBT - btnSelectSize, ySelectBt,btnSelectSize,btnSelectSize),"","Selectright");
			return;
		}
		else if (stepDraw == 10) {
			// Font sizes and padding on shared skin styles are set again every frame, because
			// other states change the same styles.
			int sizeCreditTitre = Mathf.RoundToInt(35 * Config.WidthRatio);
			GUI.skin.GetStyle("CreditTitre").fontSize = sizeCreditTitre;
			int sizeCreditText = Mathf.RoundToInt(20 * Config.WidthRatio);
			GUI.skin.GetStyle("CreditText").fontSize = sizeCreditText;
			GUI.skin.GetStyle("LongBT").fontSize = Mathf.RoundToInt(20 * Config.WidthRatio);
			GUI.skin.GetStyle("LongBT").padding.top = Mathf.RoundToInt(-2 * Config.HeightRatio);
			
			GUI.Label(new Rect(0,20*Config.HeightRealRatio,Screen.width, sizeCreditTitre), "More Games","CreditTitre");
			GUI.Label(new Rect(0,20*Config.HeightRealRatio + sizeCreditTitre,Screen.width, sizeCreditText), "from Example Studio","CreditText");
			
			// The advert band is drawn after the titles so it is not covered by them.
			ShowIASPerso(116 * Config.HeightRealRatio); // gui en second !!
			
			float buttonWidthretour = 90.625f * Config.WidthRatio;
			float buttonHeightretour = 81.25f * Config.HeightRealRatio;
			if (GUI.Button (new Rect(Screen.width - padX_10 - buttonWidthretour,(Screen.height - padY_14 - buttonHeightretour),buttonWidthretour,buttonHeightretour),"" , "RetourBT")) {
				stepDraw = 0;
				selectActiveMenu("Menu");
				audioClic.Play ();
			}
			return;
		}
		else if (stepDraw == -1){ // menu sortie
			float quitW = 380  * Config.WidthRatio;
			float quitH = 260 * Config.HeightRealRatio;
			float quitX = Screen.width/2 - quitW/2;
			float quitY = 10 * Config.HeightRealRatio;
			float buttonWidth = 115 * Config.WidthRatio;
			float buttonHeight = 56.25f * Config.HeightRealRatio;
			// Unlike the other offsets, this value is in unscaled units and is multiplied by
			// HeightRealRatio where it is used.
			float topButton = 75;
			
			GUI.Box(new Rect(quitX,quitY,quitW,quitH),"");
			
			int sizeCreditTitre = Mathf.RoundToInt(35 * Config.WidthRatio);
			GUI.skin.GetStyle("CreditTitre").fontSize = sizeCreditTitre;
			GUI.skin.GetStyle("LongBT").fontSize = Mathf.RoundToInt(20 * Config.WidthRatio);
			GUI.skin.GetStyle("LongBT").padding.top = Mathf.RoundToInt(-2 * Config.HeightRatio);
			
			GUI.Label(new Rect(0,quitY + 16*Config.HeightRealRatio,Screen.width, sizeCreditTitre), "Do you want to QUIT ?","CreditTitre");
			
			float padButM = 30 * Config.WidthRatio;
			// The buttons stay centred as a group: with RATE, three buttons and two gaps start at
			// half the screen width minus 1.5 buttons and one gap; without it, YES and NO start
			// one button and half a gap left of centre. Each next button moves right by one width
			// plus one gap.
			float boxLeft = Screen.width/2 - padButM - buttonWidth * 1.5f; //bouton "Yes"
			if (! showRate) boxLeft = Screen.width/2 - buttonWidth - padButM/2;
			if (GUI.Button (new Rect(boxLeft, quitY + topButton * Config.HeightRealRatio,buttonWidth,buttonHeight),"YES" , "LongBT")) {
				Application.Quit();
			}
			
			if (showRate) {
				boxLeft = boxLeft + buttonWidth + padButM; // second bouton
				if (GUI.Button (new Rect(boxLeft, quitY + topButton * Config.HeightRealRatio,buttonWidth,buttonHeight),"RATE" , "LongBT")) {
					// Saving the flag hides RATE from the next menu start, because
					// setRateAndTabStar reads it.
					PlayerPrefs.SetInt("already_rate",1);
					GoogleAnalytics.Instance.LogEvent("Rate","Rate the game","",0);
					Application.OpenURL("market://details?id=" + Config.BundleID);
				}
			}
			
			boxLeft = boxLeft + buttonWidth + padButM;
			if (GUI.Button (new Rect(boxLeft, quitY + topButton * Config.HeightRealRatio,buttonWidth,buttonHeight),"NO" , "LongBT")) {
				selectActiveMenu("Menu");
				stepDraw = 0;
				audioClic.Play ();
			}
			
			ShowIASPerso(quitY+180*Config.HeightRealRatio); // gui en second !!
			
			return;
		} // fin sortie
		
		else if (stepDraw == 6) {
			// State 6 only draws an outlined notice in the middle of the screen; leaving it is
			// handled by Update and OnApplicationFocus.
			GUI.skin.GetStyle("LoadingLB").fontSize = Mathf.RoundToInt(18 * Config.WidthRatio);
			string txtlb = "LOADING interstitiel, PLEASE WAIT...";
			Vector2 dimLb = GUI.skin.GetStyle("LoadingLB").CalcSize(new GUIContent(txtlb));
			
			Utils.drawOutline("LoadingLB",txtlb,new Rect(Screen.width/2 - dimLb.x/2,Screen.height/2 - dimLb.y/2,dimLb.x,dimLb.y), GUI.skin.GetStyle("LoadingLB").normal.textColor, new Color(1,1,1),2);
		}
		
		else if (stepDraw == 4) {
			int sizeOptionT = Mathf.RoundToInt(20 * Config.WidthRatio);
			GUI.skin.GetStyle("OptionToggle").fontSize = sizeOptionT;
			// The toggle style's fonts and overflow are scaled by WidthRatio so the label and hit
			// area grow with the screen.
			GUI.skin.GetStyle("OptionToggle").overflow.right = Mathf.RoundToInt(-333.125f * Config.WidthRatio);
			
			float boxToggleW = 375 * Config.WidthRatio;
			float boxToggleH = 25 * Config.HeightRealRatio;
			
			float boxToggleT = 120 * Config.HeightRealRatio;
			float boxToggleL = (Screen.width - boxToggleW)/2 + 50 * Config.WidthRatio;
			
			int sizeCreditTitre = Mathf.RoundToInt(40 * Config.WidthRatio);
			GUI.skin.GetStyle("CreditTitre").fontSize = sizeCreditTitre;
			GUI.Label(new Rect(0,20*Config.HeightRealRatio,Screen.width, sizeCreditTitre), "OPTIONS","CreditTitre");
			
			bool tmpOption = false;
			// Each toggle compares its new value with Config; only a change plays the click,
			// writes the preference, and for mute pauses or resumes every sound through
			// AudioListener.pause.
			tmpOption = GUI.Toggle (new Rect(boxToggleL, boxToggleT + (boxToggleH + boxToggleH) * 0,boxToggleW,boxToggleH), Config.muteAll, "Mute All Sounds", "OptionToggle");
			if (tmpOption != Config.muteAll) {
				Config.muteAll = tmpOption;
				audioClic.Play ();
				if (tmpOption) {
					PlayerPrefs.SetInt("muteall",1);
					AudioListener.pause = true;
				} else {
					PlayerPrefs.SetInt("muteall",0);
					AudioListener.pause = false;
				}
				if (Config.DEBUG) Debug.Log("Config.muteAll = " + tmpOption.ToString());
			}
			
			tmpOption = GUI.Toggle (new Rect(boxToggleL, boxToggleT + (boxToggleH + boxToggleH) * 1,boxToggleW,boxToggleH), Config.leftHand, "Left-Handed Mode", "OptionToggle");
			if (tmpOption != Config.leftHand) {
				Config.leftHand = tmpOption;
				audioClic.Play ();
				if (tmpOption) {
					PlayerPrefs.SetInt("lefthand",1);
				} else {
					PlayerPrefs.SetInt("lefthand",0);
				}
				if (Config.DEBUG) Debug.Log("Config.leftHand = " + tmpOption.ToString());
			}
			
			// Menus
			float buttonWidthretour = 90.625f * Config.WidthRatio;
			float buttonHeightretour = 81.25f * Config.HeightRealRatio;
			if (GUI.Button (new Rect(Screen.width - padX_10 - buttonWidthretour,Screen.height - padY_14 - buttonHeightretour,buttonWidthretour,buttonHeightretour),"" , "RetourBT")) {
				stepDraw = 0;
				selectActiveMenu("Menu");
				audioClic.Play ();
			}
			return;
		}
		else if (stepDraw == 5) {
			
			float buttonWidthretour = 90.625f * Config.WidthRatio;
			float buttonHeightretour = 81.25f * Config.HeightRealRatio;
			if (GUI.Button (new Rect(Screen.width - padX_10 - buttonWidthretour,Screen.height - padY_14 - buttonHeightretour,buttonWidthretour,buttonHeightretour),"" , "RetourBT")) {
				stepDraw = 0;
				selectActiveMenu("Menu");
				audioClic.Play ();
			}
			return;
		}
		else if (stepDraw == 2 || stepDraw == 3) {
			// The music position is kept before stopping so OnEnable can start from the same point
			// the next time the menu is shown.
			if (audio.isPlaying) Config.AudioTime = audio.time;
			audio.Stop (); // ne pas mettre en pause car "AudioListener.pause = !Config.muteAll;" dans Init() les mettra en route
			
			float buttonWidthgo = 93.75f * Config.WidthRatio;
			float buttonHeightgo = 93.75f * Config.WidthRatio;
			float buttonLeftgo = 37.5f * Config.WidthRatio;
			float buttonTopgo = 65.625f * Config.HeightRealRatio;
			
			float buttonLeftRetour = 37.5f * Config.WidthRatio;
			float buttonTopRetour = 37.5f * Config.HeightRealRatio;
			
			// Without ads the mission texts are not drawn; with ads the objective is drawn at the
			// bottom, and either a large mission title (small ads) or the full loading box is
			// shown.
			if (! Config.NOADS) {
				
				string Mtext = "Mission " + Config.nbMISSION + "  : " + Config.currentMISSION.line1;
				string Otext = "Objective : " + Config.currentMISSION.line2;
				
				int tmpSize = Mathf.RoundToInt(24 * Config.WidthRatio);
				GUI.skin.GetStyle("LoadingLB").fontSize = tmpSize;
				Vector2 tmp = GUI.skin.GetStyle("LoadingLB").CalcSize(new GUIContent(Otext));
				
				float tmpx = (Screen.width - tmp.x)/2;
				Utils.drawOutline("LoadingLB",Otext,new Rect(tmpx,Screen.height - 8 * Config.HeightRealRatio - tmp.y,tmp.x,tmp.y),Color.white,Color.black,2); // pour défaut paysage
				
				if (isAdMini) {
					tmpSize = Mathf.RoundToInt(30 * Config.WidthRatio);
					GUI.skin.GetStyle("MissionLabel").fontSize = tmpSize;
					Utils.drawOutline("MissionLabel",Mtext,new Rect(0,10 * Config.HeightRealRatio,Screen.width,tmpSize),Color.red,Color.white,2);
				} else {
					drawLoadingBox(Screen.height - buttonHeightgo - buttonTopRetour);
				}
			} //--fin if noads--
			
			if (showAdmobNow) {
				showAdmob();
				showAdmobNow = false;
			}
			
			if (stepDraw == 2) {
				GUI.skin.GetStyle("LoadingLB").fontSize = Mathf.RoundToInt(20 * Config.WidthRatio);
				Vector2 dimLb = GUI.skin.GetStyle("LoadingLB").CalcSize(new GUIContent("LOADING..."));
				if (!Config.NOADS) {
					Utils.drawOutline("LoadingLB","LOADING...",new Rect(Screen.width - dimLb.x - buttonLeftgo,Screen.height - dimLb.y - buttonTopgo,dimLb.x,dimLb.y),Color.red, new Color(1,1,1),2);
				} else {
					Utils.drawOutline("LoadingLB","LOADING...",new Rect(Screen.width/2 - dimLb.x/2,Screen.height/2 - dimLb.y/2,dimLb.x,dimLb.y),Color.red, Color.white,2);
				}
				float buttonWidthRetour = 81.25f * Config.WidthRatio;
				float buttonHeightRetour = 58.75f * Config.HeightRealRatio;
				Rect position = new Rect (Screen.width-padX_10 * 3 - buttonWidthRetour,Screen.height - 0 * Config.HeightRealRatio - buttonHeightRetour, buttonWidthRetour, buttonHeightRetour);
				if (GUI.Button (position,"" , "RetourBT")) {
					loadingLevel.allowSceneActivation = true;
					loadingLevel = null;
					hideAdmob();
					Application.LoadLevel("Menu");
				}
				return;
			} else if (stepDraw == 3) {
				// With ads off the scene is activated on the first frame in state 3 without
				// waiting for Go; in both cases the state moves to 999 so this branch runs only
				// once.
				if (Config.NOADS ||  GUI.Button (new Rect(Screen.width - buttonWidthgo - buttonLeftRetour,Screen.height - buttonHeightgo - buttonTopRetour,buttonWidthgo,buttonHeightgo),"" , "GoBT")) {
					stepDraw = 999;
					hideAdmob();
					loadingLevel.allowSceneActivation = true;
					loadingLevel = null;
				}
				return;
			}
			return;
		}

	} // Fin GUI
	
	/************************
	* STEP 3, Ecran chargement
	**************/
	
	private void drawLoadingBox(float topButtonGo) {
		
		// The loading box is anchored to the right edge and placed above the Go button's top edge,
		// which the caller passes in; a thin vertical bar marks the box's left edge.
		float boxW = 300 * Config.WidthRatio;
		float boxH = 260 * Config.HeightRealRatio;
		float boxX = Screen.width - boxW;
		float boxY = topButtonGo - boxH - 30 * Config.HeightRealRatio;
		
		float barreH = Screen.height * 0.7f;		
		Rect barre = new Rect(boxX, Screen.height/2 - barreH/2, 5 * Config.WidthRatio, barreH);
		GUI.DrawTexture(barre,barreTxt);
		
		int tmpSize = Mathf.RoundToInt(28 * Config.WidthRatio);
		GUI.skin.GetStyle("MissionLabel").fontSize = tmpSize;
		Vector2 tmp = GUI.skin.GetStyle("MissionLabel").CalcSize(new GUIContent(Config.currentMISSION.line1));
		Utils.drawOutline("MissionLabel",Config.currentMISSION.line1,new Rect(boxX + boxW/2 - tmp.x/2,boxY + 0 * Config.HeightRealRatio,tmp.x,tmp.y),Color.red,Color.white,2);
		
		float imgW = 110 * Config.WidthRealRatio;
		float imgH = 62.5f * Config.HeightRealRatio;
		Rect pos = new Rect(boxX + boxW / 2 - imgW / 2,boxY + tmp.y + 15 * Config.HeightRealRatio, imgW, imgH);
		Rect pos1 = new Rect(pos.x + 12.5f * Config.WidthRealRatio, pos.y + 5 * Config.HeightRealRatio, pos.width * 0.65f, pos.height * 0.85f);
		
		float starW = 19.375f * Config.WidthRealRatio;
		float starH = 19.375f * Config.HeightRealRatio;
		float padStar = 0;
		if (starW < starH) {
			// Keeps the star icons square: if they are narrower than tall, the height shrinks to
			// the width and they move down by half the difference. For example, a width of 15 and
			// a height of 20 give a height of 15 and an offset of 2.
			padStar = Mathf.Floor((starH - starW) / 2);
			starH = starW;
		}		
		Rect star0 = new Rect(pos.x + imgW*0.8f, pos.y + starH*0 + 1.25f * Config.HeightRealRatio*1 + padStar,starW,starH);
		Rect star1 = new Rect(pos.x + imgW*0.8f, pos.y + starH*1 + 1.25f * Config.HeightRealRatio*1 + padStar,starW,starH);
		Rect star2 = new Rect(pos.x + imgW*0.8f, pos.y + starH*2 + 1.25f * Config.HeightRealRatio*1 + padStar,starW,starH);
		
		int starmoneywidth = Mathf.RoundToInt(13 * Config.WidthRealRatio);
		GUI.skin.GetStyle("SelectLabel").fontSize = starmoneywidth;
		Rect posMission = new Rect(pos.x + 2.5f * Config.WidthRealRatio,pos.y + pos.height/2 - starmoneywidth/2,starmoneywidth,starmoneywidth);
		
		GUI.DrawTexture(pos,selectTxt);
		// The mission picture is loaded by mission Id from the "mission" resources on every GUI
		// pass.
		GUI.DrawTexture(pos1,(Texture2D)Resources.Load("mission/m" + Config.currentMISSION.Id.ToString()));
		
		// The star count is read from PlayerPrefs here and not from tabStar, and a star is lit for
		// each of the three thresholds passed.
		int tmpstar = PlayerPrefs.GetInt("mission_" + Config.currentMISSION.Id.ToString(), 0);
		if (tmpstar > 0) {
			GUI.DrawTexture(star0,starOn);
		} else {
			GUI.DrawTexture(star0,starOff);
		}
		if (tmpstar > 1) {
			GUI.DrawTexture(star1,starOn);
		} else {
			GUI.DrawTexture(star1,starOff);
		}
		if (tmpstar > 2) {
			GUI.DrawTexture(star2,starOn);
		} else {
			GUI.DrawTexture(star2,starOff);
		}
		
		int nbMission = Config.nbMISSION;
		// Numbers from 10 are split into two stacked digits to fit the narrow label; for example
		// mission 23 shows 2 above 3.
		if (nbMission > 9) { // affichage sur 2 lignes
			int nb10 = Mathf.FloorToInt((float) (nbMission/10));
			posMission.y -=  starmoneywidth/2;
			GUI.Label (posMission,nb10.ToString(),"SelectLabel");
			posMission.y += starmoneywidth * 0.9f;
			GUI.Label (posMission,(nbMission - 10*nb10).ToString(),"SelectLabel");
		} else {
			GUI.Label (posMission,nbMission.ToString(),"SelectLabel");
		}
		
		int starwidth = Mathf.RoundToInt(15 * Config.WidthRealRatio);
		GUI.skin.GetStyle("GameLabelWin").fontSize = starwidth;
		GUI.skin.GetStyle("GameLabelWin").alignment = TextAnchor.MiddleLeft;
		GUI.skin.GetStyle("GameLabelWin").normal.textColor = Color.red;
		// The width of this sample text plus padding and room for icons sets the width of the
		// block of star rows, which is centred in the box.
		Vector2 tmpsm = GUI.skin.GetStyle("GameLabelWin").CalcSize(new GUIContent(": Achieve the Mission       ... "));
		
		float padStarL = 3 * Config.WidthRatio;
		float starContentW = tmpsm.x + padStarL*2 + 60 * Config.WidthRatio;
		Rect posStar =new Rect(boxX + boxW / 2 - starContentW/2, pos.y + pos.height + 15 * Config.HeightRealRatio, 20 * Config.WidthRatio, 20 * Config.HeightRatio);
		
		GUI.DrawTexture(posStar,starOn);
		// Each row of stars ends with a fixed 5-unit gap before its label. The first row has three
		// stars; the rows below start one and then two star widths plus padStarL further right, so
		// the labels line up roughly.
		posStar.x = posStar.x + posStar.width + 3;
		GUI.DrawTexture(posStar,starOn);
		posStar.x = posStar.x + posStar.width + 3;
		GUI.DrawTexture(posStar,starOn);
		posStar.x = posStar.x + posStar.width + 5 * Config.WidthRatio;
		// Checkpoint missions whose opt1 is 0, 1 or 2 show a fixed three-star condition; any other
		// mission builds it from starmsg, starsigne3, star3 and starunite.
		if (Config.currentMISSION.Type == Config.typeCheckpoint && Config.currentMISSION.opt1 == 0) {
			// ne toucher aucune balise
			GUI.Label(posStar,": No Cones touched","GameLabelWin");
		} else if (Config.currentMISSION.Type == Config.typeCheckpoint && Config.currentMISSION.opt1 == 1) {
			// ne pas toucher la zone verte
			GUI.Label(posStar,": No Grass touched","GameLabelWin");
		} else if (Config.currentMISSION.Type == Config.typeCheckpoint && Config.currentMISSION.opt1 == 2) {
			// ne pas toucher zone marron
			GUI.Label(posStar,": No Border touched","GameLabelWin");
		} else {
			GUI.Label(posStar,": " + Config.currentMISSION.starmsg + " " + Config.currentMISSION.starsigne3 + " " + Config.currentMISSION.star3 + " " + Config.currentMISSION.starunite,"GameLabelWin");
		}
		
		posStar.y += 24 * Config.HeightRealRatio;
		posStar.x = boxX + boxW / 2 - starContentW/2;
		posStar.x = posStar.x + posStar.width + padStarL;
		
		GUI.DrawTexture(posStar,starOn);
		posStar.x = posStar.x + posStar.width + 3;
		GUI.DrawTexture(posStar,starOn);
		posStar.x = posStar.x + posStar.width + 5 * Config.WidthRatio;
		GUI.Label(posStar,": " + Config.currentMISSION.starmsg + " " + Config.currentMISSION.starsigne2 + " " + Config.currentMISSION.star2 + " " + Config.currentMISSION.starunite,"GameLabelWin");
		
		posStar.y += 24 * Config.HeightRealRatio;
		posStar.x = boxX + boxW / 2 - starContentW/2;
		posStar.x = posStar.x + posStar.width + padStarL;
		posStar.x = posStar.x + posStar.width + padStarL;
		GUI.DrawTexture(posStar,starOn);
		posStar.x = posStar.x + posStar.width + 5 * Config.WidthRatio;
		GUI.Label(posStar,": Achieve the Mission","GameLabelWin");
		
		// The label colour is put back to white because the shared skin style is used by other
		// screens.
		GUI.skin.GetStyle("GameLabelWin").normal.textColor = Color.white;
		
		// controles
		int controlWidth = Mathf.RoundToInt(15 * Config.WidthRatio);
		// The three control hints come from the current mission, one below another at 20-unit
		// steps under the star rows.
		GUI.skin.GetStyle("GameLabelLoading").fontSize = controlWidth;
		Rect posControl = new Rect(boxX, posStar.y + 42*Config.HeightRealRatio, boxW, 16 * Config.HeightRatio);
		GUI.Label(posControl,Config.currentMISSION.introCam1,"GameLabelLoading");
		posControl.y += 20 * Config.HeightRealRatio;
		GUI.Label(posControl,Config.currentMISSION.introCam2,"GameLabelLoading");
		posControl.y += 20 * Config.HeightRealRatio;
		GUI.Label(posControl,Config.currentMISSION.introCam3,"GameLabelLoading");
	}//--fin drawLoadingBox--
	
	private bool isToggleSelected(int nb) {
		if (toggleSelectNb == nb)  return true;
		return false;
	}
	
	private void ShowSelectScreen(int page) {
		// Grille 2 x 5, nb mission par page = 10, numéro de départ = 10 * page
		int nbLigne = 2;
		int nbColonne = 5;
		int posDepart = 0;
		
		// Each page holds 10 missions, so page 1 shows the indexes 10 to 19; indexes past the end
		// of AllMissions end that row early.
		posDepart = nbLigne * nbColonne * page;
		
		Rect boxSelect = new Rect(selectPageInitX,selectPageInitY,selectPageWidth,selectPageHeight);
		GUI.DrawTexture(new Rect(AdSizeI6,selectPageInitY,Screen.width - AdSizeI6,selectPageHeight),fondTxt);
		GUI.DrawTexture(new Rect(AdSizeI6,selectPageInitY,Screen.width - AdSizeI6,4 * Config.HeightRealRatio),traitGrisTxt);
		
		float carW = 110 * Config.WidthRealRatio;
		float carH = 62.5f * Config.HeightRealRatio;
		// The gaps are equal around the tiles: with a panel 1000 wide and tiles 110 wide, (1000 -
		// 550) / 6 = 75 pixels between tiles and at both edges.
		float padW = Mathf.RoundToInt((boxSelect.width - nbColonne * carW)/(nbColonne+1));
		float padH = Mathf.RoundToInt((boxSelect.height - nbLigne * carH)/(nbLigne+1));
		// During the page-turn pause only the panel background and the top line are drawn, with no
		// tiles.
		if (isTrans > 0) return;
		int nbMission = 0;
		for (int iLigne = 0 ; iLigne < nbLigne ; iLigne++) {
			for (int i = 0 ; i < nbColonne ; i++) {
				/** traitement **/
				nbMission = i + nbColonne * iLigne + posDepart;
				if (nbMission >= Config.AllMissions.Count) break;
				// position Img change
				Rect pos = new Rect(Mathf.RoundToInt(boxSelect.x + padW + i * (padW + carW)), boxSelect.y + padH + iLigne * (padH + carH), carW, carH);
				Rect pos1 = new Rect(pos.x + 12.5f * Config.WidthRealRatio, pos.y + 5 * Config.HeightRealRatio, pos.width * 0.65f, pos.height * 0.85f);
				
				float starW = 19.375f * Config.WidthRealRatio;
				float starH = 19.375f * Config.HeightRealRatio;
				float padStar = 0;
				if (starW < starH) {
					padStar = Mathf.Floor((starH - starW) / 2);
					starH = starW;
				}
				
				Rect star0 = new Rect(pos.x + carW*0.8f, pos.y + starH*0 + 1.25f * Config.HeightRealRatio*1 + padStar,starW,starH);
				Rect star1 = new Rect(pos.x + carW*0.8f, pos.y + starH*1 + 1.25f * Config.HeightRealRatio*1 + padStar,starW,starH);
				Rect star2 = new Rect(pos.x + carW*0.8f, pos.y + starH*2 + 1.25f * Config.HeightRealRatio*1 + padStar,starW,starH);
				
				int starmoneywidth = Mathf.RoundToInt(13 * Config.WidthRealRatio);
				GUI.skin.GetStyle("SelectLabel").fontSize = starmoneywidth;
				Rect posMission = new Rect(pos.x + 2.5f * Config.WidthRealRatio,pos.y + pos.height/2 - starmoneywidth/2,starmoneywidth,starmoneywidth);
				
				bool etatVisi = false;
				// A mission from index 5 is unlocked if any of the five before it has at least one
				// star; for example index 7 checks the indexes 2 to 6. The first five are always
				// open, and index 29 and every mission in debug builds are forced open.
				if (nbMission >= 5) {
					etatVisi = false;
					for (int j=1 ; j <= 5; j++) {
						int prevStar = tabStar[nbMission - j];
						if (prevStar >= 1) etatVisi = true;
					}
				} else {
					etatVisi = true;
				}
				if (nbMission == 29) etatVisi = true; // dernière débloquée
				if (Config.DEBUG) etatVisi = true;
				
				// The toggle returns true while its tile is the selected one, so the dialog opens
				// only when the selection moves to a new tile: dialog 2 with the mission index for
				// an unlocked tile, dialog 1 for a locked one.
				if (GUI.Toggle(pos, isToggleSelected(nbMission) ,"","SelectBox")) {
					if (toggleSelectNb != nbMission) {
						audioClic.Play();
						if (etatVisi) {
							mySimpleDiag.currentMission = nbMission;
							mySimpleDiag.showDialog(2);
						} else {
							mySimpleDiag.showDialog(1);
						}
					}
					toggleSelectNb = nbMission;
				}
				if (isTrans > 0) continue; // affichage image lock ou image teaser
				if (etatVisi) {
					GUI.DrawTexture(pos1,(Texture2D)Resources.Load("mission/m" + Config.AllMissions[nbMission].Id.ToString()));
				} else {
					GUI.DrawTexture(pos1,(Texture2D)Resources.Load("mission/lock"));
				}
				// etoiles
				int star = tabStar[nbMission];
				if (star > 0) {
					GUI.DrawTexture(star0,starOn);
				} else {
					GUI.DrawTexture(star0,starOff);
				}
				if (star > 1) {
					GUI.DrawTexture(star1,starOn);
				} else {
					GUI.DrawTexture(star1,starOff);
				}
				if (star > 2) {
					GUI.DrawTexture(star2,starOn);
				} else {
					GUI.DrawTexture(star2,starOff);
				}
				
				int numSelect = nbMission + 1;
				if (numSelect > 9) { // affichage sur 2 lignes
					int nb10 = Mathf.FloorToInt((float) (numSelect/10));
					posMission.y -=  starmoneywidth/2;
					GUI.Label (posMission,nb10.ToString(),"SelectLabel");
					posMission.y += starmoneywidth * 0.9f; // pour caler le 1, hauteur et police fonction du second
					GUI.Label (posMission,(numSelect - 10*nb10).ToString(),"SelectLabel");
				} else {
					GUI.Label (posMission,numSelect.ToString(),"SelectLabel");
				}
			}
		}
	} // fin ShowSelectScreen
	
	
	/// <summary>
	/// Draws a full-width band with three square advert buttons centred on the screen, the middle
	/// one at half the width minus half an icon and the others one icon plus 30 units to each side.
	/// A tap logs an analytics event and opens that advert's URL, and the method returns the band's
	/// height.
	/// </summary>
	private float ShowIASPerso(float boxY) {
		float iconSize = 210 * Config.WidthRatio;
		float XLeft = Screen.width / 2 - iconSize * 1.5f - 30 * Config.WidthRatio;
		float YLeft = boxY + 10 * Config.HeightRealRatio;
		
		GUI.DrawTexture(new Rect(0,YLeft-10 * Config.HeightRealRatio,Screen.width,iconSize + 20 * Config.HeightRealRatio),fondTxt3);
		if (GUI.Button (new Rect(
				XLeft, 
				YLeft,
				iconSize,
				iconSize
		),"","PubBT1")) {
			GoogleAnalytics.Instance.LogEvent ("IASperso","pub1","",0);	
			Application.OpenURL(Config.ias_url1);
			if (Config.DEBUG) Debug.Log(Config.ias_url1);
		}
		
		XLeft = Screen.width / 2 - iconSize / 2;
		if (GUI.Button (new Rect(
				XLeft, 
				YLeft,
				iconSize,
				iconSize
		),"","PubBT2")) {
			GoogleAnalytics.Instance.LogEvent ("IASperso","pub2","",0);	
			Application.OpenURL(Config.ias_url2);
			if (Config.DEBUG) Debug.Log(Config.ias_url2);
		}
		
		XLeft += iconSize + 30 * Config.WidthRatio;
		if (GUI.Button (new Rect(
				XLeft, 
				YLeft,
				iconSize,
				iconSize
		),"","PubBT3")) {
			GoogleAnalytics.Instance.LogEvent ("IASperso","pub3","",0);	
			Application.OpenURL(Config.ias_url3);
			if (Config.DEBUG) Debug.Log(Config.ias_url3);
		}
		
		return iconSize + 20 * Config.HeightRealRatio;
	}//--fin ShowIASPerso--
}
