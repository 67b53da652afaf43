/*
 * Checks PlayerPrefsHandler's exchange with the Kongregate page, read back from page, which
 * collects the script lines the game writes. The tests cover the API init call made on creation,
 * the pipe-separated sign-in message, and stats.submit lines for a completed game and for named
 * statistics.
 */
using UnityEngine;
using Xunit;

public class KongregateTests : SceneTest
{
	[Fact]
	public void SignInHandshakeKeepsTheUserAndResubmitsACompletedGame()
	{
		var handler = Add<PlayerPrefsHandler>("PlayerPrefsHandler");
		Assert.Contains("kongregateUnitySupport.initAPI('PlayerPrefsHandler', 'OnKongregateAPILoaded')", page.ToString());
		Assert.False(handler.isKongregate);
		Assert.Equal("Guest", handler.username);

		// "12|alice|tok" splits into user id 12, name alice and auth token tok.
		GameObject.Find("PlayerPrefsHandler").SendMessage("OnKongregateAPILoaded", "12|alice|tok");
		Assert.True(handler.isKongregate);
		Assert.Equal(12, handler.userId);
		Assert.Equal("alice", handler.username);
		Assert.Equal("tok", handler.gameAuthToken);

		PlayerPrefs.SetInt("GameCompleted", 1);
		// With GameCompleted set, the next frame resets currentLevel to 1 and submits
		// GameCompleted.
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		Assert.Contains("kongregate.stats.submit(\"GameCompleted\", 1)", page.ToString());
	}

	[Fact]
	public void StartKeepsSavedProgressAndSubmitsNothingBeforeTheGameIsComplete()
	{
		PlayerPrefs.SetInt("currentLevel", 7);
		Add<PlayerPrefsHandler>("PlayerPrefsHandler");
		Host.Frame();
		Assert.Equal(7, PlayerPrefs.GetInt("currentLevel"));
		Assert.DoesNotContain("stats.submit", page.ToString());
	}

	[Fact]
	public void StatisticThenSubmitStatisticSendsTheNamedStatistic()
	{
		var handler = Add<PlayerPrefsHandler>("PlayerPrefsHandler").gameObject;
		// Statistic stores the name that the following SubmitStatistic sends with its value.
		handler.SendMessage("Statistic", "BricksPopped");
		handler.SendMessage("SubmitStatistic", 1);
		Assert.EndsWith("kongregate.stats.submit(\"BricksPopped\", 1)\n", page.ToString());
	}
}
