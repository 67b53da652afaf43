using System;
using UnityEngine;

[Serializable]
public class followObject : MonoBehaviour
{
	public Transform n;

	/// <summary>
	/// This method is called once per frame after all Update calls
	/// </summary>
	public virtual void LateUpdate ()
	{
		// LateUpdate runs after n has moved this frame, so there is no one frame lag.
		transform.position = n.position;
	}

	public virtual void Main ()
	{
	}
}
