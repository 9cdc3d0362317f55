using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Persists across scenes and logs OpenFeint login, achievement, leaderboard and property events.
/// </summary>
public class GSOpenFeintManager : MonoBehaviour
{
	/// <summary>
	/// Maps a share or invite action to rows of name/value pairs. Each array is n by 2, with the
	/// field name in column 0.
	/// </summary>
	Dictionary <string,string[,]> socialDictionary = new Dictionary<string,string[,]>();

	// Use this for initialization
	void Awake () 
	{
		// Kept alive across scene loads so the static SDK subscriptions outlive the first scene.
		DontDestroyOnLoad(this);
	}

	void Start ()
	{
		StartCallBackRegistration();
	}

	/// <summary>
	/// Subscribes to static SDK events. Calling this twice attaches every handler twice, and each
	/// event is then logged twice.
	/// </summary>
	public void StartCallBackRegistration ()
	{
		Debug.Log ( "Start Callback registration" );

		Gree.Unity.CallbackFetcherOpenFeint.OnUserLoggedInToOF += LogInHandler;
		Gree.Unity.CallbackFetcherOpenFeint.OnUserLoggedOutOfOF  += LogOutHandler;
		
		Gree.Unity.CallbackFetcherOpenFeint.OnAchievementUnlocked += achievementUnlocked;
		Gree.Unity.CallbackFetcherOpenFeint.OnAchievementIconLoad += achievementIconLoaded;
		Gree.Unity.CallbackFetcherOpenFeint.OnAchievementElementLoaded += achievementElementLoad;
		Gree.Unity.CallbackFetcherOpenFeint.OnAchievementPropertiesFetched += AchievementPropsFetched;
		
		Gree.Unity.CallbackFetcherOpenFeint.OnHighScoreSubmitted += highScoreSubmit;
		Gree.Unity.CallbackFetcherOpenFeint.OnLeaderboardHighScoreFetched += leaderboardHighScore;
		
		Gree.Unity.CallbackFetcherProperties.OnPropertiesLoaded += initializeSocial;

		initializeSocialDictionary();

		Debug.Log ( "End Start()" );
	}

	/// <summary>
	/// Unsubscribes on disable and again at quit, because the static events would otherwise keep
	/// referencing this component. Removing a handler that is not attached has no effect, so the
	/// second call does nothing.
	/// </summary>
	void OnDisable ()
	{
		removeCallbacks();
	}
	
	void OnApplicationQuit ()
	{
		removeCallbacks();
	}

	private void removeCallbacks()
	{
		Debug.Log ( "Quitting, remove callbacks" );

		Gree.Unity.CallbackFetcherOpenFeint.OnUserLoggedInToOF -= LogInHandler;
		Gree.Unity.CallbackFetcherOpenFeint.OnUserLoggedOutOfOF  -= LogOutHandler;

		Gree.Unity.CallbackFetcherOpenFeint.OnAchievementUnlocked -= achievementUnlocked;
		Gree.Unity.CallbackFetcherOpenFeint.OnAchievementIconLoad -= achievementIconLoaded;
		Gree.Unity.CallbackFetcherOpenFeint.OnAchievementElementLoaded -= achievementElementLoad;
		Gree.Unity.CallbackFetcherOpenFeint.OnAchievementPropertiesFetched -= AchievementPropsFetched;

		Gree.Unity.CallbackFetcherOpenFeint.OnHighScoreSubmitted -= highScoreSubmit;
		Gree.Unity.CallbackFetcherOpenFeint.OnLeaderboardHighScoreFetched -= leaderboardHighScore;

		Gree.Unity.CallbackFetcherProperties.OnPropertiesLoaded -= initializeSocial;
	}

	/// <summary>
	/// initSuccess is ignored and the event is only logged.
	/// </summary>
	private void initializeSocial(bool initSuccess)
	{
		Debug.Log ( "Properties Loaded" );
	}

	
	private void LogInHandler(string userID)
	{
		Debug.Log("User " + userID + " logged in successfully!");
	}
	
	// This event is generated when an OpenFeint user logs out of the
	// OpenFeint online system. The userId param passed back is the
	// OpenFeint user id of the user that just logged out.
	private void LogOutHandler(string userID) 
	{
		Debug.Log("User " + userID + " logged out successfully!");
	}


	// This event is thrown when an achievement is unlocked via this SDK.
	private void achievementUnlocked(bool result) 
	{
		if (result) {
			Debug.Log("Achievement has been unlocked for player.");
		} else {
			Debug.Log("Achievement was not unlocked for player.");
		}
	}
	
	// This event is sent when an achievement's image is loaded from the
	// web. It returns the id of the achievement and the file path in which
	// the image has been saved. You can use that file path to then load
	// the icon as a texture into your game.
	private void achievementIconLoaded(string achieveID, string filePath) 
	{
		Debug.Log("Achievement " + achieveID + " icon was loaded with filepath: " + filePath);
	}
	
	private void achievementElementLoad(bool result, string element) 
	{
		if (result) {
			Debug.Log("Achievement element value is: " + element);
		} else {
			Debug.Log("Achievement element not loaded succesfully.");
		}
	}
	
	// These are the key/value pairs that are defined on the OpenFeint Dev
	// website under the specific achievement.
	private void AchievementPropsFetched(Hashtable properties) 
	{
		string keypairs = string.Empty;
		
		// Writes one line per entry. Null values print as NULL rather than calling ToString on
		// them.
		foreach (DictionaryEntry property in properties)
		{
			keypairs += "Key: " + property.Key.ToString() + ", Value: ";
			if (property.Value != null)
			{
				keypairs += property.Value.ToString();
			} else {
				keypairs += "NULL";
			}
			keypairs += "\n";
		}
		
		Debug.Log("All key/value pairs for achievement:\n" + keypairs);
	}
	
	private void highScoreSubmit(bool result)
	{
		if (result) {
			Debug.Log("High score was submitted");
		} else {
			Debug.Log("High score was not submitted");
		}
	}
	
	/// <summary>
	/// highScore is the raw value and formattedHighScore is its display string. Both are logged
	/// only when result is true.
	/// </summary>
	private void leaderboardHighScore(bool result, double highScore, 
	                                  string formattedHighScore) 
	{
		if (result) {
			Debug.Log("High score: " + highScore + ", with formatted: " + 
			          formattedHighScore);
		} else {
			Debug.Log("Failed to pull leaderboard high score");
		}
	}

	/// <summary>
	/// Replaces the field initializer's empty dictionary. The share entries hold five fields each,
	/// and the friend request and invitation entries hold one.
	/// </summary>
	private void initializeSocialDictionary()
	{
		socialDictionary = new Dictionary<string,string[,]>(){
			{ "shareOnFacebook" , new string[,] {
				{"Title","Share!"},
				{"Description","Share with your friends"},
				{"Message","Look at this!!"},
				{"ImageUrl","http://cache.kotaku.com/assets/images/9/2012/01/3a86d08bcc844961a1d1050af76b122b.jpg"},
				{"linkUrl",string.Empty}
			}},
			{ "shareOnTwitter" , new string[,] {
				{"Title","Share!"},
				{"Description","Share with your friends"},
				{"Message","Look at this!!"},
				{"ImageUrl","http://cache.kotaku.com/assets/images/9/2012/01/3a86d08bcc844961a1d1050af76b122b.jpg"},
				{"linkUrl",string.Empty}
			}},
			{ "FBAppFriendRequest" , new string[,] {
				{"Request text","Check out this awesome game!"},
			}},
			{ "FBAppFriendInvitation" , new string[,] {
				{"Invitation text","Check out this awesome game!"},
			}},
		};
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
