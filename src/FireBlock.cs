/*
 * Counts contacts from layer 9 objects against this block and removes it once its health runs out,
 * spawning dieObject and reporting FiresExtinguished to PlayerPrefsHandler.
 */
using UnityEngine;

[System.Serializable]
public class FireBlock : MonoBehaviour
{
	public int totalHealth = 10;
	public Transform dieObject;
	public GameObject playerPrefsObject;
	private int currentHealth;

	public void Start()
	{
		// Read at Start, once the Inspector value is in place.
		currentHealth = totalHealth;
		playerPrefsObject = GameObject.Find("PlayerPrefsHandler");
	}

	public void OnCollisionEnter( Collision collision)
	{
		// The first contact costs one point and each later physics step still in contact costs
		// another, so the default of 10 lasts the entering step plus nine more.
		if (collision.gameObject.layer == 9)
		{
			currentHealth--;
		}
	}

	public void OnCollisionStay( Collision collision)
	{
		if (collision.gameObject.layer == 9)
		{
			currentHealth--;
		}
	}

	public void Update()
	{
		if (currentHealth <= 0)
		{
			Instantiate(dieObject, transform.position, transform.rotation);
			playerPrefsObject.SendMessage("Statistic", "FiresExtinguished");
			playerPrefsObject.SendMessage("SubmitStatistic", 1);
			Destroy(transform.gameObject);	
		}
	}

}
