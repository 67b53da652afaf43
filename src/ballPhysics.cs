/*
 * Each frame, pushes this rigidbody directly away from the object named Player with a constant
 * force of maxPushForce, while the player is within maxPushDistance.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ballPhysics : MonoBehaviour
{
	public float maxPushDistance;
	public float minPushForce;
	public float maxPushForce;
	private Vector3 currentDistance;
	private GameObject playerObject;

	public virtual void Start ()
	{
		playerObject = GameObject.Find("Player");
	}

	public virtual void Update ()
	{
		currentDistance = playerObject.transform.position - transform.position;
		// The player must be strictly closer; at exactly maxPushDistance no force is applied.
		if (!(currentDistance.magnitude >= maxPushDistance))
		{
			rigidbody.AddForce(-currentDistance.normalized * maxPushForce);
		}
	}

	public virtual void Main ()
	{
	}
}
