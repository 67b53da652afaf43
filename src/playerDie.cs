using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class waits 4 seconds, fades the camera out and then reloads the current
/// scene, so that the player can see the animation first.
/// </summary>
[Serializable]
public class playerDie : MonoBehaviour
{
	/// <summary>
	/// Start is called when the object is being instantiated
	/// </summary>
	public virtual System.Collections.IEnumerator Start ()
	{
		// This lets the death animation play before the two second fade, then the current scene is
		// reloaded.
		yield return new WaitForSeconds(4);
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void Main ()
	{
	}
}
