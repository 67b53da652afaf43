/*
 * Repeatedly spawns copies of a rigidbody prefab at this transform, each with a random forward
 * push, uniform scale and rotation. A countdown drawn uniformly between the min and max release
 * times is reset after each launch.
 */
using System;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// Launches randomly scaled cubes with random power at random intervals
/// </summary>
[Serializable]
public class cubeLauncher : MonoBehaviour
{
	public Rigidbody cube;
	public float minReleaseTime;
	public float maxReleaseTime;
	public float minPower;
	public float maxPower;
	public float minScale;
	public int maxScale;
	private float currentPower;
	private float currentScaling;
	private float currentReleaseTimer;

	public cubeLauncher ()
	{
		minReleaseTime = 2;
		maxReleaseTime = 10;
		minPower = 25;
		maxPower = 50;
		minScale = 0.5f;
		maxScale = 10;
	}

	public virtual void Start ()
	{
		currentReleaseTimer = UnityEngine.Random.value * (maxReleaseTime - minReleaseTime) + minReleaseTime;
	}

	public virtual void Update ()
	{
		currentReleaseTimer -= Time.deltaTime;
		// Launches once the timer reaches zero or below, at most one cube per frame, and any
		// overshoot below zero is discarded.
		if (!(currentReleaseTimer > 0))
		{
			currentReleaseTimer = UnityEngine.Random.value * (maxReleaseTime - minReleaseTime) + minReleaseTime;
			currentPower = UnityEngine.Random.value * (maxPower - minPower) + minPower;
			// With the defaults, a random value of 0.5 gives 0.5 + 0.5 * 9.5 = 5.25.
			currentScaling = UnityEngine.Random.value * (maxScale - minScale) + minScale;
			Rigidbody newCube = (Rigidbody) Instantiate(cube, transform.position, transform.rotation);
			newCube.rigidbody.AddForce(transform.forward * currentPower);
			newCube.transform.localScale = new Vector3(currentScaling, currentScaling, currentScaling);
			newCube.rotation = UnityEngine.Random.rotation;
		}
	}

	public virtual void Main ()
	{
	}
}
