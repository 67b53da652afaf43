using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// This class handles the save data for the game and the Kongregate statistics.
/// The object is kept alive across scene loads
/// </summary>
[Serializable]
public class PlayerPrefsHandler : MonoBehaviour
{
	/// <summary>
	/// This is set only by the OnKongregateAPILoaded callback, so it stays false when the page has
	/// no Kongregate support.
	/// </summary>
	public bool isKongregate;
	public int userId;
	public string username;
	public string gameAuthToken;
	public string statisticString;

	/// <summary>
	/// These defaults stand until the portal reports the user, so a player outside the portal keeps
	/// the name Guest.
	/// </summary>
	public PlayerPrefsHandler ()
	{
		username = "Guest";
		gameAuthToken = String.Empty;
	}

	public virtual void Awake ()
	{
		// Keeping this object across scene loads lets other scripts find it by name in every
		// level.
		DontDestroyOnLoad(transform.gameObject);
		// The gameObject name is passed to the page script, and the callback is sent back to an
		// object with that name, so renaming this object breaks the callback.
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){kongregateUnitySupport.initAPI('" + gameObject.name + "', 'OnKongregateAPILoaded');};");
	}

	public virtual void Start ()
	{
		// A first run is seeded with level 1, so only the cubes with levelIndex of 1 or less start
		// unlocked.
		if (!PlayerPrefs.HasKey("currentLevel"))
		{
			PlayerPrefs.SetInt("currentLevel", 1);
		}
		if (PlayerPrefs.GetInt("GameCompleted") == 1)
		{
			Application.ExternalCall("kongregate.stats.submit", new object[] {"GameCompleted", 1});
		}
	}

	/// <summary>
	/// This method is called automatically by the Kongregate API as soon as Kongregate is fully loaded
	/// </summary>
	public virtual void OnKongregateAPILoaded (object userInfoString)
	{
		// Set the is Kongregate var to true
		isKongregate = true;

		// Create a temp storage location for the user info received from Kong
		// The user info is expected as "id|name|token"; fewer than three parts make one of the
		// lookups below fail.
		object info = UnityRuntimeServices.Invoke(userInfoString, "Split", new object[] {'|'}, typeof(MonoBehaviour));
		userId = RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[] {RuntimeServices.GetSlice(info, string.Empty, new object[] {0})}, typeof(MonoBehaviour)));
		object usernameValue = RuntimeServices.GetSlice(info, string.Empty, new object[] {1});
		if (!(usernameValue is string))
		{
			usernameValue = RuntimeServices.Coerce(usernameValue, typeof(string));
		}
		this.username = (string) usernameValue;
		object tokenValue = RuntimeServices.GetSlice(info, string.Empty, new object[] {2});
		if (!(tokenValue is string))
		{
			tokenValue = RuntimeServices.Coerce(tokenValue, typeof(string));
		}
		this.gameAuthToken = (string) tokenValue;
	}

	/// <summary>
	/// Used to submit a Kongregate score
	/// </summary>
	public virtual void SubmitStatistic (  int val )
	{
		// This sends whatever name Statistic set last, so callers must call Statistic first; they
		// do so through SendMessage, one after the other.
		Application.ExternalCall("kongregate.stats.submit", new object[] {statisticString, val});
	}

	/// <summary>
	/// Sets the statistic to submit
	/// </summary>
	public virtual void Statistic (  string statistic )
	{
		statisticString = statistic;
	}

	public virtual void Main ()
	{
	}
}
