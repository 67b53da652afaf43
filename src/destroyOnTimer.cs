using System;
using UnityEngine;

/// <summary>
/// Used to destroy an object on a timer, this one doesn't have any extra fancy code
/// </summary>
[Serializable]
public class destroyOnTimer : MonoBehaviour
{
	public float timeToDestroy;

	public virtual void Start ()
	{
		// A value of 0 destroys the object at the end of the first frame.
		Destroy(gameObject, timeToDestroy);
	}

	public virtual void Main ()
	{
	}
}
