using UnityEngine;

// commands of the AI copter : sets the forces of AiPhysique and runs it
public class AiMove : MonoBehaviour {

	private AiPhysique physiqueAi;

	void Awake() {
		physiqueAi = (AiPhysique)gameObject.GetComponent(typeof(AiPhysique));
	}

	void FixedUpdate() {
		physiqueAi.FixedUpdateMe();
	}

	void Update() {
		physiqueAi.UpdateMe();
	}

	public void Tourner(float sign) { // rotation
		physiqueAi.setForce(1, sign);
		physiqueAi.setGoalRotY(sign);
	}

	public void Altitude(float sign) {
		physiqueAi.setForce(2, sign);
	}

	public void Avancer(float force) { // forward
		physiqueAi.setForce(3, force);
		physiqueAi.setGoalRotZ(force);
	}

	public void AllStop() {
		Tourner(0);
		Altitude(0);
		Avancer(0);
	}
}
