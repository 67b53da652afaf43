using System;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// This class is used for a clickable cube that pops into pieces when it is clicked
/// </summary>
[Serializable]
public class cube : MonoBehaviour
{
	public Transform dieObject;
	public bool mouseOver;
	public Material unselectedMaterial;
	public Material selectedMaterial;
	public float maxStartDelay;
	public bool cubeSelectable;
	public GameObject playerPrefsObject;

	public cube ()
	{
		// This value is not read in this class.
		maxStartDelay = 3.0f;
	}

	/// <summary>
	/// This is a Unity event listener for when the object is started
	/// </summary>
	public virtual void Start ()
	{
		playerPrefsObject = GameObject.Find("PlayerPrefsHandler");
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

	/// <summary>
	/// Same as the levelMenuCube methods for mouseOver events, this is all that is required
	/// for this object but no delay on starting level
	/// </summary>
	public virtual void OnMouseOver ()
	{
		// cubeSelectable is never set in this class, so it must be turned on in the Inspector or
		// the cube ignores hover and clicks.
		if (cubeSelectable)
		{
			// Tell the cube that the mouse is hovering over it
			mouseOver = true;

			// If the mouse is clicked
			if (Input.GetMouseButtonDown(0))
			{
				// Spawn the different version of the object (properly cracked so it looks as if
				// it exploded at this location)
				Instantiate(dieObject, transform.position, transform.rotation);

				// add stats to player prefs handler for kongregate
				playerPrefsObject.SendMessage("Statistic", "BricksPopped");
				// Statistic must arrive before SubmitStatistic so that the BricksPopped name is
				// used.
				playerPrefsObject.SendMessage("SubmitStatistic", 1);

				// Destroy the current object, replacing it with the exploded version
				Destroy(gameObject);
			}
		}
	}

	public virtual void OnMouseExit ()
	{
		mouseOver = false;
	}

	public virtual void Main ()
	{
	}
}
