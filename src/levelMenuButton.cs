using System;
using UnityEngine;

/// <summary>
/// This class is the script for the buttons to control the presentation in the level selector screen
/// </summary>
[Serializable]
public class levelMenuButton : MonoBehaviour
{
	public Material selectedMaterial;
	public Material unselectedMaterial;

	// This is the string method that is sent to the main camera when this object is clicked
	public string sendMessage;

	// mouseOver variable is used to tell if the mouse is over the current object or not
	private bool mouseOver;

	public virtual void OnMouseDown ()
	{
		// The message name must match a method on the main camera, such as MoveToHome on
		// cameraLevelMenu.
		Camera.main.SendMessage(sendMessage);
	}

	public virtual void OnMouseOver ()
	{
		mouseOver = true;
	}

	public virtual void OnMouseExit ()
	{
		mouseOver = false;
	}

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

	public virtual void Main ()
	{
	}
}
