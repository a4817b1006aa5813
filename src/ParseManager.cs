using UnityEngine;
using System.Collections.Generic;
using Parse;
using System.Threading;
using System.Collections;
using UnityEngine.UI;


public class ParseManager : MonoBehaviour
{
	private const int minHitPoints = 10;
	private const double minTotalDt = 0.02;
	private static ParseManager _instance;
	public static ParseManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ParseManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	}
	
	public string gameId;
	private ParseObject currentRun;
	public static ParseObject currentSession;
	public static ParseObject currentGame;
	private List<Dictionary<string, double>> hitPath = new List<Dictionary<string, double>>();
	private string deviceId;
	private ParseObject currentDevice;
	private ParseObject currentUser;

	public GameObject sunsetPanel;
	public CanvasGroup loadingPanel;
	private bool checkInit = false;
	private bool isLoading;
	
	private void Awake()
	{		
		if (_instance == null) 
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if (this != _instance)
			Destroy (gameObject);
		
		deviceId = SystemInfo.deviceUniqueIdentifier;
	}
	
	private void Start()
	{
		isLoading = true;
		if (gameId.Length == 0 || gameId == null) {
			Debug.LogError("GameId not set on ParseManager. Set a valid Parse object id.");
		}
		var gameQuery = ParseObject.GetQuery("Game").WhereEqualTo("objectId", gameId);
		gameQuery.FirstAsync().ContinueWith(g => {
			checkInit = true;
			isLoading = false;
			if (g.IsFaulted) {
				Debug.LogError("gameId error - please check ID and Parse.");
			} else {
				currentGame = g.Result;
			}
		});
	}

	public void UpdateGame ()
	{
		string updateURL = currentGame.Get<string>("generalUrl");
		
		#if UNITY_ANDROID
		updateURL = currentGame.Get<string>("androidUrl");
		#endif

		Application.OpenURL(updateURL);
	}
	
	private void OnGUI()
	{
		if (isLoading && loadingPanel.alpha < 1) {
			loadingPanel.alpha += Time.deltaTime / 2;
		}
		if (loadingPanel.alpha > 0) {
			if (!isLoading || Time.timeSinceLevelLoad > 6) {
				if (loadingPanel.blocksRaycasts) {
					loadingPanel.blocksRaycasts = false;
				}
				loadingPanel.alpha -= Time.deltaTime / (0.5f);
			}
		}
		if (Input.GetKey (KeyCode.L) && Input.GetKey (KeyCode.I) && Input.GetKey (KeyCode.M)) {
			if (currentGame != null) {
				GUI.Label (new Rect (10, Screen.height - 30, 400, 30), 
				                     currentGame ["name"].ToString () + " v. " + currentGame ["version"].ToString ());
			}
		}
		if (checkInit) {
			checkInit = false;
			if (loadingPanel.blocksRaycasts) {
				loadingPanel.blocksRaycasts = false;
			}
			if (currentGame != null){
				if (currentGame.ContainsKey ("retired") && currentGame.Get<bool>("retired")) {
					sunsetPanel.SetActive (true);
				}
			}
		}
	}
	
	public void BuffHitPoint(double physicsX, double physicsAmp, 
	                                       double fidelity, double physicsDeltaTime)
	{
		double time = Time.timeSinceLevelLoad;
		double mouseX = Input.mousePosition.x;
		double mouseY = Input.mousePosition.y;
		
		Dictionary<string, double> hit = new Dictionary<string, double>()
		{
			{"physicsX", physicsX}, 
			{"physicsAmp", physicsAmp}, 
			{"physicsDeltaTime", physicsDeltaTime},
			{"fidelity", fidelity},
			{"unityTime", time},
			{"mouseX", mouseX},
			{"mouseY", mouseY}
		};
		
		hitPath.Add(hit);
	}
	
	public void FinishHit(string levelId)
	{
		//crear en base a la collecion Levels
		ParseObject level = ParseObject.CreateWithoutData("Levels", levelId);
		
		
		List<Dictionary<string, double>> bufferPath = 
			new List<Dictionary<string, double>>(hitPath);
		
		hitPath.Clear();
		
		double hitTotalDtTime = 0;
		for (int i = 0; i < bufferPath.Count; i++) {
			hitTotalDtTime += bufferPath[i]["physicsDeltaTime"];
			if (hitTotalDtTime > minTotalDt) {
				break;
			}
		}
		
		if ((bufferPath.Count < minHitPoints) || (hitTotalDtTime < minTotalDt)) {
			return;
		}

		AsyncHitBuffer hitBuffer = new AsyncHitBuffer("Hits", bufferPath);
		hitBuffer["levelId"] = level;
		
		StartCoroutine(HitCR(hitBuffer));
	}
	
	IEnumerator HitCR(AsyncHitBuffer hitBuffer)
	{
		while (currentRun == null)
			yield return null;
		
		hitBuffer["runId"] = currentRun;
		
		Thread saveThread = new Thread(new ThreadStart(hitBuffer.AsyncUpdateAndSave));
		saveThread.Start();		
	}
	
	public void CreateNewRun()
	{
		currentRun = new ParseObject("Runs");
		StartCoroutine(RunCR());
	}
	
	IEnumerator RunCR()
	{
		while (currentSession == null) 
			yield return null;
		
		currentRun["session"] = currentSession;
		
		currentRun.SaveAsync();
	}
	
	public void CreateNewSession()
	{			
		var lastSession = currentSession;
		currentSession = new ParseObject("Session");
		StartCoroutine(SessionCR(lastSession));
	}
	
	IEnumerator SessionCR(ParseObject lastSession)
	{				
		while (currentGame == null) 
			yield return null;
		
		if (currentUser != null) {
			if ((ParseUser.CurrentUser == null && currentUser.ObjectId == "Guest") 
				|| (ParseUser.CurrentUser != null && 
					currentUser.HasSameId(ParseUser.CurrentUser))) {
				//NothingHasInChange: the last session goes on
				currentSession = lastSession;
				yield break;
			}
		}

		currentSession["game"] = currentGame;
		currentUser = ParseUser.CurrentUser != null ? 
			ParseUser.CurrentUser : 
				ParseObject.CreateWithoutData("_User", "Guest");
		currentSession["user"] = currentUser;
		var deviceQuery = ParseObject.GetQuery("Devices")
			.WhereEqualTo("uniqueID", deviceId);
		deviceQuery.FirstAsync().ContinueWith(d => {
			if (d.IsFaulted) {
				foreach (var e in d.Exception.InnerExceptions)
				{
					var error = (ParseException)e;
					if (error.Code == ParseException.ErrorCode.ObjectNotFound) {
						if (ParseUser.CurrentUser == null || currentUser.HasSameId(ParseUser.CurrentUser)) {
							currentDevice = new ParseObject("Devices");
							currentDevice["uniqueID"] = deviceId;
							currentDevice["platform"] = Application.platform.ToString();
							currentDevice.SaveAsync();
							currentSession["device"] = currentDevice;
							currentSession.SaveAsync();
						}
					}
					break;
				}
			} else {
				if (ParseUser.CurrentUser == null || 
					currentUser.HasSameId(ParseUser.CurrentUser)) {
					currentDevice = d.Result;
					if (currentDevice.ContainsKey("platform") == false) {
						currentDevice["platform"] = Application.platform.ToString();
						currentDevice.SaveAsync();
					}
					currentSession["device"] = currentDevice;
					currentSession.SaveAsync();
				}
			}
			
		});
	}
	
	
	IEnumerator GameCheckCoroutine()
	{				
		while (currentGame == null) 
			yield return null;
		
		CreateNewSession();		
	}
	
	private double FindHighestInDictionaryList(List<Dictionary<string, double>> list, string s)
	{
		double highestValue = 0;
		foreach (Dictionary<string, double> d in list) {
			double compareValue = d[s];
			if (compareValue > highestValue) {
				highestValue = compareValue;
			}
		}
		return highestValue;
	}
	
	private double FindLastInDictionaryList(List<Dictionary<string, double>> list, string s)
	{
		Dictionary<string, double> last = list [list.Count - 1];
		return last [s];
	}
	
}
