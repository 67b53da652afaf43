[System.Serializable]
public class timeText : UnityEngine.MonoBehaviour {

	// Update is called once per frame
	public virtual void Update () 
	{
		// Keeps the text a fixed 8 units along world Z from the camera, following it without
		// taking its rotation.
		transform.position = UnityEngine.Camera.main.transform.position + new UnityEngine.Vector3(0, 0, 8);
	}
}
