/*
 * Picks a hat from saved progress at Start and parents it to this object: a fez while
 * TotalTimeTaken is under 600, otherwise a top hat once GameCompleted is 1.
 */
using UnityEngine;

[System.Serializable]
public class PlayerHatScript : MonoBehaviour
{
	public Transform hatFez;
	public Transform hatTopHat;

	public void Start()
	{
		if (!(PlayerPrefs.GetFloat("TotalTimeTaken") >= 600.0f))
		{
			Transform hat = (Transform)Instantiate(hatFez, transform.position + new Vector3(0, 0.8f, 0), Quaternion.identity);
			hat.transform.parent = transform;
		}
		else
		{
			if (PlayerPrefs.GetInt("GameCompleted") == 1)
			{
				Transform tophat = (Transform)Instantiate(hatTopHat, transform.position + new Vector3(0, 0.56f, 0), Quaternion.identity);
				tophat.transform.parent = transform;
			}
		}
	}

}
