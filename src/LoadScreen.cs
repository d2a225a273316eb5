/*
 * A loading-screen component whose Awake stores the instance that LevelLoader activates.
 */
using UnityEngine;

public class LoadScreen : MonoBehaviour
{
	public static LoadScreen instance = null;
	
	private void Awake()
	{
		instance = this;
	}
}
