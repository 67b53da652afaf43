using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene and cleared PlayerPrefs; page keeps what the game sent
/// to the Kongregate page.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter page = new StringWriter();

	protected SceneTest()
	{
		Host.Reset();
		Console.SetOut(page);
	}

	protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}
