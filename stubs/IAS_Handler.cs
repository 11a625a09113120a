// Stand-in for the maker's IAS cross-promotion ad plugin: the banner holder on the "IASAdvert" prefab.
using UnityEngine;

public class IAS_Handler : MonoBehaviour {
	public int bannerID = 0;
}
