using UnityEngine;

// one fire of the water bomber mission : put out by the falling water
public class CanadairFire : MonoBehaviour {

	public float isLife = 1; // > 0 : burning

	void OnTriggerEnter(Collider check) {
		// Once out, a fire never relights or counts again.
		if (isLife <= 0) return;
		if (check.particleEmitter != null && check.particleEmitter.emit) { // water falling
			isLife = 0;
			if (particleEmitter) particleEmitter.emit = false;
		}
	}
}
