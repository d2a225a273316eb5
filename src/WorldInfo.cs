/*
 * Holds the level's growth settings, registers itself as FunGame.worldInfo at Awake and notifies
 * GameGUI at Start; GalleryRetry calls GameGUI.Gallery one second later through a coroutine.
 */
using System.Collections;
using UnityEngine;

public class WorldInfo : MonoBehaviour
{
	public static WorldInfo instance = null;
	
	public bool isSpecialLevel = false;
	public float FishFractionForSize2;
	public float FishFractionForSize3;
	public float TotalFood;
	
	private void Awake()
	{
		instance = this;
		FunGame.worldInfo = this;
	}
	
	private void Start()
	{
		GameGUI.OnStart();
	}
	
	public void GalleryRetry(string id)
	{
		StartCoroutine(GalleryRetryRoutine(id));
	}
	
	private IEnumerator GalleryRetryRoutine(string id)
	{
		yield return new WaitForSeconds(1);
		GameGUI.Gallery(id);
	}
}
