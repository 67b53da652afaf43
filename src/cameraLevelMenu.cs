using System;
using UnityEngine;

/// <summary>
/// This simple script acts as a basic slew controller to slowly move the main menu of the
/// game around between set positions.
/// </summary>
[Serializable]
public class cameraLevelMenu : MonoBehaviour
{
	public float xLocationHome;
	public float xLocationOptions;
	public float xLocationScoreboard;
	public float xLocationSubmit;
	public float currentTarget;
	/// <summary>
	/// The value is target minus current, so positive means the camera is to the left of its
	/// target.
	/// </summary>
	public float distanceToTarget;
	/// <summary>
	/// This must not be 0, or the division gives a non-finite value; the Inspector value is used as
	/// given.
	/// </summary>
	public float constant;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	public virtual void Start ()
	{
		// Home is the starting x; the other locations come from the Inspector.
		xLocationHome = transform.position.x;
	}

	/// <summary>
	/// This is a Unity event listener - update() is automatically called once per frame by Unity
	/// </summary>
	public virtual void Update ()
	{
		// Calculate the distance between where we're at on the x axis of the 3D scene and where
		// we want to be
		distanceToTarget = currentTarget - transform.position.x;

		// Translate the x position to where it needs to go by taking the distance to target and dividing it by
		// a value representing how "smooth" we want it to be
		transform.Translate(new Vector3(distanceToTarget / constant, 0, 0));
	}

	/// <summary>
	/// These methods are called by the buttons on the screen to move to a given position
	/// </summary>
	public virtual void MoveToHome ()
	{
		currentTarget = xLocationHome;
	}

	public virtual void MoveToOptions ()
	{
		currentTarget = xLocationOptions;
	}

	public virtual void MoveToScoreboard ()
	{
		currentTarget = xLocationScoreboard;
	}

	public virtual void MoveToSubmit ()
	{
		currentTarget = xLocationSubmit;
	}

	public virtual void Main ()
	{
	}
}
