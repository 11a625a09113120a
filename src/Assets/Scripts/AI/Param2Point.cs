using UnityEngine;

// distances and angle from a point (and its heading) to a goal
public class Param2Point {

	public float distanceXZ;
	public float distanceY;
	public float angleXZ; // degrees from the heading to the goal, > 0 : goal on the right

	public void calculParam(Vector3 from, Vector3 to, float fromAngleY) {
		float dx = to.x - from.x;
		float dz = to.z - from.z;
		distanceXZ = Vector2.Distance(Vector2.zero, new Vector2(dx, dz));
		distanceY = to.y - from.y;
		float angleGoal = 0;
		if (distanceXZ > 0) angleGoal = Vector2.Angle(Vector2.up, new Vector2(dx, dz)) * Mathf.Sign(dx);
		angleXZ = Mathf.DeltaAngle(fromAngleY, angleGoal);
	}

	public float maxDistance() {
		return Mathf.Max(distanceXZ, Mathf.Abs(distanceY));
	}
}
