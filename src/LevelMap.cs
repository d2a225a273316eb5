/*
 * Registers itself as FunGame.map; IsMap is true while its object is active in the hierarchy.
 */
using UnityEngine;

public class LevelMap : MonoBehaviour
{
	private void Awake()
	{
		FunGame.map = this;
	}
	
	public bool IsMap()
	{
		return gameObject.activeInHierarchy;
	}
}
