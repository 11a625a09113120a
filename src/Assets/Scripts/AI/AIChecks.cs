/*
 * Holds one checkpoint of an AI path. Its child transforms are candidate target points, and nextId
 * links to the following checkpoint, so checkpoints form a chain that AIMain walks. getGoal picks
 * one child point, either at random or the one nearest the previous goal.
 */
using UnityEngine;

// AI PATH
public class AIChecks : MonoBehaviour {
		
	public AIChecks nextId;
	public float minDistanceOK = 20;
	private Transform[] allPos;		
	
	public Vector3 getGoal(int mode, Vector3 lastGoal){
		if (allPos.Length > 1){
			if (mode == 2) // mixt
				mode = Random.Range(0,2); // 0 ou 1 - 2 mixt
			
			if (nextId == null)
				mode = 0;
			
			if (mode == 0){ // random !
				// Index 0 of allPos is this object's own transform, so child points start at 1;
				// the int Random.Range excludes its upper bound.
				int randLit = Random.Range(1,allPos.Length);
				return allPos[randLit].position;
			}else { // Closer
				float tmpDist = Vector2.Distance(new Vector2(allPos[1].position.x,allPos[1].position.z), new Vector2(lastGoal.x,lastGoal.z));
				int tmpID = 1;
				for (int iz = 2; iz< allPos.Length;iz++){
					float cDist = Vector2.Distance(new Vector2(allPos[iz].position.x,allPos[iz].position.z), new Vector2(lastGoal.x,lastGoal.z));
					if (cDist < tmpDist){
						tmpDist = cDist;
						tmpID = iz;
					}
				}
				return allPos[tmpID].position;
			}
			
			
		}else if (allPos.Length == 1) {
			return allPos[0].position;
		}
		return Vector3.zero;
	} 
	
	void Awake(){
		allPos = GetComponentsInChildren<Transform>();
	}
	
	
}
