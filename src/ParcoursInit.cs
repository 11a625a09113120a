/*
 * A waypoint node. nextId lists its successor nodes, isLastScoring marks where scoring ends, and
 * minDistanceOK is the distance at which the node counts as reached.
 */
using UnityEngine;

public class ParcoursInit : MonoBehaviour {
	
	public GameObject[] nextId;
	
	public bool isLastScoring = false;
	
	public float minDistanceOK = 10f;
}
