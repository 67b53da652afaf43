using System;
using UnityEngine;

/// <summary>
/// This sits on the main camera of every scene. fadeOut darkens the view from clear to black
/// over fadeTime seconds, drawn over the whole screen, while the scripts wait to load a level.
/// </summary>
[Serializable]
public class cameraFade : MonoBehaviour
{
	public float fadeTime;
	public float alpha;
	private bool fading;

	public cameraFade ()
	{
		fadeTime = 2.0f;
	}

	/// <summary>
	/// Sent to the main camera two seconds before a level is loaded
	/// </summary>
	public virtual void fadeOut ()
	{
		fading = true;
	}

	public virtual void Update ()
	{
		if (fading)
		{
			alpha = Mathf.Clamp(alpha + Time.deltaTime / fadeTime, 0, 1);
		}
	}

	public virtual void OnGUI ()
	{
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}

	public virtual void Main ()
	{
	}
}
