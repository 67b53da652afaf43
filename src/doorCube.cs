using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// This class is a modification of the level selector menu cube class to work specifically with
/// a door. When clicked it opens (is destroyed) if the player has the door open, otherwise it plays a sound
/// </summary>
[Serializable]
public class doorCube : MonoBehaviour
{
	public GameObject playerVar;
	public Material unselectedMaterial;
	public Material selectedMaterial;
	public bool mouseOver;
	public Transform deathObject;
	public GameObject playerPrefsObject;

	public virtual void Start ()
	{
		// Found by name; a Player object with a playerScore component must exist, or the click
		// fails.
		playerVar = GameObject.Find("Player");
		playerPrefsObject = GameObject.Find("PlayerPrefsHandler");
	}

	public virtual void OnMouseOver ()
	{
		mouseOver = true;
		if (Input.GetMouseButtonDown(0))
		{
			// The door button does not determine the rules, it just displays the current truth of the "doorOpen"
			// variable on the player object
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(playerVar.GetComponent("playerScore"), "doorOpen"), true))
			{
				Instantiate(deathObject, transform.position, transform.rotation);

				// add stats to player prefs handler for kongregate
				playerPrefsObject.SendMessage("Statistic", "DoorsOpened");
				playerPrefsObject.SendMessage("SubmitStatistic", 1);

				Destroy(gameObject);
			}
			else
			{
				// A locked door needs an AudioSource on the same object.
				audio.Play();
			}
		}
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
