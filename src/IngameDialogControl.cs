/*
 * An in-game dialog whose last awoken instance is kept statically; hideDialog only deactivates its
 * object.
 */
using UnityEngine;

public class IngameDialogControl : MonoBehaviour
{
	public static IngameDialogControl instance = null;
	
	private void Awake()
	{
		instance = this;
	}
	
	public void hideDialog()
	{
		gameObject.SetActive(false);
	}
}
