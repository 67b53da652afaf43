// The example: plays Unity's part for the level editor's scene and no more. It builds the scene,
// then reads the user's actions from standard input, one a line, and runs frames for them.
using System;
using System.Linq;
using UnityEngine;

LevelEditorSquare[,] squares = EditorScene.Build();
var editor = (LevelEditorGUIHandler)GameObject.Find("LevelEditorGUIHandler").GetComponent(typeof(LevelEditorGUIHandler));
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', 2);
	string rest = words.Length > 1 ? words[1] : "";
	switch (words[0])
	{
		case "press":
			Host.Press(rest);
			Host.Frame();
			break;
		case "type":
			Host.Type(rest);
			Host.Frame();
			break;
		case "click":
			int[] square = rest.Split(' ').Select(int.Parse).ToArray();
			Host.Point(squares[square[0], square[1]].gameObject);
			Host.Click();
			Host.Frame();
			break;
		case "frames":
			Host.Frames(int.Parse(rest));
			break;
		case "show":
			Console.WriteLine("level: " + editor.levelString);
			Console.WriteLine("blocks: " + squares.Cast<LevelEditorSquare>().Count(s => s.transform.Find("Block") != null));
			break;
		default:
			Console.Error.WriteLine("unknown action: " + line);
			break;
	}
}

/// <summary>
/// The level editor's scene, as a scene file would hold it: the main camera, the GUI handler with
/// its palette and scanner prefab, the builder, and the 51 x 36 grid of squares at (column, -row, 0).
/// The art is blank: each ghost prefab shows a material named after its field.
/// </summary>
public static class EditorScene
{
	public static LevelEditorSquare[,] Build()
	{
		var camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(25, -17, -10);
		camera.AddComponent<Camera>();
		var view = camera.AddComponent<LevelEditorCamera>();
		view.minX = 0;
		view.maxX = 50;
		view.minY = -35;
		view.maxY = 0;
		var editor = new GameObject("LevelEditorGUIHandler").AddComponent<LevelEditorGUIHandler>();
		editor.levelString = "";
		foreach (var palette in typeof(LevelEditorGUIHandler).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
			palette.SetValue(editor, new Texture2D { name = palette.Name });
		var scanner = Host.Prefab("LevelScanner");
		scanner.AddComponent<LevelEditorScanner>();
		editor.levelScanner = scanner.transform;
		new GameObject("LevelEditorBuilder").AddComponent<LevelEditorBuilder>();

		var ghosts = typeof(LevelEditorSquare).GetFields().Where(f => f.FieldType == typeof(Transform)).ToList();
		var prefabs = ghosts.ToDictionary(f => f, f => Host.Prefab(f.Name));
		foreach (var ghost in prefabs) ghost.Value.AddComponent<Renderer>().material = new Material { name = ghost.Key.Name };
		var hover = new Material { name = "hoverMaterial" };
		var inactive = new Material { name = "inactiveMaterial" };
		var squares = new LevelEditorSquare[51, 36];
		for (int column = 0; column < 51; column++)
		{
			for (int row = 0; row < 36; row++)
			{
				var square = new GameObject("EditorSquare");
				square.transform.position = new Vector3(column, -row, 0);
				square.AddComponent<Renderer>().material = inactive;
				square.AddComponent<BoxCollider>();
				var script = squares[column, row] = square.AddComponent<LevelEditorSquare>();
				script.hoverMaterial = hover;
				script.inactiveMaterial = inactive;
				foreach (var ghost in ghosts) ghost.SetValue(script, prefabs[ghost].transform);
			}
		}
		return squares;
	}
}
