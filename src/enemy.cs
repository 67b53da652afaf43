using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// Creates an enemy that walks left and right. When it collides with the player it removes some
/// level time from the player, records a statistic and is destroyed
/// </summary>
[Serializable]
public class enemy : MonoBehaviour
{
	public bool movingLeft;
	public bool movingRight;
	public float platformSpeed;
	public LayerMask rayMask;
	public Transform deathObject;
	public GameObject playerVar;
	public float timeReduction;
	public GameObject playerPrefsObject;

	public enemy ()
	{
		platformSpeed = 3;
	}

	public virtual void Start ()
	{
		movingLeft = true;
		movingRight = false;
		playerVar = GameObject.Find("Player");
		playerPrefsObject = GameObject.Find("PlayerPrefsHandler");
	}

	/// <summary>
	/// This code casts short rays to each side and reverses the direction when one of them hits
	/// something, then movingLeft / movingRight are used to travel.
	/// </summary>
	public virtual void Update ()
	{
		// When rays hit on both sides, the right ray is checked second and wins, so the enemy
		// moves left.
		if (Physics.Raycast(transform.position, -Vector3.right, 0.7f, rayMask))
		{
			movingRight = true;
			movingLeft = false;
		}
		if (Physics.Raycast(transform.position, Vector3.right, 0.7f, rayMask))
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
	/// A bunch of stuff happens here when the object collides with the player
	/// </summary>
	public virtual void OnCollisionEnter ( Collision hit )
	{
		// Layer 8 is treated as the player layer by the player checks in these scripts.
		if (hit.gameObject.layer == 8)
		{
			if (playerVar)
			{
				// The time is changed through a dynamic property lookup, so playerScore must
				// expose currentLevelTime as a numeric value.
				RuntimeServices.SetProperty(playerVar.GetComponent("playerScore"), "currentLevelTime", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(playerVar.GetComponent("playerScore"), "currentLevelTime"), timeReduction));
			}

			// add stats to player prefs handler for kongregate
			playerPrefsObject.SendMessage("Statistic", "EnemiesKilled");
			// If no PlayerPrefsHandler object was found, this throws before the death effect and
			// the destroy.
			playerPrefsObject.SendMessage("SubmitStatistic", 1);

			Instantiate(deathObject, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	public virtual void Main ()
	{
	}
}
