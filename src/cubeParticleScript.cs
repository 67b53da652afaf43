using System;
using UnityEngine;

/// <summary>
/// This is used for the broken pieces of a block. On start it throws the piece in a random
/// direction and schedules its destruction after a random delay
/// </summary>
[Serializable]
public class cubeParticleScript : MonoBehaviour
{
	public float timeDelay;
	public Transform dieObject;
	public float timeDelayTotal;

	public cubeParticleScript ()
	{
		timeDelay = 1.0f;
	}

	/// <summary>
	/// This schedules the destruction of the object and pushes it randomly
	/// </summary>
	public virtual void Start ()
	{
		// The lifetime is between timeDelay and twice timeDelay, so 1 to 2 seconds with the
		// default.
		timeDelayTotal = timeDelay * UnityEngine.Random.value + timeDelay;
		Destroy(gameObject, timeDelayTotal);
		rigidbody.AddTorque(UnityEngine.Random.insideUnitSphere * 45);
		rigidbody.AddForce(UnityEngine.Random.insideUnitSphere * 150);
	}

	/// <summary>
	/// This instantiation creates an explosion / particle effect / smoke whatever on destroy to lend a
	/// visual flair
	/// </summary>
	public virtual void OnDisable ()
	{
		// OnDisable also runs when the scene unloads, so dieObject can be spawned during a level
		// change as well.
		Instantiate(dieObject, transform.position, transform.rotation);
	}

	public virtual void Main ()
	{
	}
}
