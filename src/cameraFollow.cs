using System;
using UnityEngine;

[Serializable]
public class cameraFollow : MonoBehaviour
{
	public Transform followObject;
	public float zPosition;

	public virtual void Start ()
	{
		zPosition = transform.position.z;
	}

	public virtual void Update ()
	{
		// Each frame the camera closes 0.85 of its distance to the target; for example, from x 0 a
		// target at x 10 puts the camera at x 8.5.
		transform.position = transform.position + (followObject.position - transform.position) * 0.85f;
		Vector3 newPosition = transform.position;
		// The z value is then reset to the z recorded at Start, so the camera keeps its depth.
		newPosition.z = zPosition;
		transform.position = newPosition;
	}

	public virtual void Main ()
	{
	}
}
