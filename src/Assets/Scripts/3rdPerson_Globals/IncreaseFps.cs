/*
 * Adds an empty Awake hook and does no work of its own.
 */
using UnityEngine;

public class IncreaseFps : MonoBehaviour {
	
	void Awake()
	{
	}
}
