// Stand-in for the vehicle-physics asset that drives the cars: a small working vehicle.
using UnityEngine;

public class CarControl : MonoBehaviour {
	public float motorInput = 0; // -1..1
	public float steerInput = 0; // -1..1, positive to the right
	public float brakeInput = 0; // 0..1
	public float acceleration = 10f; // m/s2 at full throttle
	public float brakeDecel = 20f; // m/s2 at full brake
	public float turnRate = 4f; // degrees per second, per m/s, at full steer
	public float maxSpeed = 30f; // m/s, the top speed

	void FixedUpdate () {
		Rigidbody body = rigidbody;
		if (body == null) return;
		float dt = Time.fixedDeltaTime;
		Vector3 v = body.velocity;
		v = v + transform.forward * (motorInput * acceleration * dt);
		if (v.magnitude > maxSpeed) v = v.normalized * maxSpeed;
		float slow = brakeInput * brakeDecel * dt;
		v = v.magnitude <= slow ? Vector3.zero : v - v.normalized * slow;
		float speed = Vector3.Dot(v, transform.forward);
		float turn = steerInput * turnRate * speed * dt;
		transform.Rotate(0, turn, 0, Space.World);
		body.velocity = Quaternion.AngleAxis(turn, Vector3.up) * v;
	}
}
