/*
 * Tests the level menu scripts on bare objects, driven through pointer clicks and timed frames.
 * The camera glides to the location a button's message names. Level cubes respond only up to
 * currentLevel and load their level after the fade. The submit button sends the summed level times
 * only for a completed game. The total-time text and the hats follow that sum. Fade reads the one
 * Color drawn in a frame, the fade overlay.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The level menu: its camera, level cubes, score submission, total time and hats.
/// </summary>
public class MenuTests : SceneTest
{
	private static T WithRenderer<T>(string name) where T : Component, new()
	{
		var script = Add<T>(name);
		script.gameObject.AddComponent<Renderer>();
		return script;
	}

	private static Color Fade() => Host.drawn.OfType<Color>().Single();

	[Fact]
	public void MenuButtonSendsItsMessageAndTheCameraGlidesThere()
	{
		var menu = Add<cameraLevelMenu>("Main Camera");
		menu.gameObject.AddComponent<Camera>();
		// The camera should end at x 20 after MoveToOptions.
		menu.xLocationOptions = 20;
		menu.constant = 4;
		var button = WithRenderer<levelMenuButton>("Options");
		button.sendMessage = "MoveToOptions";
		button.selectedMaterial = new Material();
		button.unselectedMaterial = new Material();

		Host.Point(button.gameObject);
		Host.Click();
		Host.Frame();
		Assert.Same(button.selectedMaterial, button.renderer.material);
		// Once the pointer leaves, the button goes back to its unselected material.
		Host.Point(null);
		Host.Frames(100);
		Assert.Same(button.unselectedMaterial, button.renderer.material);
		Assert.Equal(20, menu.transform.position.x, 3);
	}

	[Fact]
	public void OnlyAnUnlockedCubeLoadsItsLevelAfterTheFade()
	{
		var fade = Add<cameraFade>("Main Camera");
		fade.gameObject.AddComponent<Camera>();
		Add<PlayerPrefsHandler>("PlayerPrefsHandler");
		var cubes = new[] { 1, 2 }.Select(index =>
		{
			var cube = WithRenderer<levelMenuCube>("Level" + index);
			cube.levelIndex = index;
			cube.selectedMaterial = new Material();
			cube.lockedMaterial = new Material();
			return cube;
		}).ToArray();
		// With no saved progress, currentLevel starts at 1, so level 2 shows as locked.
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		Assert.Same(cubes[1].lockedMaterial, cubes[1].renderer.material);

		Host.Point(cubes[1].gameObject);
		Host.Click();
		// Even after 200 frames, clicking a locked cube changes nothing, starts no fade and loads
		// nothing.
		Host.Frames(200);
		Assert.Same(cubes[1].lockedMaterial, cubes[1].renderer.material);
		Assert.Equal(0, fade.alpha);
		Assert.Empty(Host.loads);

		Host.Point(cubes[0].gameObject);
		Host.Click();
		Host.Frames(4, 0.5f);
		Assert.Same(cubes[0].selectedMaterial, cubes[0].renderer.material);
		Assert.Empty(Host.loads);
		// The load comes on the fifth half-second frame, after the fade.
		Host.Frame(0.5f);
		Assert.Equal(new object[] { 1 }, Host.loads);
	}

	[Fact]
	public void FadeOutDarkensTheViewOverTwoSeconds()
	{
		var camera = Add<cameraFade>("Main Camera");
		Host.Frame();
		Assert.Equal(new Color(0, 0, 0, 0), Fade());
		camera.SendMessage("fadeOut");
		Host.Frames(2, 0.5f);
		// After one second the alpha is halfway.
		Assert.Equal(new Color(0, 0, 0, 0.5f), Fade());
		Host.Frames(3, 0.5f);
		// At two and a half seconds the alpha stays at 1.
		Assert.Equal(new Color(0, 0, 0, 1), Fade());
	}

	[Fact]
	public void SubmitButtonSubmitsTheTotalTimeOnceTheGameIsComplete()
	{
		var menu = Add<cameraLevelMenu>("Main Camera");
		menu.gameObject.AddComponent<Camera>();
		menu.xLocationSubmit = 30;
		Add<PlayerPrefsHandler>("PlayerPrefsHandler");
		WithRenderer<totalGameTime>("TotalTimeText").gameObject.AddComponent<TextMesh>();
		var thanks = Add<SubmitTest>("SubmitText").gameObject.AddComponent<TextMesh>();
		var button = WithRenderer<SubmitButton>("Submit");
		button.sendMessage = "MoveToSubmit";
		// The submitted total is 12.25 + 30.5 = 42.75 seconds, sent as 42750.
		PlayerPrefs.SetFloat("Level1Time", 12.25f);
		PlayerPrefs.SetFloat("Level25Time", 30.5f);
		Host.Frame();

		Host.Point(button.gameObject);
		Host.Click();
		Host.Frame();
		// Before the game is complete, the click neither moves the camera nor shows any text.
		Assert.Equal(0, menu.currentTarget);
		Assert.Null(thanks.text);

		PlayerPrefs.SetInt("GameCompleted", 1);
		Host.Click();
		Host.Frame();
		Assert.Equal(30, menu.currentTarget);
		Assert.EndsWith("kongregate.stats.submit(\"TotalTimeTaken\", 42750)\n", page.ToString());
		Assert.Equal("Thank you, Score Submitted!", thanks.text);
	}

	[Fact]
	public void TotalTimeAndTheTopHatOnceTheGameIsComplete()
	{
		var total = WithRenderer<totalGameTime>("TotalTimeText");
		var text = total.gameObject.AddComponent<TextMesh>();
		Host.Frame();
		Assert.Equal("Complete the game first!", text.text);
		// An incomplete game shows this message in red.
		Assert.Equal(Color.red, total.renderer.material.color);

		Host.Reset();
		total = WithRenderer<totalGameTime>("TotalTimeText");
		text = total.gameObject.AddComponent<TextMesh>();
		PlayerPrefs.SetFloat("Level3Time", 100);
		PlayerPrefs.SetFloat("Level25Time", 550);
		PlayerPrefs.SetInt("GameCompleted", 1);
		Host.Frame();
		// The completed times 100 + 550 sum to 650, shown in white and stored as TotalTimeTaken.
		Assert.Equal("650", text.text);
		Assert.Equal(Color.white, total.renderer.material.color);
		Assert.Equal(650, PlayerPrefs.GetFloat("TotalTimeTaken"));

		var player = Hatted();
		// At 650 seconds, ten minutes or more, the player gets the top hat and not the fez.
		Assert.NotNull(player.transform.Find("hatTopHat"));
		Assert.Null(player.transform.Find("hatFez"));
	}

	[Fact]
	public void UnderTenMinutesGivesTheFezAndAnIncompleteGameNoHat()
	{
		PlayerPrefs.SetFloat("TotalTimeTaken", 599);
		// At 599 seconds the fez is placed 0.8 above the player at the origin.
		Assert.Equal(new Vector3(0, 0.8f, 0), Hatted().transform.Find("hatFez").position);
		PlayerPrefs.SetFloat("TotalTimeTaken", 600);
		// At 600 seconds, with GameCompleted never set, no top hat is given.
		Assert.Null(Hatted().transform.Find("hatTopHat"));
	}

	/// <summary>
	/// A player with both hat prefabs, after one frame so its hat has been chosen.
	/// </summary>
	private static PlayerHatScript Hatted()
	{
		var player = Add<PlayerHatScript>("Player");
		player.hatFez = Host.Prefab("hatFez").transform;
		player.hatTopHat = Host.Prefab("hatTopHat").transform;
		Host.Frame();
		return player;
	}
}
