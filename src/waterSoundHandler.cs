/// <summary>
/// Sets its audio volume each frame from the average speed the water blocks reported in Update,
/// then clears the sums.
/// </summary>
[System.Serializable]
public class waterSoundHandler : UnityEngine.MonoBehaviour {
	public float totalSpeeds;
	
	public float totalWaterBlocks;

	public float averageSpeed;

	public virtual void LateUpdate () 
	{
		averageSpeed = totalSpeeds/totalWaterBlocks;
		audio.volume = averageSpeed/2;
		totalSpeeds = 0;
		totalWaterBlocks = 0;
		averageSpeed = 0;
	}
}
