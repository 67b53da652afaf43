/*
 * Drives the level editor scene the way a user would and checks what it produces. The test presses
 * palette and GUI buttons, points and clicks at grid squares, and steps frames through Host. It
 * then reads the squares' child blocks and materials, the editor handler's level text and flags,
 * and the main camera. The constructor builds the grid and finds the handler once per test. Place
 * is the shared way to put a block on a square. Level builds the expected level text to compare
 * with.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The level editor, through the example's scene.
/// </summary>
public class EditorTests : SceneTest
{
	/// <summary>
	/// Indexed [column, row]; the tests place square [x, y] at position y * 51 + x of the level
	/// text, so squares[50, 35] maps to the last of the 1836 codes.
	/// </summary>
	private readonly LevelEditorSquare[,] squares;
	private readonly LevelEditorGUIHandler editor;

	public EditorTests()
	{
		squares = EditorScene.Build();
		// The non-generic GetComponent returns a Component, so the result is cast to the handler
		// type.
		editor = (LevelEditorGUIHandler)GameObject.Find("LevelEditorGUIHandler").GetComponent(typeof(LevelEditorGUIHandler));
	}

	/// <summary>
	/// A frame runs after the palette press so the choice is in effect before the click. Another
	/// frame runs after the click so the square has changed before the caller asserts.
	/// </summary>
	private static void Place(string palette, LevelEditorSquare square)
	{
		Host.Press(palette);
		Host.Frame();
		Host.Point(square.gameObject);
		Host.Click();
		Host.Frame();
	}

	/// <summary>
	/// The ghost that the square's block was copied from, or null for an empty square.
	/// </summary>
	private static string Block(LevelEditorSquare square) => square.transform.Find("Block")?.renderer.material.name;

	/// <summary>
	/// Every one of the 1836 codes is written with a trailing comma, unlisted ones as 0. For
	/// example, Level((0, 1)) gives "1,0,0,...,0,". A repeated index keeps its last code, and an
	/// index outside 0 to 1835 throws.
	/// </summary>
	private static string Level(params (int index, int code)[] blocks)
	{
		var codes = new int[1836];
		foreach (var block in blocks) codes[block.index] = block.code;
		return string.Concat(codes.Select(c => c + ","));
	}

	[Fact]
	public void PlaceReplaceAndRemoveBlocks()
	{
		var square = squares[3, 2];
		Place("normalBlockGUI", square);
		Assert.Equal("normalBlockGhost", Block(square));
		// The square under the pointer shows the hover material and is rendered, while an
		// unpointed neighbour stays hidden.
		Assert.Equal("hoverMaterial", square.renderer.material.name);
		Assert.True(square.renderer.enabled);
		Assert.False(squares[3, 3].renderer.enabled);

		var first = square.transform.Find("Block");
		Place("fireBlockGUI", square);
		Assert.Equal("fireBlockGhost", Block(square));
		// This uses == rather than Assert.Null, so a destroyed Unity object counts as null:
		// replacing a block removes the old child.
		Assert.True(first == null);

		Place("removeBlockGUI", square);
		Assert.Null(Block(square));
	}

	[Fact]
	public void ScanWritesTheGridIntoTheLevelText()
	{
		// These give code 2 at 2 * 51 + 3 = 105 and code 8 at 35 * 51 + 50 = 1835, the first and
		// last corners the test checks.
		Place("normalBlockGUI", squares[3, 2]);
		Place("waterBlockGUI", squares[50, 35]);
		var camera = Camera.main.transform;
		Vector3 before = camera.position;

		Host.Press("Scan");
		Host.Frames(36);
		var scanner = GameObject.Find("LevelScanner").transform;
		// While scanning, the camera sits 10 units behind the scanner on z.
		Assert.Equal(scanner.position - new Vector3(0, 0, 10), camera.position);

		Host.Frame();
		Assert.Equal(Level((2 * 51 + 3, 2), (35 * 51 + 50, 8)), editor.levelString);
		// The trailing comma after the 1836th code leaves one empty piece when splitting, so there
		// are 1837.
		Assert.Equal(1837, editor.levelStringSplit.Length);
		Assert.Equal((before.x, before.y), (camera.position.x, camera.position.y));
		Assert.Null(GameObject.Find("LevelScanner"));
	}

	[Fact]
	public void BuildAsksFirstThenGivesEverySquareItsCodeFromTheText()
	{
		// Code 1 at index 0 lands on square [0, 0], and code 14 at 51 + 4 = 55 lands on square [4,
		// 1].
		Host.Type(Level((0, 1), (51 + 4, 14)));
		Host.Frame();
		Host.Press("Build");
		Host.Frames(2);
		// Build first shows a confirmation and hides its own button. Answering No restores the
		// button without touching the grid.
		Assert.Contains("are you sure?", Host.drawn);
		Assert.DoesNotContain("Build", Host.drawn);
		Host.Press("No");
		Host.Frames(2);
		Assert.Contains("Build", Host.drawn);
		Assert.Null(Block(squares[0, 0]));

		Host.Press("Build");
		Host.Frame();
		Host.Press("Yes");
		Host.Frames(2);
		Assert.Equal("playerBlockGhost", Block(squares[0, 0]));
		Assert.Equal("levelExitGhost", Block(squares[4, 1]));
		// Zero codes leave squares empty, so only the two listed codes produce blocks.
		Assert.Equal(2, squares.Cast<LevelEditorSquare>().Count(s => Block(s) != null));

		// A shorter text sets the squares it holds and leaves the rest as they are.
		Host.Type("0,");
		Host.Frame();
		Host.Press("Build");
		Host.Frame();
		Host.Press("Yes");
		Host.Frames(2);
		Assert.Null(Block(squares[0, 0]));
		Assert.Equal("levelExitGhost", Block(squares[4, 1]));
	}

	[Fact]
	public void SaveAndLoadKeepTheLevelTextInItsSlot()
	{
		Host.Type("2,0,");
		Host.Frame();
		Host.Press("Save Level");
		Host.Frame();
		Host.Press("Save Slot 2");
		Host.Frame();
		// Choosing a slot ends save mode.
		Assert.False(editor.saving);

		Host.Type("5,");
		Host.Frame();
		Host.Press("Load Level");
		Host.Frame();
		Host.Press("Load Slot 2");
		Host.Frame();
		Assert.False(editor.loading);
		// The slot's text replaces the "5," typed after saving.
		Assert.Equal("2,0,", editor.levelString);
	}

	[Fact]
	public void AxesPanTheCameraWithinItsBounds()
	{
		var camera = Camera.main.transform;
		Host.SetAxis("Horizontal", 1);
		Host.SetAxis("Vertical", -1);
		Host.Frame(0.1f);
		// The first 0.1-second frame moves the camera to this point.
		Assert.Equal(new Vector3(26.5f, -18.5f, -10), camera.position);
		Host.Frames(100, 0.1f);
		// After 100 frames the camera stops at x 50 and y −35, matching the last column and row of
		// the grid.
		Assert.Equal(new Vector3(50, -35, -10), camera.position);
	}
}
