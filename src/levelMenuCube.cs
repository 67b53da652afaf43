using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class levelMenuCube : MonoBehaviour
{
	// These are the materials that are applied by the cube at various time. Selected is the material
	// applied when mouseOver = true, Unselected is the material applied when mouseOver = false, And
	// Locked is the material used when the player hasn't beaten the previous level to unlock that one
	public Material selectedMaterial;
	public Material unselectedMaterial;
	public Material lockedMaterial;

	// mouseOver tells us when the mouse is colliding with this object.
	public bool mouseOver;

	// This bool tells us whether or not the player has beaten the previous levels
	public bool cubeSelectable;

	// This is the level to load when the cube is clicked. It is set in the editor
	public int levelIndex;

	// This is the level the player last completed
	public int level;

	/// <summary>
	/// A cube unlocks when the saved currentLevel is at least its levelIndex; for example, saved
	/// level 3 unlocks indices 1, 2 and 3.
	/// </summary>
	public virtual void Start ()
	{
		level = PlayerPrefs.GetInt("currentLevel");
		if (level >= levelIndex)
		{
			cubeSelectable = true;
		}
		else
		{
			cubeSelectable = false;
			renderer.material = lockedMaterial;
		}
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	public virtual void Update ()
	{
		// Locked cubes are never given a material here, so they keep the lockedMaterial that Start
		// gave them.
		if (cubeSelectable)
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
	}

	/// <summary>
	/// This method is called automatically while the mouse hovers over the levelMenuCube object (because it has
	/// a collider). It also checks for the mouse click
	/// </summary>
	public virtual System.Collections.IEnumerator OnMouseOver ()
	{
		// If the player is allowed to select this cube
		// Locked cubes never set mouseOver, so they get no hover material and ignore clicks.
		if (cubeSelectable)
		{
			// Tell the cube that the mouse is hovering over it
			mouseOver = true;

			// If the mouse is clicked
			if (Input.GetMouseButtonDown(0))
			{
				// Tell the main camera to fade out
				Camera.main.SendMessage("fadeOut");

				// wait 2 seconds, then go to the corresponding scene
				yield return new WaitForSeconds(2f);
				// Clicking again during the two second wait starts another coroutine, which loads
				// the same level again.
				Application.LoadLevel(levelIndex);
			}
		}
	}

	/// <summary>
	/// This is called automatically when the mouse leaves the object,
	/// it just sets mouseOver = false
	/// </summary>
	public virtual void OnMouseExit ()
	{
		mouseOver = false;
	}

	public virtual void Main ()
	{
	}
}
