/*
 * Stores one incoming Facebook request and splits its info string into data and type. It loads the
 * sender's profile picture the same two-step way: a Graph API call for the URL, then a coroutine
 * download.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class FacebookRequest
{
	public string message;
	public string senderFbId;
	public string senderName;
	public string requestType;
	public string requestId;
	public string requestData;
	public Texture2D picture;
	
	public FacebookRequest (string message, string senderFbId, string senderName, string info, string requestId)
	{
		this.message = message;
		this.senderFbId = senderFbId;
		this.senderName = senderName;
		// With null info, requestType and requestData stay null.
		if (info != null) {
			// For example, info "5,gift" gives requestData "5" and requestType "gift". Any other
			// number of commas yields "TEST" and "-1".
			if (info.Split(',').Length==2){
				this.requestType = info.Split(',')[1];
				this.requestData = info.Split(',')[0];
			}else{
				this.requestType = "TEST";
				this.requestData = "-1";
			}
			
		}
		this.requestId = requestId;
	}
	
	public IEnumerator LoadImage ()
	{
		yield return new WaitForSeconds(1.0f);
		// On a Graph API error or a null result, nothing is downloaded and picture stays null.
		Facebook.instance.graphRequest (this.senderFbId + "/?fields=picture", HTTPVerb.GET, delegate (string error, object obj){
			if (error != null) {
				Debug.Log ("GraphAPI error " + error);
			} else {
				if (obj != null) {
					Hashtable tableRequest = obj as Hashtable;
					if (tableRequest != null) {			
						Hashtable tablePicture = tableRequest["picture"] as Hashtable;
						Hashtable tableData = tablePicture["data"] as Hashtable;
						
						string pictureURL = tableData["url"].ToString();
	
						GameCore.inst.StartCoroutine(LoadImage(pictureURL));
					} else {
						Debug.Log ("Null tableRequest?");
					}
				}			
			}
		});
	}
	
	private IEnumerator LoadImage (string url)
	{
		WWW www = new WWW (url);
		yield return www;		
		picture = www.texture;
	}
}
