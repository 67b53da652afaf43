/*
 * Reads the editor grid into comma-separated text. Start registers this object with the camera as
 * scannerObject; each Update then steps through up to 51 cells, appending each hit square's
 * currentBlockType and a comma to levelString. After row 35 it stops the camera scan, hands the
 * text to LevelEditorGUIHandler, has it split, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class LevelEditorScanner : MonoBehaviour
{
	public int currentRow;
	public int currentColumn;
	public RaycastHit hit;
	public string levelString;
	public bool finishedScanning = false;

	public LevelEditorScanner()
	{
		this.levelString = string.Empty;
		this.finishedScanning = false;
	}

	public void Start()
	{
		var cameraComponent = Camera.main.GetComponent("LevelEditorCamera");
		Boo.Lang.Runtime.RuntimeServices.SetProperty(cameraComponent, "scannerObject", gameObject);
	}

	public void Update()
	{
		// A row has 51 cells, so when every ray hits, one row is read per frame and all 36 rows
		// take 36 frames.
		for (int i = 0; i < 51; i++)
		{
			transform.position = new Vector3(currentColumn, -currentRow, -5);
			if (finishedScanning != true)
			{
				if (Physics.Raycast(transform.position, Vector3.forward, out hit, 7.5f))
				{
					levelString = levelString + UnityScript.Lang.UnityRuntimeServices.GetProperty(hit.transform.gameObject.GetComponent("LevelEditorSquare"), "currentBlockType") + ",";
					currentColumn++;
					if (currentColumn > 50)
					{
						currentColumn = 0;
						currentRow++;
					}

					if (currentRow > 35)
					{
						finishedScanning = true;
						Camera.main.SendMessage("StopScan");
						var guiHandler = GameObject.Find("LevelEditorGUIHandler").GetComponent("LevelEditorGUIHandler");
						Boo.Lang.Runtime.RuntimeServices.SetProperty(guiHandler, "levelString", levelString);
						GameObject.Find("LevelEditorGUIHandler").SendMessage("SplitString");
						Destroy(transform.gameObject);	
					}
				}
			}
		}
	}

}
