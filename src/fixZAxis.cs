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
		# pragma warning disable 219
		float startThisZ = 0f;
		# pragma warning restore 219
		Vector3 newPosition = transform.position;
		float newZ;
		// Only position is pinned each frame; velocity along z is left as it is.
		newPosition.z = newZ = 0f;
		Vector3 assignedPosition;
		transform.position = assignedPosition = newPosition;
	}

	public virtual void Main ()
	{
	}
}
