using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// This script drives a simple car by applying motor torque to the back wheels and
/// steering the front wheels.
/// </summary>
[Serializable]
public class car : MonoBehaviour
{
	public Transform wheelFrontLeft;
	public Transform wheelFrontRight;
	public Transform wheelBackLeft;
	public Transform wheelBackRight;
	public float steerSpeed;
	public float motorSpeed;
	public float currentMotorSpeed;

	public car ()
	{
		steerSpeed = 10;
		motorSpeed = 10;
	}

	public virtual void Update ()
	{
		// Torque builds up over time instead of being set straight from input; releasing the key
		// leaves the current torque in place.
		currentMotorSpeed += motorSpeed * Time.deltaTime * Input.GetAxis("Vertical");
		// This sets motorTorque by name through the runtime, so the wheels need colliders that
		// have that property.
		RuntimeServices.SetProperty(wheelBackLeft.collider, "motorTorque", currentMotorSpeed);
		RuntimeServices.SetProperty(wheelBackRight.collider, "motorTorque", currentMotorSpeed);
		// The steering angle keeps adding up with no limit.
		wheelFrontLeft.Rotate(Vector3.up * Time.deltaTime * Input.GetAxis("Horizontal") * steerSpeed);
		wheelFrontRight.Rotate(Vector3.up * Time.deltaTime * Input.GetAxis("Horizontal") * steerSpeed);
	}

	public virtual void Main ()
	{
	}
}
