/*
 * Holds a text string and an offset vector set in the inspector, with no behaviour of its own.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class TextField : MonoBehaviour
{
	public string textVar;
	public Vector3 textOffset;

	public virtual void Main ()
	{
	}
}
