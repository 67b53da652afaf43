/*
 * Lays out an immediate-mode panel of twelve short-label buttons, two per row in six rows from
 * Play down to DrKey, inside one vertical group.
 */
using UnityEngine;

[System.Serializable]
public class EditorGUIHandler : MonoBehaviour
{
	/// <summary>
	/// Each bool is paired with the ghost Transform on the next line, one pair per block type.
	/// </summary>
	public bool playerBlock;
	public Transform playerBlockGhost;
	public bool normalBlock;
	public Transform normalBlockGhost;
	public bool physicsBlock;
	public Transform physicsBlockGhost;
	public bool fireBlock;
	public Transform fireBlockGhost;
	public bool fallingBlock;
	public Transform fallingBlockGhost;
	public bool enemyBlock;
	public Transform enemyBlockGhost;
	public bool platformBlock;
	public Transform platformBlockGhost;
	public bool waterBlock;
	public Transform waterBlockGhost;
	public bool woodBlock;
	public Transform woodBlockGhost;
	public bool physicsBallBlock;
	public Transform physicsBallBlockGhost;
	public bool physicsBall;
	public Transform physicsBallGhost;
	public bool doorBlock;
	public Transform doorBlockGhost;
	public bool doorBlockKey;
	public Transform doorBlockKeyGhost;

	public void OnGUI()
	{
		// Each BeginHorizontal is closed by an EndHorizontal before the next row opens, and the
		// vertical group is closed last; GUILayout reports an error when groups are left
		// unbalanced.
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		
		// GUILayout.Button returns true only during the GUI event in which the button is clicked,
		// so code placed in these blocks runs once per click.
		if (GUILayout.Button("Play"))
		{
			
		}
		
		if (GUILayout.Button("Norm"))
		{
			
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
				
		if (GUILayout.Button("Phys"))
		{
			
		}
		
		if (GUILayout.Button("Fire"))
		{
						
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button("Fall"))
		{
						
		}
		
		if (GUILayout.Button("Enmy"))
		{
						
		}
		
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
				
		if (GUILayout.Button("Plat"))
		{
						
		}
		
		if (GUILayout.Button("Wtr"))
		{
						
		}

		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button("Wood"))
		{
						
		}
		
		if (GUILayout.Button("PhysBl"))
		{
						
		}
						
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button("Door"))
		{
						
		}
		
		if (GUILayout.Button("DrKey"))
		{
						
		}		
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
	}

	public void SelectNormalBlock()
	{
	}

	public void ClearSelections()
	{
	}

}
