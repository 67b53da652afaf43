using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// This class is used with the level selector screen to submit Kongregate score data
/// and to show a confirmation message to the player
/// </summary>
[Serializable]
public class SubmitTest : MonoBehaviour
{
	/// <summary>
	/// Found by name at start, so the PlayerPrefsHandler object must already exist, which happens
	/// because it is kept across scene loads.
	/// </summary>
	public GameObject kongregateHandler;
	public GameObject timeHandler;
	public GameObject totalTime;
	public int currentTotalTime;
	public bool isKongregate;
	public GameObject playerPrefsObject;

	public virtual void Start ()
	{
		kongregateHandler = GameObject.Find("PlayerPrefsHandler");
		playerPrefsObject = GameObject.Find("PlayerPrefsHandler");
		timeHandler = GameObject.Find("TotalTimeText");
		isKongregate = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(kongregateHandler.GetComponent("PlayerPrefsHandler"), "isKongregate"));
	}

	public virtual void SubmitScore ()
	{
		// Seconds become whole milliseconds, so 12.3456 becomes 12345.
		currentTotalTime = ((int) Mathf.Floor(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(timeHandler.GetComponent("totalGameTime"), "number"), 1000))));

		// Send values to Kongregate
		playerPrefsObject.SendMessage("Statistic", "TotalTimeTaken");
		playerPrefsObject.SendMessage("SubmitStatistic", currentTotalTime);

		// Output a thank you message
		RuntimeServices.SetProperty(gameObject.GetComponent("TextMesh"), "text", "Thank you, Score Submitted!");
	}

	public virtual void Main ()
	{
	}
}
