/*
 * Lets a player sign in with Facebook and passes the resulting access token to Parse. Parse then
 * reports success or failure through the shared LoginManager. Whenever the login screen opens
 * again, any Facebook session is logged out.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Parse;
using Facebook.Unity;

public class FacebookLogin : MonoBehaviour
{
	public Button fbButton;
	public Text orText;

	private List<string> perms = new List<string>(){"public_profile", "email"};
	public bool active = true;
	
	private void Awake()
	{
		
		if (!active) {
			fbButton.gameObject.SetActive(false);
			orText.gameObject.SetActive(false);
			return;
		}

		if (!FB.IsInitialized) {
			// The button becomes interactable only after the SDK reports that it is initialised.
			FB.Init(InitCallback);
		} else {
			// Already initialized, signal an app activation App Event
			InitCallback();
			FB.ActivateApp();
		}
		
		LoginManager.OnOpen += Logout;
	}
	private void InitCallback()
	{
		fbButton.interactable = true;
	}
	
	public void Login()
	{
		FB.LogInWithReadPermissions(perms, AuthCallback);
	}

	private void Logout()
	{
		if (FB.IsLoggedIn) {
			FB.LogOut();
		}
	}
	
	 void AuthCallback(ILoginResult result) 
	{
		if (FB.IsLoggedIn) {
			AccessToken token = AccessToken.CurrentAccessToken;
			LoginManager.instance.isLoading = true;
			// The continuation only calls LoginManager methods, which set fields that
			// LoginManager.Update acts on in a later frame.
			ParseFacebookUtils.LogInAsync(token.UserId, token.TokenString, token.ExpirationTime).ContinueWith(t => {
				if (t.IsFaulted) {
					LoginManager.instance.ShowAlert("Something went wrong, please try again.");
				} 
				else 
				{
					Debug.Log(ParseUser.CurrentUser);
					LoginManager.instance.LoggedInSuccess();
				}
			});
			
		}
		
		
	}
	
}
