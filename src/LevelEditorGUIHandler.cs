/*
 * Draws the level editor's controls and holds the level text shared with the scanner and builder.
 * A palette of texture buttons sets currentBlock to a type number from 0 to 14. Scan spawns
 * levelScanner and puts the camera into scan mode, and Build, once confirmed, asks
 * LevelEditorBuilder to lay the text out on the grid. Save Level and Load Level copy levelString
 * to or from one of three PlayerPrefs slots, and SplitString turns levelString into
 * levelStringSplit for the builder.
 */
using UnityEngine;

[System.Serializable]
public class LevelEditorGUIHandler : MonoBehaviour
{
	public int currentBlock;
	public Texture2D normalBlockGUI;
	public Texture2D physicsBlockGUI;
	public Texture2D playerBlockGUI;
	public Texture2D fireBlockGUI;
	public Texture2D fallingBlockGUI;
	public Texture2D enemyBlockGUI;
	public Texture2D platformBlockGUI;
	public Texture2D waterBlockGUI;
	public Texture2D woodBlockGUI;
	public Texture2D physicsBallBlockGUI;
	public Texture2D physicsBallGUI;
	public Texture2D doorBlockGUI;
	public Texture2D doorBlockKeyGUI;
	public Texture2D removeBlockGUI;
	public Texture2D levelExitGUI;
	public Transform levelScanner;
	public string levelString;
	public string[] levelStringSplit;
	public bool buildButtonState;
	public int saveAreaState;
	public bool saving = false;
	public bool loading = false;

	public void OnGUI()
	{
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		// These numbers fall in the same 0 to 14 range that the builder accepts in level text.
		if (GUILayout.Button(playerBlockGUI))
		{
			currentBlock = 1;
		}
		
		if (GUILayout.Button(normalBlockGUI))
		{
			currentBlock = 2;
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();

		if (GUILayout.Button(physicsBlockGUI))
		{
			currentBlock = 3;
		}
				
		if (GUILayout.Button(fireBlockGUI))
		{
			currentBlock = 4;
		}

		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button(fallingBlockGUI))
		{
			currentBlock = 5;
		}
		
		if (GUILayout.Button(enemyBlockGUI))
		{
			currentBlock = 6;
		}
				
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button(platformBlockGUI))
		{
			currentBlock = 7;
		}
		
		if (GUILayout.Button(waterBlockGUI))
		{
			currentBlock = 8;
		}
						
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button(woodBlockGUI))
		{
			currentBlock = 9;
		}
		
		if (GUILayout.Button(physicsBallBlockGUI))
		{
			currentBlock = 10;
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button(physicsBallGUI))
		{
			currentBlock = 11;
		}
		
		if (GUILayout.Button(doorBlockGUI))
		{
			currentBlock = 12;
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button(doorBlockKeyGUI))
		{
			currentBlock = 13;
		}
		
		if (GUILayout.Button(levelExitGUI))
		{
			currentBlock = 14;
		}
		
		GUILayout.EndHorizontal();
		if (GUILayout.Button(removeBlockGUI))
		{
			currentBlock = 0;
		}

		if (GUILayout.Button("Scan"))
		{
			// The scanner is spawned at this object's position but moves itself from cell to cell;
			// its Start hands it to the camera as scannerObject.
			Instantiate(levelScanner, transform.position, Quaternion.identity);
			Camera.main.SendMessage("StartScan");
		}
		
		// TextField returns the edited text on each call, so text written by the scanner or by a
		// load shows up in the box, and typing changes levelString directly.
		levelString = GUI.TextField(new Rect(650, 0, 100, 30), levelString);
		// Build takes two steps: while buildButtonState is true the Build button is replaced by a
		// prompt with Yes and No buttons in the same spot.
		if (!buildButtonState)
		{
			if (GUI.Button(new Rect(650, 40, 100, 30), "Build"))
			{
				buildButtonState = true;
			}
		}
		
		GUILayout.EndVertical();
		if (buildButtonState)
		{
			GUI.Label(new Rect(650, 40, 100, 30), "are you sure?");
			if (GUI.Button(new Rect(650, 70, 50, 30), "Yes"))
			{
				// The build uses whatever levelString holds at that moment, hand-edited text
				// included.
				GameObject.Find("LevelEditorBuilder").SendMessage("StartScan");
				buildButtonState = false;
			}
			
			if (GUI.Button(new Rect(700, 70, 50, 30), "No"))
			{
				buildButtonState = false;
			}
		}

		// Save Level and Load Level appear only when neither mode is active, and picking a slot
		// ends the mode, so only one slot list is shown at a time.
		if (!saving)
		{
			if (!loading)
			{
				if (GUI.Button(new Rect(650, 350, 100, 50), "Save Level"))
				{
					saving = true;
				}
			
				if (GUI.Button(new Rect(650, 400, 100, 50), "Load Level"))
				{
					loading = true;
				}
			}
		}
		
		if (saving)
		{
			if (GUI.Button(new Rect(650, 360, 100, 30), "Save Slot 1"))
			{
				PlayerPrefs.SetString("SaveSlot1", levelString);
				saving = false;
			}
			
			if (GUI.Button(new Rect(650, 390, 100, 30), "Save Slot 2"))
			{
				PlayerPrefs.SetString("SaveSlot2", levelString);
				saving = false;
			}
			
			if (GUI.Button(new Rect(650, 420, 100, 30), "Save Slot 3"))
			{
				PlayerPrefs.SetString("SaveSlot3", levelString);
				saving = false;
			}
		}

		if (loading)
		{
			if (GUI.Button(new Rect(650, 360, 100, 30), "Load Slot 1"))
			{
				// GetString returns an empty string for a slot that was never saved, and building
				// from that leaves every square's currentBlockType as it was.
				levelString = PlayerPrefs.GetString("SaveSlot1");
				loading = false;
			}
						
			if (GUI.Button(new Rect(650, 390, 100, 30), "Load Slot 2"))
			{
				levelString = PlayerPrefs.GetString("SaveSlot2");
				loading = false;
			}
			
			if (GUI.Button(new Rect(650, 420, 100, 30), "Load Slot 3"))
			{
				levelString = PlayerPrefs.GetString("SaveSlot3");
				loading = false;
			}
		}
	}

	public void SplitString()
	{
		// A trailing comma produces an empty last entry: "1,2," splits into "1", "2" and "".
		levelStringSplit = levelString.Split(new char[] { ','});
	}

	public void ClearSelections()
	{
	}

}
