/*
 * Drives the login canvas: email sign-in, sign-up, password reset and guest entry. The Parse
 * continuations only set fields (isLoading, success, showAlert and their texts), and Update turns
 * these into the loading, success and alert screens on a later frame. A request still loading
 * after timeOut seconds is ended with an alert. A verified login sets loginDone, so when the
 * success screen closes two seconds later the login closes too. Closing raises OnClose and asks
 * ParseManager for a new session, while opening raises OnOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Threading.Tasks;
using Parse;

public class LoginManager : MonoBehaviour
{
	private static LoginManager _instance;
	/// <summary>
	/// Before Awake runs, the instance is looked up in the scene. A scene without a LoginManager
	/// makes the .gameObject access throw.
	/// </summary>
	public static LoginManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<LoginManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	}
	public GUIElements guiElements;
	public GameObject[] screens;
	public GameObject loginCanvas;
	public bool debugMode;
	public bool useDefaultScreens = true;
	
	private string userGender = string.Empty;
	private int userBirthYear;
	
	private float timeOut = 10f;
	private bool showAlert;
	private float startLoading = 0f;
	private bool _isLoading;
	/// <summary>
	/// Setting it to true records the start time that Update compares against timeOut.
	/// </summary>
	public bool isLoading { 
		get {
			return _isLoading;
		}
		set {
			_isLoading = value;
			if (_isLoading) { 
				startLoading = Time.time; 
			} 
		}
	}
	private bool success;
	private string alertText;
	private string successText;
	
	public delegate void OpenLoginEvent();
	public static event OpenLoginEvent OnOpen;
	
	public delegate void CloseLoginEvent (bool loggedIn);
	public static event CloseLoginEvent OnClose;
	
	private bool loginDone;
	
	[System.Serializable]public class GUIElements
	{
		public RectTransform customLogin;
		public InputField username;
		public InputField password;
		public InputField newUsername;
		public InputField newPassword;
		public InputField newDisplayName;
		public InputField newYearOfBirth;
		public ToggleGroup newSex;
		public InputField forgotPasswordMail;
		
		public GameObject alertScreen;
		public GameObject loadingScreen;
		public GameObject successScreen;
		
		public Text alertText;
		public Text successText;
		
		public GameObject gatePanel;
		public GameObject ingamePanel; 
		public Text loggedInName;
		
	}
	
	/// <summary>
	/// The first instance survives scene loads, and any later duplicate destroys its GameObject.
	/// </summary>
	private void Awake()
	{		
		if (_instance == null) 
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if (this != _instance)
			Destroy (gameObject);
		
	}
	
	private void Start()
	{
		ShowCanvas(useDefaultScreens);
		loginCanvas.SetActive(true);
		// A cached Parse user skips the login screen at once.
		if (ParseUser.CurrentUser != null) {
			CloseLogin();
		}
		
	}
	
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Tab))
		{			
			if (EventSystem.current.currentSelectedGameObject == null)
				return;
			
			Selectable target = null;
			// Shift+Tab moves focus up the selectable navigation, and Tab alone moves it down.
			if (Input.GetKey(KeyCode.LeftShift)|| Input.GetKey(KeyCode.RightShift))
				target = EventSystem.current.currentSelectedGameObject.GetComponent<Selectable> ().FindSelectableOnUp (); else
					target = EventSystem.current.currentSelectedGameObject.GetComponent<Selectable> ().FindSelectableOnDown ();
			
			if (target != null)
				SetSelectable (target);
		}
		// When loading ends after a success, the success screen shows and closes itself two
		// seconds later.
		if (isLoading && !guiElements.loadingScreen.activeSelf) {
			guiElements.loadingScreen.SetActive (true);
		} else if (!isLoading && guiElements.loadingScreen.activeSelf) {
			guiElements.loadingScreen.SetActive (false);
			if (success) {
				guiElements.successScreen.SetActive (true);
				guiElements.successText.text = successText;
				Invoke ("CloseSuccesScreen", 2.0f);
				
				// After sign-up, the shown name is refreshed and the new password field is
				// cleared.
				if (guiElements.newUsername.text.Length > 0) {
					UpdateLoggedInName ();
				}
				guiElements.newPassword.text = string.Empty;
			}
		}
		
		if (showAlert && !guiElements.alertScreen.activeSelf) {		
			showAlert = false;
			guiElements.alertScreen.SetActive (true);	
			guiElements.alertText.text = alertText;
		}
		
		// Example: with timeOut 10 and loading started at time 3, any frame after 13 that is still
		// loading raises the lost-connection alert.
		if (isLoading && (startLoading + timeOut) < Time.time) {
			ShowAlert ("The connection was lost! Please try again.");
			isLoading = false;
		}
		
	}
	
	public void ShowCanvas(bool show = true)
	{
		if (show)
			OpenLogin();		
		else
			CloseLogin();
	}
	public void LoginToParse()
	{
		LoginToParseUnity(guiElements.username.text, guiElements.password.text);
	}
	
	private void LoginToParseUnity(string username, string password)
	{
		isLoading = true;
		//IL2CPP has a different exception type
		try {
			ParseUser.LogInAsync(username, password).ContinueWith(t =>
			                                                      {
				if (t.IsFaulted)
				{
					ShowAlert("Please check your email and password.");
				}
				else
				{
					LoggedInSuccess();
				}
			});
		}
		catch (InvalidOperationException exc) {
			ShowAlert(exc.Message);
		}
	}
	
	public void LoginAsGuest()
	{
		CloseLogin();
	}
	
	public void LoggedInSuccess()
	{
		
		/*Logins from facebook are already verified*/
		if (ParseUser.CurrentUser.ContainsKey("authData") ||
			ParseUser.CurrentUser.ContainsKey("emailVerified") && (bool)ParseUser.CurrentUser["emailVerified"])
		{
			ShowSucces(string.Empty);	
			loginDone = true;
		}
		else
		{
			ParseUser.LogOut();
			ShowAlert("Please verify your email.");
		}
	}

	public void LogoutFromParse()
	{
		OpenLogin();
		if(ParseUser.CurrentUser != null)
		{
			ParseUser.LogOut();
		}
	}
	
	public void CreateParseUser()
	{
		
		isLoading = true;
		string yearOfBirthInput = guiElements.newYearOfBirth.text;
		if (yearOfBirthInput != string.Empty) {
			// TryParse writes 0 on bad input, which fails the range check; an empty field leaves
			// the previous value in place.
			int.TryParse(guiElements.newYearOfBirth.text, out userBirthYear);
		}
		// Each failed check overwrites the alert text, so only the last message is shown. Example:
		// missing gender and a missing display name show the display-name message.
		if ((userGender == string.Empty) ||
			(userBirthYear < 1899 || userBirthYear > DateTime.Now.Year)) {
			ShowAlert("Please provide us with your age and gender. Your data will help our research.");
		}
		
		if (guiElements.newUsername.text == string.Empty) {
			ShowAlert("Please provide a plausible email address.");
		}
		
		if (guiElements.newDisplayName.text == string.Empty)
		{
			ShowAlert("Please choose a display name. Maximum 28 characters.");
		}
		
		if (showAlert)
			return;
		
		// The email doubles as the username.
		ParseUser user = new ParseUser
		{
			Username = guiElements.newUsername.text,
			Password = guiElements.newPassword.text,
			Email = guiElements.newUsername.text
		};
		
		user["birthYear"] = userBirthYear;				
		user["gender"] = userGender;			
		user["displayName"] = guiElements.newDisplayName.text;
		try {
			user.SignUpAsync ().ContinueWith (t => {
				if (t.IsFaulted) {
					ShowAlert ("Please try again. Email in use or email format invalid.");
				} else {
					ShowSucces ("User created!\nPlease check your mail for verification.");
					isLoading = false;
				}
			});
		}
		catch (InvalidOperationException exc) {
			ShowAlert(exc.Message);
		}
	}
	
	public void SetGenderFemale(bool set) 
	{
		// A toggle turning off changes nothing, so the last toggle turned on sets the gender.
		if(set) userGender = "female";
		
	}
	
	public void SetGenderMale(bool set) 
	{
		if (set) userGender = "male";
		
	}
	
	public void SetGenderOther(bool set) {
		if (set) userGender = "other";
		
	}
	
	public void ResetPassword()
	{
		isLoading = true;
		try {
			ParseUser.RequestPasswordResetAsync(guiElements.forgotPasswordMail.text).ContinueWith(t => {
				if (t.IsFaulted) {
					ShowAlert ("Please check your email.");
				} else {
					ResetPasswordSuccess ();
					isLoading = false;
				}
			});
		}
		catch (InvalidOperationException exc) {
			ShowAlert(exc.Message);
		}
	}
	
	private void ResetPasswordSuccess()
	{
		ShowSucces("Password reset!\nPlease check your mail.");
	}
	
	///////Utility
	public void OpenScreen(GameObject screen)
	{
		// Every screen is hidden first, so passing null just hides all of them.
		for(int i = 0; i < screens.Length; i++)
		{
			screens[i].SetActive(false);
		}
		
		if(screen == null)
			return;
		
		screen.SetActive(true);
	}
	
	private void SetSelectable(Selectable target)
	{
		InputField input = target.GetComponent<InputField>();
		if(input != null)
		{
			// The simulated click puts an input field into edit mode before it is selected.
			input.OnPointerClick(new PointerEventData(EventSystem.current));
		}
		
		EventSystem.current.SetSelectedGameObject(target.gameObject, new BaseEventData(EventSystem.current));		
	}
	
	public void UpdateLoggedInName()
	{
		guiElements.loggedInName.text = GetNameString();
	}
	
	private void ShowAlert(Task t)
	{
		// Only the first inner exception is shown, cast to ParseException.
		foreach (var e in t.Exception.InnerExceptions)
		{
			ParseException error = (ParseException)e;
			ShowAlert(error.Message);
			break;
		}
	}
	
	/// <summary>
	/// Clearing isLoading also stops the timeout check.
	/// </summary>
	public void ShowAlert(string err)
	{
		isLoading = false;
		alertText = err;
		showAlert = true;
	}
	
	public void CloseAlert()
	{
		guiElements.alertScreen.SetActive(false);
	}
	
	private void ShowSucces(string text = "")
	{
		successText = text;
		success = true;
		isLoading = false;		
	}
	
	private void CloseSuccesScreen()
	{
		guiElements.successScreen.SetActive(false);
		// Returns to the first screen, and closes the canvas if a login finished.
		if (!screens [0].activeInHierarchy) {
			OpenScreen (screens [0]);
		}
		success = false;
		if (loginDone) {
			CloseLogin();
		}
	}
	
	private void HideShowLogOutButton(bool show)
	{
		guiElements.ingamePanel.SetActive(show);
	}
	
	private void CloseLogin()
	{
		// Listeners learn whether a Parse user is signed in. ParseManager keeps the previous
		// session when the user has not changed.
		if (OnClose != null)
			OnClose(ParseUser.CurrentUser != null);
		
		loginDone = false;
		guiElements.gatePanel.SetActive(false);
		guiElements.ingamePanel.SetActive(useDefaultScreens);
		UpdateLoggedInName();
		ParseManager.instance.CreateNewSession();
	}
	
	public void OpenLogin()
	{
		// FacebookLogin subscribes Logout to this event.
		if (OnOpen != null)
			OnOpen();
		
		guiElements.gatePanel.SetActive(true);
		if (useDefaultScreens) {
			guiElements.ingamePanel.SetActive(false);
		}
		OpenScreen(screens[0]);
		guiElements.password.text = string.Empty;
	}
	
	
	
	private string GetNameString()
	{
		// Precedence is "name", then "displayName", then email, then "Facebook User". No user at
		// all gives "Guest".
		string name = ParseUser.CurrentUser == null ? "Guest" :
			ParseUser.CurrentUser.ContainsKey("name") ?
				ParseUser.CurrentUser["name"].ToString() :
				ParseUser.CurrentUser.ContainsKey("displayName") ? ParseUser.CurrentUser["displayName"].ToString() :
				ParseUser.CurrentUser.Email != null ?
				ParseUser.CurrentUser.Email : "Facebook User";
		return name;
	}
	
}
