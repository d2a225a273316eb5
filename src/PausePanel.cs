/*
 * The pause panel, whose SlideIn and SlideOut only activate and deactivate it; Awake stores the
 * instance statically.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{
	public static PausePanel instance = null;
	
	private void Awake()
	{
		instance = this;
	}
	
	public void SlideIn()
	{
		gameObject.SetActive(true);
	}
	
	public void SlideOut()
	{
		gameObject.SetActive(false);
	}
}
