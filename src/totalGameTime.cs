/// <summary>
/// Shows the sum of the 25 saved best level times on this object's text mesh, or a red prompt if
/// the Level25Time key has never been saved. The sum is also stored under its own key.
/// </summary>
[System.Serializable]
public class totalGameTime : UnityEngine.MonoBehaviour {
	public float number;

	public virtual void Start () 
	{
		// Only the Level25Time key is checked, and any other level's missing key adds 0 to the
		// sum.
		if(UnityEngine.PlayerPrefs.HasKey("Level25Time"))
		{
			AddNumbers();
			((UnityEngine.TextMesh)gameObject.GetComponent(typeof(UnityEngine.TextMesh))).text = string.Empty + number;
			renderer.material.color = UnityEngine.Color.white;
		}
		else
		{
			((UnityEngine.TextMesh)gameObject.GetComponent(typeof(UnityEngine.TextMesh))).text = "Complete the game first!";
			renderer.material.color = UnityEngine.Color.red;
		}
	}

	public virtual void AddNumbers()
	{
		number = UnityEngine.PlayerPrefs.GetFloat("Level1Time") + UnityEngine.PlayerPrefs.GetFloat("Level2Time") + UnityEngine.PlayerPrefs.GetFloat("Level3Time") + UnityEngine.PlayerPrefs.GetFloat("Level4Time") + UnityEngine.PlayerPrefs.GetFloat("Level5Time")
		+ UnityEngine.PlayerPrefs.GetFloat("Level6Time") + UnityEngine.PlayerPrefs.GetFloat("Level7Time") + UnityEngine.PlayerPrefs.GetFloat("Level8Time") + UnityEngine.PlayerPrefs.GetFloat("Level9Time") + UnityEngine.PlayerPrefs.GetFloat("Level10Time")
		+ UnityEngine.PlayerPrefs.GetFloat("Level11Time") + UnityEngine.PlayerPrefs.GetFloat("Level12Time") + UnityEngine.PlayerPrefs.GetFloat("Level13Time") + UnityEngine.PlayerPrefs.GetFloat("Level14Time") + UnityEngine.PlayerPrefs.GetFloat("Level15Time")
		+ UnityEngine.PlayerPrefs.GetFloat("Level16Time") + UnityEngine.PlayerPrefs.GetFloat("Level17Time") + UnityEngine.PlayerPrefs.GetFloat("Level18Time") + UnityEngine.PlayerPrefs.GetFloat("Level19Time") + UnityEngine.PlayerPrefs.GetFloat("Level20Time")
		+ UnityEngine.PlayerPrefs.GetFloat("Level21Time") + UnityEngine.PlayerPrefs.GetFloat("Level22Time") + UnityEngine.PlayerPrefs.GetFloat("Level23Time") + UnityEngine.PlayerPrefs.GetFloat("Level24Time") + UnityEngine.PlayerPrefs.GetFloat("Level25Time");
		
		// Written on every Start that passes the check, replacing any earlier total.
		UnityEngine.PlayerPrefs.SetFloat("TotalTimeTaken", number);
	}
}
