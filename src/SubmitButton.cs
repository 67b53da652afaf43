using System;
using UnityEngine;

/// <summary>
/// Handles the look and feel of the kongregate submit button
/// </summary>
[Serializable]
public class SubmitButton : MonoBehaviour
{
	// The submitText object holds all of the messages shown to the player when they are
	// presented the Kongregate submit option
	public GameObject submitText;

	// The materials to be used on the button
	public Material selectedMaterial;
	/// <summary>
	/// Hover only changes the material; the click is handled by OnMouseDown whether or not hover is
	/// on.
	/// </summary>
	public Material unselectedMaterial;

	// the message to send to the main camera
	public string sendMessage;

	// Keeps track of whether the mouse is hovering or not
	private bool mouseOver;

	/// <summary>
	/// Clicks do nothing until the GameCompleted flag is 1.
	/// </summary>
	public virtual void OnMouseDown ()
	{
		// get the value using Unity's PlayerPrefs capabilities
		if (PlayerPrefs.GetInt("GameCompleted") == 1)
		{
			// Send the given message to the main camera object
			Camera.main.SendMessage(sendMessage);

			// Call SubmitScore in submitText
			submitText.SendMessage("SubmitScore");
		}
	}

	/// <summary>
	/// Both of these events are automatically called by Unity
	/// </summary>
	public virtual void OnMouseOver ()
	{
		mouseOver = true;
	}

	public virtual void OnMouseExit ()
	{
		mouseOver = false;
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	public virtual void Update ()
	{
		if (mouseOver)
		{
			renderer.material = selectedMaterial;
		}
		if (!mouseOver)
		{
			renderer.material = unselectedMaterial;
		}
	}

	public virtual void Start ()
	{
		// This replaces any value set in the Inspector with the object named SubmitText found by
		// name.
		submitText = GameObject.Find("SubmitText");
	}

	public virtual void Main ()
	{
	}
}
