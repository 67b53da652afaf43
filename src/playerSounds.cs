/// <summary>
/// Plays the attached audio source when the rigidbody hits something faster than metalNoiseSpeed.
/// </summary>
[System.Serializable]
public class playerSounds : UnityEngine.MonoBehaviour {
	public float metalNoiseSpeed = 2.0f;

	public virtual void Update () 
	{
		
	
	}
	
	public virtual void OnCollisionEnter (UnityEngine.Collision collision) 
	{
		if(rigidbody.velocity.magnitude > metalNoiseSpeed)
			audio.Play();
	}
}
