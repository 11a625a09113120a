// Stand-in for the maker's IAS cross-promotion ad plugin: no banner is ever fetched.
using UnityEngine;

public class IAS_Manager {
	public static IAS_Manager Instance = new IAS_Manager();

	public void ResetMainBanners() {
		Debug.Log("IAS banners reset");
	}
}
