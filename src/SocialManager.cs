/*
 * Holds a creatureName string and exposes the last awoken instance statically.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour
{
	public static SocialManager instance = null;
	
	public string creatureName;
	
	private void Awake()
	{
		instance = this;
	}
}
