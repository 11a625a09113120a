/*
 * Runs the pedestrian mission: a countdown from opt1 seconds that fails the mission at zero, and a
 * running count of knocked-down walkers among the AIMain children. missionOK scores that count,
 * where fewer is better.
 */
using UnityEngine;

// pedestrians : reach the pad in time without hitting the pedestrians (AI walkers)
public class PedesMain : MonoBehaviour {

	private AIMain[] allPedes;
	private Write myWrite;
	private WinLostGui myWinLostGui;
	private float timeLeft;

	private string Msg1 = "Go to the accident location";

	void Start () {
		Config.currentScore = 0;
		timeLeft = Config.currentMISSION.opt1;
		Config.winScore = timeLeft.ToString("F1");
		allPedes = GetComponentsInChildren<AIMain>();
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myWrite.ecrireTopLeft(Msg1, 0, true);
	}

	void Update() {
		// Time and hits only advance while the game step is in play.
		if (Config.Step != Config.stepInGame) return;
		int hit = 0;
		foreach (AIMain pedes in allPedes) {
			// A walker counts as hit while its inWater flag is set.
			if (pedes.inWater) hit++; // knocked down
		}
		Config.currentScore = hit;
		timeLeft -= Time.deltaTime;
		// When the time runs out, it is clamped to 0, the failure reason is written, and the
		// result box shows a loss.
		if (timeLeft <= 0) {
			timeLeft = 0;
			myWrite.hasFailedExplication = true;
			myWrite.failedExplication = "Time is over...";
			Config.Step = Config.stepFinFailed;
			myWinLostGui.ShowResultBox(false, 0, "");
		}
		Config.winScore = timeLeft.ToString("F1");
	}

	public void missionOK() {
		float myResult = Mathf.Round(Config.currentScore);
		// Lower counts win. With star3 = 0 and star2 = 1, 0 hits gives 3 stars, 1 hit gives 2 and
		// 2 hits give 1.
		if (myResult <= Config.currentMISSION.star3) {
			Config.winNbStar = 3;
		} else if (myResult <= Config.currentMISSION.star2) {
			Config.winNbStar = 2;
		} else {
			Config.winNbStar = 1;
		}
		Config.winScore = myResult.ToString();
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}
}
