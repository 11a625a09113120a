/*
 * Destroys each object in allGameObject on Awake and sets the pixel light count to 0. Two public
 * methods switch the main camera between vertex-lit and forward rendering, both keeping zero pixel
 * lights.
 */
using UnityEngine;

public class DetailShow : MonoBehaviour {
	public GameObject[] allGameObject;
	private Terrain myTerrain;
	private Transform watterEffect;
	private GameObject myOmbre;
	private GameObject myTerrainObj;
	private Transform lightEffect;
	private Ombre myOmbreScript;
	
	void Awake () {
	QualitySettings.pixelLightCount=0;
	hideDetail();
	}
	
	public void hideDetail() {
	foreach(GameObject go in allGameObject) {
    	// Unity performs Destroy at the end of the current frame, not immediately.
    	Object.Destroy(go);
    	}
	}
   
	public void setLowQuality() {
	QualitySettings.pixelLightCount = 0;
	Camera.main.renderingPath = RenderingPath.VertexLit;
	}
	
	public void setHighQuality() {
	QualitySettings.pixelLightCount = 0;
	Camera.main.renderingPath = RenderingPath.Forward;
	}
}
