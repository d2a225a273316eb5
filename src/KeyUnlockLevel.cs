/*
 * Reports whether the level was unlocked with keys, a flag that is false by default; the last
 * instance is kept statically.
 */
using UnityEngine;

public class KeyUnlockLevel : MonoBehaviour
{
	public static KeyUnlockLevel instance = null;
	
	public bool unlockedWithKeys = false;
	
	private void Awake()
	{
		instance = this;
	}
	
	public bool IsUnlocked()
	{
		return unlockedWithKeys;
	}
}
