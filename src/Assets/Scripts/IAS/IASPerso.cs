/*
 * Fetches a pipe-separated list from a web endpoint when the scene starts and parses it into
 * IASOne entries. Start issues the request and a coroutine waits for it. On success LoadIAS fills
 * allIAS, copies texts and links of the first three entries into static Config fields, and starts
 * four image downloads. Each image is stored in its Config texture slot when it arrives. A failed
 * request is only logged in debug builds and leaves Config untouched.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IASPerso : MonoBehaviour {
	
	/// <summary>
	/// Replaced with an empty list in each Start and filled only after the response is parsed, so
	/// readers see it empty until then.
	/// </summary>
	public static List<IASOne> allIAS=null;
	
    void Start () {
		//Call web
		allIAS=new List<IASOne>();
		string url="http://www.northwind.example/IAS/IAS.php";
        WWW www = new WWW(url);
        StartCoroutine(WaitForGetRequest(www,0));
	}
	
	//IEnumerator, for doing all the thing you know in a coroutine
    private IEnumerator WaitForGetRequest (WWW  www,int type) {
		//You wait for the www to finish
        yield return www;
         
        if( www.error == null ) {
			LoadIAS(www.text);
		}
		else if(Config.DEBUG) {
			Debug.Log ("IASPerso Error : "+www.error);
		}
	}
	
	//Compute the string we get from the request
	private void LoadIAS(string response) {
	// An empty response adds nothing, and the count check below then leaves Config unchanged.
	if(response.Length>0) {
	string[] allLines= response.Split('\n');
			// The last part produced by the split is never parsed. For example, "a|..\nb|..\n"
			// splits into three parts and only the first two become entries.
			for (int i=0 ; i < allLines.Length-1; i++) {
				string line=allLines[i];
				string[] allItems=line.Split('|');
				IASOne newIAS=new IASOne();
				if(allItems.Length > 0) {
					newIAS.ID=allItems[0];
				}
				if(allItems.Length > 1) {
					newIAS.LinkAndroid=allItems[1];
				}
				if(allItems.Length > 2) {
					newIAS.LinkIos=allItems[2];
				}
				if(allItems.Length > 3) {
					newIAS.ImagePub=allItems[3];
				}
				if(allItems.Length > 4) {
					newIAS.ImageIcon=allItems[4];
				}
				if(allItems.Length > 5) {
					newIAS.txt1=allItems[5];
				}
				if(allItems.Length > 6) {
					newIAS.txt2=allItems[6];
				}
				if(allItems.Length > 7) {
					newIAS.txt3=allItems[7];
				}
				
				//Check if not self
				if(newIAS.ID != Config.ID  && allItems.Length > 7) {
				allIAS.Add(newIAS);
				}
			}
	}
		//Get 4 images
		if(allIAS.Count > 2) {
			Config.ias_line1=allIAS[0].txt1;
			Config.ias_line2=allIAS[0].txt2;
			Config.ias_line3=allIAS[0].txt3;
			
			// The slot number picks the Config texture in WaitForGetRequestImage: 0 is the icon
			// and 1 to 3 are the images.
			DownloadImage(allIAS[0].ImageIcon,0);
			Config.ias_url1=allIAS[0].LinkAndroid;
			DownloadImage(allIAS[0].ImagePub,1);
			
			Config.ias_url2=allIAS[1].LinkAndroid;
			DownloadImage(allIAS[1].ImagePub,2);
			
			Config.ias_url3=allIAS[2].LinkAndroid;
			DownloadImage(allIAS[2].ImagePub,3);
			}
	}
	
	private void DownloadImage(string url, int currentTexture) {
	WWW www = new WWW(url);
        StartCoroutine(WaitForGetRequestImage(www,currentTexture));
	
	}
	
	
	private IEnumerator WaitForGetRequestImage (WWW  www, int currentTexture) {
		//You wait for the www to finish
        yield return www;
         
        // A failed image download leaves its slot unchanged and logs nothing.
        if( www.error == null ) {
			if(currentTexture==0) Config.ias_imageicon1=www.texture;
			if(currentTexture==1) Config.ias_image1=www.texture;
			if(currentTexture==2) Config.ias_image2=www.texture;
			if(currentTexture==3) Config.ias_image3=www.texture;
		}
	}
}
