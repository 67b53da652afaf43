/*
 * Moves the editor camera with the Vertical and Horizontal input axes, clamped to a box, except
 * during a scan. StartScan saves x and y and switches to following scannerObject from 10 units
 * behind it; StopScan restores x and y. Movement runs in LateUpdate, after the scanner has moved
 * in Update.
 */
using UnityEngine;

[System.Serializable]
public class LevelEditorCamera : MonoBehaviour
{
	public float moveSpeed;
	public float minY;
	public float maxY;
	public float minX;
	public float maxX;
	private float ySpeed;
	private float xSpeed;
	private bool scanning = false;
	public GameObject scannerObject;
	private float previousX;
	private float previousY;

	public LevelEditorCamera()
	{
		this.moveSpeed = 15f;
		this.minY = -70f;
		this.maxY = 20f;
		this.minX = -70f;
		this.maxX = -20f;
		this.scanning = false;
	}

	public void LateUpdate()
	{
		if (scanning == false)
		{
			// Speed is per second: moveSpeed 15, a full axis and a 0.02 s frame move the camera
			// 0.3 units.
			ySpeed = moveSpeed * Input.GetAxis("Vertical") * Time.deltaTime;
			xSpeed = moveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
			float finalXposition = Mathf.Clamp(transform.position.x + xSpeed, minX, maxX);
			Vector3 xPosition = transform.position;
			xPosition.x = finalXposition;
			transform.position = xPosition;
			float finalYposition = Mathf.Clamp(transform.position.y + ySpeed, minY, maxY);
			Vector3 yPosition = transform.position;
			yPosition.y = finalYposition;
			transform.position = yPosition;
		}

		if (scanning == true)
		{
			transform.position = scannerObject.transform.position - new Vector3(0, 0, 10);
		}
	}

	public void StartScan()
	{
		previousX = transform.position.x;
		previousY = transform.position.y;
		scanning = true;
	}

	/// <summary>
	/// Only x and y are restored; z keeps the value it had while following the scanner.
	/// </summary>
	public void StopScan()
	{
		scanning = false;
		Vector3 xPosition = transform.position;
		xPosition.x = previousX;
		transform.position = xPosition;
		Vector3 yPosition = transform.position;
		yPosition.y = previousY;
		transform.position = yPosition;
	}

}
