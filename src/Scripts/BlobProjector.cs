/*
 * Each frame keeps this object 50 units above Target and copies only Target's y angle, leaving its
 * own x and z angles. It also runs in the editor because of ExecuteInEditMode.
 */
using UnityEngine;
using UnityEngine;

[AddComponentMenu("Effects/Blob Projector")]
[ExecuteInEditMode]
public class BlobProjector : MonoBehaviour
{
	public Transform Target;
	Transform thisTransform;
	
	void Start () {
	// Cached here; Update relies on Start having run first.
	thisTransform = transform;
	}
	
	void Update () {
		// Set position.
		Vector3	position	= Target.position;
				position.y += 50;
		thisTransform.position = position;

		// Set rotation to only y angle.
		Vector3	angles		= thisTransform.eulerAngles;
				angles.y	= Target.eulerAngles.y;
		thisTransform.eulerAngles = angles;
	}
}
