/*
 * Slides an object in along x and then keeps it gently bobbing and tilting. ShowIt restores the
 * pose saved in Awake, puts the object at x = -13 times sens and sets Step to 0. Update eases x
 * toward 0 in that step. It then switches to Step 1, where sums of sine waves over a running
 * counter add small moves and turns, mirrored by a random sign.
 */
using UnityEngine;

public class AircraftChange : MonoBehaviour {
		public float currentX = 0f;
		private float hideX = 13f;
		private float showX = 0f;
		public int Step = -2;
		private int sign = 1;
		private Quaternion initRot = Quaternion.identity;
		private Vector3 initPos = Vector3.zero;
		private int Sens = 0;
		private float velocity = 0f;
		private float countPI=0f;
	
    void Awake () {
    if(initRot == Quaternion.identity) {
			initRot = transform.rotation;
		}
		if(initPos == Vector3.zero) {
				initPos = transform.localPosition;
		}
    }
    
	void Update () {
	if(Step == 0) {
		// Smooth time of 0.17 s; once x is within 0.01 of zero it snaps to showX (0) and the idle
		// motion starts.
		currentX = Mathf.SmoothDamp(currentX,0f,ref velocity,0.17f);
		if(Mathf.Abs(currentX) < 0.01f) {
			Step = 1;
			// The value from Utils.nbRandomSens multiplies both the translation and the rotation
			// below, so it flips the direction of the whole idle motion.
			sign = Utils.nbRandomSens();
			currentX = showX;
		}
		Vector3 pos = transform.position;
		pos.x = currentX;
		transform.position = pos;
	}
	else {
		// The counter advances 2 per second and drives every sine below.
		countPI += Time.deltaTime*2f;
		// Two sine waves at 0.25 and 0.4 of the counter give an irregular vertical drift; the
		// divisors keep each frame's step tiny.
		transform.Translate(sign*new Vector3(0f,Mathf.Sin(countPI*0.25f)/700f+Mathf.Sin(countPI*0.4f)/750f,0f));
		transform.Rotate(sign*new Vector3(Mathf.Sin(countPI*0.6f)/40f+Mathf.Sin(countPI*0.4f)/50f,0f,Mathf.Sin(countPI)/40f+Mathf.Sin(countPI*0.85f)/45f));
	}
   }
   
   public void ShowIt (int sens) {
   transform.rotation = initRot;
   transform.localPosition = initPos;
   Sens = sens;
   gameObject.SetActive(true);
   currentX = -hideX*Sens;
   Step = 0;
   }
   public void HideIt (int sens) {
    gameObject.SetActive(false);
   }
}
