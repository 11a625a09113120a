using UnityEngine;

// race against the AI : player's checkpoints in order, laps and position
public class RaceCheckpoint : MonoBehaviour {

	public CheckWarn firstCheck; // the last one (nextCheck null) is the finish line
	CheckWarn currentCheck;

	Write myWrite;
	WinLostGui myWinLostGui;
	AudioSource myAudioOk;
	bool isFinnished;

	void Awake() {
		isFinnished = false;
		Config.winScore = "0";
		Config.currentScore = 0; // laps done
		Config.currentScore2 = 1; // position
		currentCheck = firstCheck;
		myWrite = (Write)GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myWinLostGui = (WinLostGui)GameObject.Find("WinLostBox").GetComponent(typeof(WinLostGui));
		myAudioOk = audio;
	}

	void Start () {
		currentCheck.startClignote();
		myWrite.ecrireTopLeft("Finish the race (" + Config.currentMISSION.opt1 + " laps)");
	}

	public void validCheckPoint() {
		if (Config.Step != Config.stepInGame || isFinnished) return;
		// currentScore is a float. Rounded, it indexes AIPassCheckByTour, so that list needs an
		// entry for every lap up to opt1 - 1.
		int lap = Mathf.RoundToInt(Config.currentScore);

		// position : the AI cars already there on this lap, plus me
		Config.currentScore2 = currentCheck.AIPassCheckByTour[lap].listAiCar.Count + 1;
		currentCheck.stopClignote();
		if (myAudioOk) myAudioOk.Play();

		if (currentCheck.nextCheck != null) {
			currentCheck = currentCheck.nextCheck;
		} else {
			Config.currentScore++;
			// Passing the last checkpoint of lap opt1 ends the race before firstCheck is lit
			// again. With opt1 = 3, the third pass wins.
			if (Config.currentScore >= Config.currentMISSION.opt1) {
				missionOK();
				return;
			}
			currentCheck = firstCheck;
		}
		currentCheck.startClignote();
	}

	void missionOK() {
		isFinnished = true;
		Config.currentScore = Config.currentMISSION.opt1 - 1; // last lap shown
		float pos = Config.currentScore2;
		// A lower position earns more stars.
		if (pos <= Config.currentMISSION.star3) {
			Config.winNbStar = 3;
		} else if (pos <= Config.currentMISSION.star2) {
			Config.winNbStar = 2;
		} else {
			Config.winNbStar = 1;
		}
		Config.winScore = Mathf.RoundToInt(pos).ToString();
		Config.Step = Config.stepFin;
		myWinLostGui.ShowResultBox(true, Config.winNbStar, Config.winScore);
	}
}
