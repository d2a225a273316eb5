/*
 * Holds an NisActive flag, false by default, and exposes the last awoken instance.
 */
using UnityEngine;

public class NisManager : MonoBehaviour
{
	public static NisManager instance = null;
	
	public bool NisActive = false;
	
	private void Awake()
	{
		instance = this;
	}
}
