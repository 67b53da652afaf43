using System;
using UnityEngine;

/// <summary>
/// This class colors text elements by simply altering their renderer's alpha and rgb
/// values to specified values
/// </summary>
[Serializable]
public class colorText : MonoBehaviour
{
	/// <summary>
	/// as soon as the object is instantiated, this function is called
	/// </summary>
	public virtual void Start ()
	{
		// Colour values use the 0 to 1 range; the alpha of 1 makes the text fully opaque.
		renderer.material.color = new Color(0.196f, 0.803f, 0.196f, 1);
	}

	public virtual void Main ()
	{
	}
}
