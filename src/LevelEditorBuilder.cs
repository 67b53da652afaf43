/*
 * Rebuilds the editor grid from the level text held by LevelEditorGUIHandler. StartScan has that
 * handler split its text by comma, takes the pieces, puts the camera into scan mode and resets the
 * grid cursor. The next Update walks the 51 by 36 cells, raycasting into each square, setting its
 * currentBlockType and sending it ChooseBlock. When the cursor passes the last row the camera is
 * sent StopScan and nothing more is built until StartScan is called again.
 */
using UnityEngine;

[System.Serializable]
public class LevelEditorBuilder : MonoBehaviour
{
	public int currentRow;
	public int currentColumn;
	public RaycastHit hit;
	public string[] levelArray;
	public bool finishedScanning = true;
	public Transform playerBlockGhost;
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
	public Transform levelExitGhost;
	public int currentInt;
	public int I;

	public void Start()
	{
		finishedScanning = true;
	}

	public void StartScan()
	{
		finishedScanning = false;
		// SendMessage runs SplitString before it returns, so the read on the next lines sees the
		// split of the current levelString.
		GameObject.Find("LevelEditorGUIHandler").SendMessage("SplitString");
		var guiHandler = GameObject.Find("LevelEditorGUIHandler").GetComponent("LevelEditorGUIHandler");
		// Reads the handler's levelStringSplit field by name at run time; Array.Resize below makes
		// a new array, so the handler's own split is left as it is.
		levelArray = (string[])UnityScript.Lang.UnityRuntimeServices.GetProperty(guiHandler, "levelStringSplit");
		// A shorter text is padded with nulls, which leave the rest of the grid as it is.
		System.Array.Resize(ref levelArray, 1836);
		// The camera keeps its place, so the StopScan at the end of the build puts it back there.
		Camera.main.SendMessage("StartScan");
		// The cursor restarts at the top-left cell, column 0 and row 0.
		I = 0;
		currentColumn = 0;
		currentRow = 0;
	}

	public void Update()
	{
		if (finishedScanning != true)
		{
			// 1836 is 51 columns (0–50) times 36 rows (0–35), and the whole grid is written in one
			// frame. A scanned string has 1837 entries because of the trailing comma, and the last
			// one is never read.
			for (I = 0; I < 1836; I++)
			{
				// Cell (column, row) sits at x = column and y = -row, so rows run downward; with
				// every raycast hitting, I = 52 lands on column 1, row 1 at (1, -1, -5).
				transform.position = new Vector3(currentColumn, -currentRow, -5);
				if (Physics.Raycast(transform.position, Vector3.forward, out hit, 7.5f))
				{
					// Only the exact texts "0" to "14" set a type; any other entry leaves
					// currentBlockType unchanged, but the square is still sent ChooseBlock.
					if (levelArray[I] == "0")
					{
						// SetProperty writes the LevelEditorSquare field by name at run time.
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 0);
					}

					if (levelArray[I] == "1")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 1);
					}

					if (levelArray[I] == "2")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 2);
					}

					if (levelArray[I] == "3")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 3);
					}

					if (levelArray[I] == "4")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 4);
					}

					if (levelArray[I] == "5")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 5);
					}

					if (levelArray[I] == "6")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 6);
					}

					if (levelArray[I] == "7")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 7);
					}

					if (levelArray[I] == "8")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 8);
					}

					if (levelArray[I] == "9")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 9);
					}

					if (levelArray[I] == "10")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 10);
					}

					if (levelArray[I] == "11")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 11);
					}

					if (levelArray[I] == "12")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 12);
					}

					if (levelArray[I] == "13")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 13);
					}

					if (levelArray[I] == "14")
					{
						Boo.Lang.Runtime.RuntimeServices.SetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType", 14);
					}

					// Sent after any new type is written, so ChooseBlock runs with the value just
					// set.
					hit.transform.gameObject.SendMessage("ChooseBlock");
					currentColumn++;
					// Past column 50 the cursor wraps to column 0 of the next row.
					if (currentColumn > 50)
					{
						currentColumn = 0;
						currentRow++;
					}

					// Past row 35 the grid is done; StopScan moves the camera back to the x and y
					// it saved at StartScan.
					if (currentRow > 35)
					{
						finishedScanning = true;
						Camera.main.SendMessage("StopScan");
					}
				}
			}
		}
	}

}
