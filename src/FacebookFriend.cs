/*
 * Holds one friend's name, id and app-installed flag read from a Hashtable, and loads the friend's
 * profile picture in two steps: a Graph API lookup for the picture URL, then a download into
 * picture.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class FacebookFriend
{
	public string name;
	public Texture2D picture;
	public bool installedApp;
	public string id;
	
	public FacebookFriend(Hashtable data)
	{	
		// installedApp is true whenever the "installed" key is present, whatever its value.
		this.installedApp = data.ContainsKey("installed");
		this.name = data["name"].ToString();
		this.id = data["id"].ToString();
	}
	
	public IEnumerator LoadImage ()
	{
		yield return new WaitForSeconds(1.0f);
		Facebook.instance.graphRequest (this.id + "?fields=picture", HTTPVerb.GET, delegate (string error, object obj){
			if (error != null) {
				Debug.Log ("GraphAPI error " + error);
			} else {
				if (obj != null) {
					Hashtable tableFriend = obj as Hashtable;
					if (tableFriend != null) {			
						Hashtable tablePicture = tableFriend["picture"] as Hashtable;
						Hashtable tableData = tablePicture["data"] as Hashtable;
						
						string pictureURL = tableData["url"].ToString();

						// This class is not a MonoBehaviour, so the download coroutine runs on
						// GameCore.inst.
						GameCore.inst.StartCoroutine(LoadImage(pictureURL));
					} else {
						Debug.Log ("Null tableFriend?");
					}
				}			
			}
		});
	}
	
	private IEnumerator LoadImage (string url)
	{
		WWW www = new WWW (url);
		yield return www;		
		// picture stays null until this download completes.
		picture = www.texture;
	}
}
