using UnityEngine;

// transport : stars picked up (opt1 = 1) or tennis balls kept, counted when the pad is reached (EndMission shows the result)
public class TransportMain : MonoBehaviour {

	void Start () {
		Config.winScore = "0";
		Config.currentScore = 0; // balls lost
		Config.currentScore2 = 0; // stars
	}

	public void missionOK() {
		// opt1 1 scores stars picked up; otherwise balls kept out of 3, so 1 lost gives 2. More
		// than 3 lost goes below zero.
		float myResult = Config.currentMISSION.opt1 == 1 ? Config.currentScore2 : 3 - Config.currentScore;
		if (myResult >= Config.currentMISSION.star3) {
			Config.winNbStar = 3;
		} else if (myResult >= Config.currentMISSION.star2) {
			Config.winNbStar = 2;
		} else {
			Config.winNbStar = 1;
		}
		Config.winScore = myResult.ToString();
	}
}
