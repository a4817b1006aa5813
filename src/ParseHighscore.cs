/*
 * Reads and saves leaderboard scores through Parse cloud functions for the game that ParseManager
 * loaded. LeaderBoards starts a coroutine that parents a loading icon under the target and calls
 * the cloud function. It then polls each frame, for up to 20 seconds, for the result. Afterwards
 * it asks the highscoreEntry prefab's IParseHighscoreEntry to create one entry per row, then
 * invokes the callback. Reads and saves both send an encKey derived from the game id, score and
 * current user.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Parse;

public class ParseHighscore : MonoBehaviour
{
	private static ParseHighscore _instance;
	public static ParseHighscore instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ParseHighscore>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	}
	
	public bool exclusiveList;
	
	public delegate void LeaderboardCallback(IList<IDictionary<string, object>> leaderBoard);

	public GameObject loadingIcon, highscoreEntry;
	
	public void LeaderBoards(Transform target, 
	                         string context, 
	                         int rank = 1, 
	                         int length = 10, 
	                         int score = -1,
	                         LeaderboardCallback callback = null)
	{
		// Without a loaded game, a single error entry replaces the request.
		if (ParseManager.currentGame == null) {
			highscoreEntry.GetComponent<IParseHighscoreEntry>().CreateEntry(418,"Connection error", 0, target, false);
			return;
		}
		StartCoroutine(UpdateHighscorePanel(target, context, rank, length, score, callback));
	}

	IEnumerator UpdateHighscorePanel(Transform target, 
	                                 string context, 
	                                 int rank, 
	                                 int length,
	                                 int score,
	                                 LeaderboardCallback callback)
	{	
		GameObject newLoadingIcon = Instantiate<GameObject>(loadingIcon);
		newLoadingIcon.transform.SetParent(target);
		IList<IDictionary<string, object> > newLeaderboard = null;

		string encodedText = EncodedString(ParseManager.currentGame.ObjectId + score.ToString());

		// A rank of zero or less sends "user" as targetRank instead of a number.
		var parameters = new Dictionary<string, object>{
			{"gameName", ParseManager.currentGame["name"].ToString ()},
			{"gameId", ParseManager.currentGame.ObjectId},
			{"context", context},
			{"score", score},
			{"length", length},
			{"targetRank", rank > 0 ? rank.ToString() : "user"},
			{"exclusiveList", exclusiveList},
			{"encKey", encodedText}
		};
		// A positive score saves and reads in one call; the default of -1 only reads.
		var targetFunction = score > 0 ? "save_get_highscores" : "get_highscores";
		ParseCloud.CallFunctionAsync<IList<IDictionary<string, object>>>
			(targetFunction, 
			 parameters).ContinueWith(t => {
				if (!t.IsFaulted) {
					newLeaderboard = t.Result;
				}
			});
		
		float timeStart = Time.time;
		// The continuation only assigns newLeaderboard, so the coroutine polls for it. A faulted
		// call leaves it null, and the wait ends after 20 seconds with no entries.
		while ((newLeaderboard == null) && ((Time.time - timeStart) < 20)) {
			yield return null;
		}
		// An icon that is already destroyed, for example along with its parent, ends the coroutine
		// without entries.
		if (newLoadingIcon == null) {
			yield break;
		} else {
			Destroy(newLoadingIcon);
		}
		
		if (newLeaderboard == null) {
			yield break;
		}
		
		for (int i = 0; i < newLeaderboard.Count; i++) 
		{
			long userRank = (long)newLeaderboard[i]["rank"];
			string user = (string)newLeaderboard[i]["user"];
			// A null score in a row falls back to the requested score.
			long userScore = newLeaderboard[i]["score"] != null ? (long)newLeaderboard[i]["score"] : score;
			bool currentUser = (bool)newLeaderboard[i]["currentUser"];

			highscoreEntry.GetComponent<IParseHighscoreEntry>().CreateEntry(userRank, user, userScore, target, currentUser);
		}
		if (callback != null) {
			callback (newLeaderboard);
		}
	}
	
	public void SaveScore(int score, string context)
	{
		if (ParseManager.currentGame == null) {
			return;
		}
		string encodedText = EncodedString(ParseManager.currentGame.ObjectId + score.ToString());
		
		var parameters = new Dictionary<string, object>
		{
			{"gameName", ParseManager.currentGame["name"].ToString()},
			{"gameId", ParseManager.currentGame.ObjectId},
			{"context", context},
			{"score", score},
			{"encKey", encodedText}
		};
		
		// The result and any failure of save_highscore are not observed.
		ParseCloud.CallFunctionAsync<IList<IDictionary<string, object>>>
			("save_highscore", 
			 parameters);
		
	}

	/// <summary>
	/// Base64-encodes the UTF-8 bytes of the input plus the user's ObjectId (or "nouser"), then
	/// drops five characters from each end. Example: a 40-character Base64 string keeps indices 5
	/// through 34.
	/// </summary>
	string EncodedString(string strings)
	{
		string encodeToThis = ParseUser.CurrentUser == null ? 
			"nouser" : ParseUser.CurrentUser.ObjectId;
		byte[] encodedBytes = 
			System.Text.Encoding.UTF8.GetBytes(strings + encodeToThis);

		string encodedString = System.Convert.ToBase64String(encodedBytes);
		return encodedString.Substring(5,encodedString.Length - 10);
		
	}
	
}
