using System;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// This class is attempting to give platforms some visual indicators of different materials
/// by randomly applying a material set in the controller on start
/// </summary>
[Serializable]
public class metalCube : MonoBehaviour
{
	public Material material1;
	public Material material2;
	public Material material3;
	public int currentMaterial;

	public virtual void Start ()
	{
		// Random.value can return exactly 1, giving 3, which falls into the else branch; otherwise
		// each material has about a one in three chance.
		currentMaterial = ((int) (UnityEngine.Random.value * 3));
		if (currentMaterial < 1)
		{
			renderer.material = material1;
		}
		else if (currentMaterial < 2)
		{
			renderer.material = material2;
		}
		else
		{
			renderer.material = material3;
		}
	}

	public virtual void Main ()
	{
	}
}
