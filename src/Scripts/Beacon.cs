/*
 * Moves every BeaconRing child down at Speed units per second. A ring that falls below minY is
 * wrapped up by maxY-minY, so the rings scroll in an endless loop.
 */
using UnityEngine;

public class Beacon : MonoBehaviour {
	private BeaconRing[] allRing;
	public float Speed=200f;
	public float minY;
	public float maxY;
	private Vector3 pos=Vector3.zero;
	
	void Start () {
	allRing=GetComponentsInChildren<BeaconRing>();
	}
	
	// Update is called once per frame
	void Update () {
	foreach(BeaconRing br in allRing) {
		pos=br.transform.position;
		pos.y-=Time.deltaTime*Speed;
		// Keeps the overshoot: with minY 0 and maxY 10, a ring at -0.5 moves to 9.5.
		if(pos.y<minY) pos.y+=maxY-minY;
		br.transform.position=pos;
		}
	}
}
