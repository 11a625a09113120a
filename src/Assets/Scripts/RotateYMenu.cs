using UnityEngine;

// turntable of the menu : shows the car of the selected page
public class RotateYMenu : MonoBehaviour {

	public GameObject[] allCars; // one car per page
	public float speed = 20; // degrees / sec

	void Update () {
		transform.Rotate(0, speed * Time.deltaTime, 0);
	}

	public void SetCarActive(int index) {
		for (int i = 0; i < allCars.Length; i++) {
			allCars[i].SetActive(i == index);
		}
	}
}
