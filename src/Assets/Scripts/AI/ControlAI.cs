using UnityEngine;

// v2
// to optimize AI following number of active AIs according to distance from Player
public class ControlAI : MonoBehaviour {

	// get all AI on start
	private AIMain[] allAI;
	public Transform myPlayer;
	
	void Awake(){
		allAI = GameObject.FindObjectsOfType<AIMain>();
	}
	
	// 1/2 deactivate all, re-activate by distance in Update
	void Start () {
		// Every AI starts disabled. Update only ever enables them, never disables them again.
		for (int i = 0;i<allAI.Length;i++){
			allAI[i].gameObject.SetActive(false);
		}
	}
	
	// 2/2 activate monitors distance with AI & player
	void Update () {
		for (int i = 0;i<allAI.Length;i++){
			// AIs destroyed since Awake compare equal to null here.
			if (allAI[i] == null)
				continue;
			
			if (!allAI[i].gameObject.activeSelf){
				// The test is a strict less-than, so an AI with waitBeginDist 0 is never enabled.
				if (Vector2.Distance(new Vector2(myPlayer.position.x,myPlayer.position.z), new Vector2(allAI[i].transform.position.x,allAI[i].transform.position.z)) < allAI[i].waitBeginDist){
					allAI[i].gameObject.SetActive(true);
				}
			}
		}
	}
}
