/// <summary>
/// Spins the object at a random rate on each of three axes.
/// </summary>
[System.Serializable]
public class randomRotate : UnityEngine.MonoBehaviour 
{
	public float rotateSpeedX;
	
	public float rotateSpeedY;

	public float rotateSpeedZ;

	public virtual void Start () 
	{
		// Random.value lies between 0 and 1, so each rate falls between 0 and 10 degrees per
		// second.
		rotateSpeedX = UnityEngine.Random.value * 10;
		rotateSpeedY = UnityEngine.Random.value * 10;
		rotateSpeedZ = UnityEngine.Random.value * 10;
	}
	
	public virtual void Update () 
	{
		transform.Rotate(transform.right * rotateSpeedX * UnityEngine.Time.deltaTime);
		transform.Rotate(transform.up * rotateSpeedY * UnityEngine.Time.deltaTime);
		transform.Rotate(transform.forward * rotateSpeedZ * UnityEngine.Time.deltaTime);
	}
}
