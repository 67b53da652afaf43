using System;
using UnityEngine;

/// <summary>
/// This class is the player's movement controller.
///
/// It maintains the jump state so that the full jump force is applied only once when leaving the ground,
/// with a limited extra force while the jump button is held
/// </summary>
[Serializable]
public class playerMovementRigidbody : MonoBehaviour
{
	public bool grounded;
	public float minJumpForce;
	public float additionalJumpForce;
	public float maxJumpHoldTime;
	public float currentJumpHoldTime;
	public float horizontalGroundSpeed;
	public float horizontalAirSpeed;
	private bool jumping;

	/// <summary>
	/// This section handles horizontal movement on the ground and in the air
	/// </summary>
	public virtual void FixedUpdate ()
	{
		// Only full axis values of exactly 1 or -1 move the player, so partial analog input is
		// ignored.
		if (Input.GetAxis("Horizontal") == 1)
		{
			if (grounded)
			{
				rigidbody.AddForce(new Vector3(horizontalGroundSpeed, 0, 0));
			}
			if (!grounded)
			{
				rigidbody.AddForce(new Vector3(horizontalAirSpeed, 0, 0));
			}
		}
		if (Input.GetAxis("Horizontal") == -1)
		{
			if (grounded)
			{
				rigidbody.AddForce(new Vector3(-horizontalGroundSpeed, 0, 0));
			}
			if (!grounded)
			{
				rigidbody.AddForce(new Vector3(-horizontalAirSpeed, 0, 0));
			}
		}
	}

	/// <summary>
	/// This is the part of the code that handles jumping
	/// </summary>
	public virtual void Update ()
	{
		if (Input.GetAxis("Jump") != 0)
		{
			if (grounded && !jumping)
			{
				// Applied once until the ground ray clears, so holding jump on the ground adds no
				// second full jump force.
				rigidbody.AddForce(new Vector3(0, minJumpForce, 0));
				currentJumpHoldTime = 0;
				jumping = true;
			}
			if (!grounded && !(currentJumpHoldTime >= maxJumpHoldTime))
			{
				currentJumpHoldTime += Time.deltaTime;
				// Scaling by deltaTime keeps the extra lift the same per second regardless of
				// frame rate, and it stops after maxJumpHoldTime.
				rigidbody.AddForce(new Vector3(0, additionalJumpForce, 0) * Time.deltaTime);
			}
		}
		// The ray hits any collider within 0.55 below the centre, which suits a one unit block;
		// grounded is updated after the jump check, so the jump uses the previous frame's value.
		if (Physics.Raycast(transform.position, -Vector3.up, 0.55f))
		{
			grounded = true;
		}
		else
		{
			grounded = false;
			jumping = false;
		}
	}

	public virtual void Main ()
	{
	}
}
