/*
 * Caches profile pictures and names per id in PlayerPrefs. A picture is a base64 PNG under one
 * prefixed key, with its width and height under two more, and a name goes under a fourth. The
 * Request methods skip ids already cached; otherwise a coroutine downloads the image and saves it
 * only if there was no error and a texture came back. The user's own picture is kept under the
 * fixed id "me". The instance is set in Start, so GetInstance returns null before that.
 */
using UnityEngine;
using System.Collections;
using System;

public class UserProfileImageManager : MonoBehaviour {
	
	//instance
	private static UserProfileImageManager _instance;

	//log constants
	private const string LOG_PREFIX = "MY_UserProfileImageManager ";
	//prefix for all keys
	private const string USER_PROFILE_IMAGE_RECORD_PREFIX = "UserProfileImageRecordPre-";
	private const string USER_PROFILE_IMAGE_WIDTH_PREFIX = "UserProfileImageWidthPre-";
	private const string USER_PROFILE_IMAGE_HEIGHT_PREFIX = "UserProfileImageHeightPre-";
	private const string USER_PROFILE_NAME_PREFIX = "UserProfileNamePre-";
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	//instance get
	public static UserProfileImageManager GetInstance(){
		return _instance;
	}
	
	//get the friend name
	public string GetFriendNameById(string fid){
		// A missing or empty name is shown as "...".
		string name = PlayerPrefs.GetString(USER_PROFILE_NAME_PREFIX+fid,string.Empty);
		if(name==null || name.Equals(string.Empty)){
			return "...";
		}
		return name;
	}
	
	//to test the image is have or not
	public bool IsHaveProfile(string fid){
		// Only the image string decides presence; the width and height keys are not checked.
		string str = PlayerPrefs.GetString(USER_PROFILE_IMAGE_RECORD_PREFIX+fid,string.Empty);
		if(str==null || str.Equals(string.Empty)){
			return false;
		}else{
			return true;
		} 
		
	}
	
	//get a image by a facebook id
	public Texture2D GetProfile(string fid){
		string str = PlayerPrefs.GetString(USER_PROFILE_IMAGE_RECORD_PREFIX+fid,null);
		if(str==null || str.Equals(string.Empty)){
			return null;
		}
		// GetInt returns 0 for an absent key, but LoadImage resizes the texture to the decoded PNG
		// anyway.
		int width = PlayerPrefs.GetInt(USER_PROFILE_IMAGE_WIDTH_PREFIX+fid);
		int height =  PlayerPrefs.GetInt(USER_PROFILE_IMAGE_HEIGHT_PREFIX+fid);
		
		// FromBase64String throws on a malformed stored string.
		byte[] bytes =Convert.FromBase64String(str);
		Texture2D tex = new Texture2D(width,height);
		tex.LoadImage(bytes);
		return tex;
	}
	
	//save the friend name
	public void SaveFriendName(string fid,string name){
		PlayerPrefs.SetString(USER_PROFILE_NAME_PREFIX+fid,name);
		PlayerPrefs.Save();
	}
	
	//save a image by a facebook id
	public void SaveProfile(string fid,Texture2D texture){
		Debug.Log("UserProfileImageManager  SaveProfile  enter");
		byte[] textureBytes=texture.EncodeToPNG();
		// Base64 lets PlayerPrefs store the PNG as a string, at about four thirds of its byte
		// size.
		string str = Convert.ToBase64String(textureBytes);
		Debug.Log("UserProfileImageManager  SaveProfile length="+str.Length);
		
		PlayerPrefs.SetString(USER_PROFILE_IMAGE_RECORD_PREFIX+fid,str);
		PlayerPrefs.SetInt(USER_PROFILE_IMAGE_WIDTH_PREFIX+fid,texture.width);
		PlayerPrefs.SetInt(USER_PROFILE_IMAGE_HEIGHT_PREFIX+fid,texture.height);
		Debug.Log("UserProfileImageManager  SaveProfile width="+texture.width);
		Debug.Log("UserProfileImageManager  SaveProfile width="+texture.height);
		
		// Save writes the prefs to disk now rather than at quit.
		PlayerPrefs.Save();

	}
	
	public void RequestProfileByMyID(string fid)
	{
		// This checks the "me" key, not fid, so once any picture is saved under "me", later calls
		// fetch nothing for any fid.
		if(IsHaveProfile("me"))
		{
			return;
		}
		StartCoroutine(RequestProfileByMyIDCo(fid));
	}
	
	IEnumerator RequestProfileByMyIDCo(string fid)
	{
		// The request is built from fid, but the result is saved under "me".
		string url = "https://graph.facebook.com/"+fid+"/picture";
		WWW www = new WWW(url);
		// Yielding the WWW resumes the coroutine once the download ends, whether it succeeds or
		// fails.
		yield return www;
		Debug.Log("RequestProfileByURLCo  www error == "+www.error);
		if(string.IsNullOrEmpty(www.error) && www.texture!=null)
		{
			SaveProfile("me",www.texture);
		}
	}
	
	//Request from the url
	public void RequestProfileByURL(string fid,string url)
	{
		Debug.Log("MY_UserProfileImageManager RequestProfileByURL  fid="+fid);
		if(IsHaveProfile(fid))
		{
			Debug.Log("MY_UserProfileImageManager RequestProfileByURL  fid have the profile");
			return;
		}
		StartCoroutine(RequestProfileByURLCo(fid,url));
	}
	
	IEnumerator RequestProfileByURLCo(string fid,string url)
	{
		Debug.Log("MY_UserProfileImageManager RequestProfileByURLCo  fid="+fid);
		WWW www = new WWW(url);
		yield return www;
		Debug.Log("MY_UserProfileImageManager RequestProfileByURLCo  www error == "+www.error);
		if(string.IsNullOrEmpty(www.error) && www.texture!=null)
		{
			// The image is saved under the given fid, and failed requests leave nothing cached, so
			// a later call tries again.
			SaveProfile(fid,www.texture);
		}
	}
	
	public void LoadFriendImgFromID(string fid)
	{
		Debug.Log("MY_UserProfileImageManager LoadFriendImgFromID  fid="+fid);
		if(IsHaveProfile(fid))
		{
			Debug.Log("MY_UserProfileImageManager LoadFriendImgFromID  fid have the profile");
			return;
		}
	}
}
