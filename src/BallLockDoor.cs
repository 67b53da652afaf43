/*
 * Destroys this door when an object named BallPhysics stays in contact with it, spawning
 * deathObject in its place and reporting a BlueDoorsSmashed statistic to the PlayerPrefsHandler
 * object.
 */
using UnityEngine;

[System.Serializable]
public class BallLockDoor : MonoBehaviour
{
	public Transform deathObject;
	public GameObject playerPrefsObject;

	public void Start()
	{
		playerPrefsObject = GameObject.Find("PlayerPrefsHandler");
	}

	public void OnCollisionStay( Collision collision)
	{
		if (collision.gameObject.name == "BallPhysics")
		{
			Instantiate(deathObject, transform.position, transform.rotation);
			playerPrefsObject.SendMessage("Statistic", "BlueDoorsSmashed");
			playerPrefsObject.SendMessage("SubmitStatistic", 1);
			Destroy(transform.gameObject);	
		}
	}

}
