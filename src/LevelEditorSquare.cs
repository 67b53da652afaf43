using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class LevelEditorSquare : MonoBehaviour
{
	// mouseOver Bool is used to tell whether the mouse is hovering over the ChooseMouseOver square
	// which is a child of each edit square
	public bool mouseOver;

	// These are the materials used to show the editor square currently selected
	// while the cursor hovers over the square
	public Material hoverMaterial;

	// This is just the starting / base material for each editor square in the level
	// editor grid.
	public Material inactiveMaterial;

	// This is the level editor GUI object found by this editor square when it starts.
	// This enables this editor square to pull data from the editor
	private GameObject GUIObject;

	// This is the current block type this editor square will be changed to when clicked. This
	// is pulled from the GUIObject via LevelEditorGUIHandler.currentBlock
	public int currentBlockType;

	// These are all ghost objects of block types.
	public Transform playerBlockGhost;
	/// <summary>
	/// Each ghost is spawned for one currentBlockType value, from 1 for the player block through 14
	/// for the level exit; 0 leaves the square empty.
	/// </summary>
	public Transform normalBlockGhost;
	public Transform physicsBlockGhost;
	public Transform fireBlockGhost;
	public Transform fallingBlockGhost;
	public Transform enemyBlockGhost;
	public Transform platformBlockGhost;
	public Transform waterBlockGhost;
	public Transform woodBlockGhost;
	public Transform physicsBallBlockGhost;
	public Transform physicsBallGhost;
	public Transform doorBlockGhost;
	public Transform doorBlockKeyGhost;

	// This is the LevelExitGhost block. It leads to the next level
	public Transform levelExitGhost;

	public virtual void Start ()
	{
		// Looked up by name once; if no object named LevelEditorGUIHandler exists, Update fails on
		// the first click.
		GUIObject = GameObject.Find("LevelEditorGUIHandler");
	}

	public virtual void OnMouseOver ()
	{
		mouseOver = true;
	}

	public virtual void OnMouseExit ()
	{
		mouseOver = false;
	}

	/// <summary>
	/// Any existing child named "Block" is destroyed before the new one is spawned, so a square
	/// holds at most one placed block.
	/// </summary>
	public virtual void ChooseBlock ()
	{
		// Destroy takes effect at the end of the frame, so Find can still return the old block
		// later in this same call.
		if (transform.Find("Block"))
		{
			Destroy(transform.Find("Block").gameObject);
		}
		// A value outside 0 to 14 spawns nothing and still clears the old block.
		if (currentBlockType == 1)
		{
			InstantiateNewBlock(playerBlockGhost);
		}
		if (currentBlockType == 2)
		{
			InstantiateNewBlock(normalBlockGhost);
		}
		if (currentBlockType == 3)
		{
			InstantiateNewBlock(physicsBlockGhost);
		}
		if (currentBlockType == 4)
		{
			InstantiateNewBlock(fireBlockGhost);
		}
		if (currentBlockType == 5)
		{
			InstantiateNewBlock(fallingBlockGhost);
		}
		if (currentBlockType == 6)
		{
			InstantiateNewBlock(enemyBlockGhost);
		}
		if (currentBlockType == 7)
		{
			InstantiateNewBlock(platformBlockGhost);
		}
		if (currentBlockType == 8)
		{
			InstantiateNewBlock(waterBlockGhost);
		}
		if (currentBlockType == 9)
		{
			InstantiateNewBlock(woodBlockGhost);
		}
		if (currentBlockType == 10)
		{
			InstantiateNewBlock(physicsBallBlockGhost);
		}
		if (currentBlockType == 11)
		{
			InstantiateNewBlock(physicsBallGhost);
		}
		if (currentBlockType == 12)
		{
			InstantiateNewBlock(doorBlockGhost);
		}
		if (currentBlockType == 13)
		{
			InstantiateNewBlock(doorBlockKeyGhost);
		}
		if (currentBlockType == 14)
		{
			InstantiateNewBlock(levelExitGhost);
		}
		// With type 0 the first check has already queued the same block for destruction, so this
		// only repeats it.
		if (currentBlockType == 0 && transform.Find("Block"))
		{
			Destroy(transform.Find("Block").gameObject);
		}
	}

	/// <summary>
	/// This method instantiates a new block that is a child of the level edit square. Level editor squares are arranged
	/// in an N x N grid so that the user of the level editor can place whatever object they want in the desired square
	/// </summary>
	public virtual void InstantiateNewBlock (Transform blockGhost)
	{
		// Create the new block at this square's position
		Transform newBlock = (Transform) Instantiate(blockGhost, transform.position, Quaternion.identity);

		// Make it a child of this square
		newBlock.transform.parent = transform;

		// Give it a specific name to make it easy to work with later
		newBlock.transform.name = "Block";
	}

	/// <summary>
	/// This is an event marker - this function fires once per frame.
	/// </summary>
	public virtual void Update ()
	{
		// If the mouse is over this editor square
		if (mouseOver)
		{
			// Set the rendering material to hover so we can see which one is selected
			renderer.material = hoverMaterial;

			// Enables the square's renderer, which makes it visible
			renderer.enabled = true;

			// If the mouse is clicked
			if (Input.GetMouseButton(0))
			{
				// If there is not already a block here
				if (transform.Find("Block") == null)
				{
					// Load the current block from the editor
					currentBlockType = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GUIObject.GetComponent("LevelEditorGUIHandler"), "currentBlock"));

					// Do the things necessary to create and instantiate a new block
					ChooseBlock();
				}
				else
				{
					// Destroy the object
					Destroy(transform.Find("Block").gameObject);

					// Load the current block from the editor
					currentBlockType = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GUIObject.GetComponent("LevelEditorGUIHandler"), "currentBlock"));

					// Do the things necessary to create and instantiate a new block
					ChooseBlock();
				}
			}
		}

		// If the mouse is not over this object
		if (!mouseOver)
		{
			// Disables the square's renderer, which makes it invisible
			renderer.enabled = false;
		}
	}

	/// <summary>
	/// Empty Main is required by the UnityScript runtime and is never called here.
	/// </summary>
	public virtual void Main ()
	{
	}
}
