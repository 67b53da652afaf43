/// <summary>
/// A water block that wanders randomly when slow and reports its speed to the shared sound handler
/// every frame. It is destroyed after waterHealth collisions with the fire block.
/// </summary>
[System.Serializable]
public class waterBlock : UnityEngine.MonoBehaviour 
{
	public int waterHealth;

	private waterSoundHandler soundHandler;

	public virtual void Start ()
	{
		soundHandler = (waterSoundHandler)UnityEngine.GameObject.Find("WaterSoundHandler").GetComponent(typeof(waterSoundHandler));
	}

	// Each block adds its speed before the handler averages them in LateUpdate.
	public virtual void Update ()
	{
		soundHandler.totalSpeeds += rigidbody.velocity.magnitude;
		soundHandler.totalWaterBlocks++;
	}
	
	public virtual void FixedUpdate () 
	{
		// Below speed 2, it gets a random push of up to 15 each physics step.
		if(rigidbody.velocity.magnitude < 2)
			rigidbody.AddForce(UnityEngine.Random.insideUnitSphere * 15);
	}
	
	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		if(collision.gameObject.name == "FireBlock")
		{
			waterHealth--;
			if(waterHealth <= 0)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}
