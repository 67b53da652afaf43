using System;
using UnityEngine;

/// <summary>
/// Fixes the z axis to zero so that bricks can't go into the 3rd dimension
/// </summary>
[Serializable]
public class fixZAxis : MonoBehaviour
{
	public virtual void Update ()
	{
		Vector3 newPosition = transform.position;
		// Only position is pinned each frame; velocity along z is left as it is.
		newPosition.z = 0f;
		transform.position = newPosition;
	}

	public virtual void Main ()
	{
	}
}
