/*
 * Connects the game to the Facebook SDK. Awake starts SDK initialization, or logs an app
 * activation if the SDK is already up, and InitCallback logs the same activation once init
 * succeeds. ShareFacebook and InviteFacebook both build a store link from androidStorePath and
 * pass it, with the game text fields, to the SDK. Their callbacks mostly log the result, and a
 * successful share also sets the sharedOnFb preference to 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.Unity;

public class FBManager : MonoBehaviour 
{
	#region Overidden Methods

	/// <summary>
	/// FB.Init completes asynchronously, so when the SDK is not yet set up the activation waits for
	/// InitCallback instead of running here.
	/// </summary>
	void Awake() {
		if(!FB.IsInitialized) {
			// Initialize the Facebook SDK
			FB.Init(InitCallback, OnHideUnity);
		} else {
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();
		}
	}
	#endregion

	// Facebook Init Callback
	private void InitCallback () {
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp ();
		} else {
			Debug.Log ("Failed to Initialize the Facebook SDK");
		}
	}

	private void OnHideUnity (bool isGameShown) {
	}

	#region FB Auth methods
	private void LogInFacebook () {
		var perms = new List<string>(){"public_profile", "email", "user_friends"};
		FB.LogInWithReadPermissions(perms, AuthCallback);
	}

	private void AuthCallback (ILoginResult result) {
		if(FB.IsLoggedIn) {
			// AccessToken class will have session details
			var aToken = AccessToken.CurrentAccessToken;
			// Print current access token's User ID
			Debug.Log(aToken.UserId);
			// Print current access token's granted permissions
			foreach (string perm in aToken.Permissions) {
				Debug.Log(perm);
			}
		} else {
			Debug.Log("User cancelled login");
		}
	}
	#endregion

	#region FB Share methods
	// Share on Facebook
	public void ShareFacebook () {
		string linkToShare = string.Empty;

		linkToShare = "http://play.google.com/store/apps/details?id=" + androidStorePath;

		// The game fields are read at call time, so they must be filled in the Inspector first.
		// gameIconImageURL goes through the Uri constructor, which throws on an empty or malformed
		// string.
		FB.FeedShare (string.Empty, new System.Uri(linkToShare), gameTitle, gameCaption, gameDescription, new Uri (gameIconImageURL), string.Empty, ShareCallback);
	}

	// Facebook share callback method
	private void ShareCallback(IShareResult result) {
		// Cancelled or errored shares change nothing. Any other result counts as success whether
		// or not a post id came back. Only the first success writes sharedOnFb, so the flag goes
		// from 0 to 1 once and stays there.
		if (result.Cancelled || !String.IsNullOrEmpty(result.Error)) {
			Debug.Log("ShareLink Error: "+result.Error);
		} else if(!String.IsNullOrEmpty(result.PostId)){
			if (PlayerPrefs.GetInt(CoreData.sharedOnFb, 0) == 0) {
				Debug.Log(result.PostId);
				Debug.Log ("^^Share Successful^^");
				PlayerPrefs.SetInt (CoreData.sharedOnFb, 1);
			}
		} else {
			if (PlayerPrefs.GetInt(CoreData.sharedOnFb, 0) == 0) {
				Debug.Log ("^^^ShareLink SUCCESS!^^^");
				PlayerPrefs.SetInt (CoreData.sharedOnFb, 1);
			}
		}
	}
	#endregion

	#region FB Invite methods

	// Invite friends on Facebook
	public void InviteFacebook () {	
		
		string linkToInvite = string.Empty;
		linkToInvite = "http://play.google.com/store/apps/details?id=" + androidStorePath;

		FB.Mobile.AppInvite (new System.Uri(linkToInvite), new Uri (gameIconImageURL), InviteCallback);
	}

	// Facebook invite callback method
	private void InviteCallback (IAppInviteResult result) {
		// This callback only logs, and no invite outcome is stored.
		if (result.Cancelled || !String.IsNullOrEmpty(result.Error)) {
			Debug.Log("AppInvite Error: "+result.Error);
		} else if(!String.IsNullOrEmpty(result.RawResult)){
			Debug.Log(result.RawResult);
		} else {
			Debug.Log("AppInvite success!");
		}
	}
	#endregion

	#region Insert custom game data in these text fields
	public string androidStorePath = string.Empty;
	public string iOSStorePath = string.Empty;
	public string gameTitle = string.Empty;
	public string gameCaption = string.Empty;
	public string gameDescription = string.Empty;
	public string gameIconImageURL = string.Empty;
	#endregion
}
