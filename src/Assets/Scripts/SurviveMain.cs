/*
 * Runs the survive mission: life starts at 100 in currentScore, and missionOK turns the rounded
 * remaining life into stars and shows the win box.
 */
using UnityEngine;

// survive : reach the pad with as much life as possible (life in currentScore, %)
public class SurviveMain : MonoBehaviour {

	private WinLostGui myWinLostGui;

	void Start () {
		Config.currentScore = 100;
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
	}

	public void missionOK() {
		float myResult = Mathf.Round(Config.currentScore);
		// Higher life wins. With star3 = 80 and star2 = 50, a life of 64.6 rounds to 65 and gives
		// 2 stars.
		if (myResult >= Config.currentMISSION.star3) {
			Config.winNbStar = 3;
		} else if (myResult >= Config.currentMISSION.star2) {
			Config.winNbStar = 2;
		} else {
			Config.winNbStar = 1;
		}
		Config.winScore = myResult.ToString();
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}
}
