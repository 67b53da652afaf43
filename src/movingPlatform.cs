using System;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// This is the script for the moving platforms in the game. It casts short rays to the left and right
/// of the platform and reverses the movement when one of them hits something. Raycasting to check for
/// collisions is much cheaper than a collider and check of movement type.
/// </summary>
[Serializable]
public class movingPlatform : MonoBehaviour
{
	public bool movingLeft;
	public bool movingRight;
	public float platformSpeed;
	public LayerMask rayMask;

	public movingPlatform ()
	{
		platformSpeed = 3;
	}

	/// <summary>
	/// Always starts moving left
	/// </summary>
	public virtual void Start ()
	{
		movingLeft = true;
		movingRight = false;
	}

	/// <summary>
	/// This code reverses the direction when a ray hits something, then movingLeft /
	/// movingRight are used to travel.
	/// </summary>
	public virtual void Update ()
	{
		// The 0.6 ray range assumes a platform about one unit wide; when both rays hit, it moves
		// left.
		if (Physics.Raycast(transform.position, -Vector3.right, 0.6f, rayMask))
		{
			movingRight = true;
			movingLeft = false;
		}
		if (Physics.Raycast(transform.position, Vector3.right, 0.6f, rayMask))
		{
			movingLeft = true;
			movingRight = false;
		}
		if (movingLeft)
		{
			transform.Translate(-Vector3.right * platformSpeed * Time.deltaTime);
		}
		if (movingRight)
		{
			transform.Translate(Vector3.right * platformSpeed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Destroys the platform when the player collides with it
	/// </summary>
	public virtual void OnCollisionEnter ( Collision hit )
	{
		// Any contact from layer 8 destroys the platform, including landing on top of it.
		if (hit.gameObject.layer == 8)
		{
			Destroy(gameObject);
		}
	}

	public virtual void Main ()
	{
	}
}
