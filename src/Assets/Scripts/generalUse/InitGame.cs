using UnityEngine;

// InitGame : script of the first scene, sets Config then loads the menu
public class InitGame : MonoBehaviour {

	public GUISkin guiskin;

	void Start () {
		Init();
		Application.LoadLevel("Menu");
	}

	private void Init() {
		// scaling
		Config.WidthRatio = Screen.width / Config.FictifWidth;
		Config.HeightRatio = Screen.height / Config.FictifHeight;
		Config.WidthRealRatio = Mathf.Min(Config.WidthRatio, Config.HeightRatio); // no stretch
		Config.HeightRealRatio = Config.WidthRealRatio;
		Config.guiskin = guiskin;

		InitMissions.setAllMissions();

		// settings saved by the menu, the dialogs and the result panel
		Config.PadMode = PlayerPrefs.GetInt("pad", Config.PadMode);
		Config.SelectPage = PlayerPrefs.GetInt("selectpage", Config.SelectPage);
		Config.PubProvider = PlayerPrefs.GetInt("pubprovider", Config.PubProvider);
		Config.muteAll = PlayerPrefs.GetInt("muteall", 0) == 1;
		Config.leftHand = PlayerPrefs.GetInt("lefthand", 0) == 1;
		Config.forceLOWFPS = PlayerPrefs.GetInt("forcelowfps", 0) == 1;
		Config.LOW_FPS = PlayerPrefs.GetInt("lowfps", 0) == 1 || Config.forceLOWFPS;
		Config.VERY_LOW_FPS = PlayerPrefs.GetInt("verylowfps", 0) == 1;
		AudioListener.pause = Config.muteAll;

		Config.isInitailzed = true;
	}
}
