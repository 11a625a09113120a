using UnityEngine;

// follow camera of the player : behind the car, turned by the pads, forced by a mission
public class CameraMove : MonoBehaviour {

	public float distance = 9;
	public float height = 3.5f;
	public float pitch = 12; // degrees, looking down
	public float resetSpeed = 3;

	private Transform target;
	private Vector3 rotateLive = Vector3.zero; // from the pads
	private bool resetView = true;
	private Vector3 forceAngle = Vector3.zero;
	private bool isForced = false;

	void Start () {
		target = GameObject.Find("Player").transform;
	}

	void LateUpdate () {
		if (Config.Step == Config.stepIntroCam) return;
		if (resetView) rotateLive = rotateLive * Mathf.Max(0, 1 - resetSpeed * Time.deltaTime);
		Vector3 angle = isForced ? forceAngle : rotateLive;
		Quaternion rot = Quaternion.Euler(pitch + angle.x, target.eulerAngles.y + angle.y, 0);
		transform.position = target.position + Vector3.up * height - rot * new Vector3(0, 0, distance);
		transform.LookAt(target.position + Vector3.up * (height / 2));
	}

	public void setResetView(bool b) {
		resetView = b;
	}

	public void setRotate(Vector3 rotate) { // delta from the pads
		rotateLive = rotateLive + rotate;
		rotateLive.x = Mathf.Clamp(rotateLive.x, -pitch, 60);
	}

	public void ForceAngleCamLive(Vector3 angle) {
		forceAngle = angle;
		isForced = true;
	}

	public void ForceAngleCamLiveStop() {
		isForced = false;
	}
}
