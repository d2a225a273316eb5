/*
 * A yes/no prompt: SetActive shows it, Yes or No hides it, and only Yes runs the stored callback,
 * which stays set for later showings.
 */
using System;
using UnityEngine;

public class DialogueTracker : MonoBehaviour
{
	private Action yesCallback;
	
	public void SetActive()
	{
		gameObject.SetActive(true);
	}
	
	public void SetYesCallback(Action callback)
	{
		yesCallback = callback;
	}
	
	private void Yes()
	{
		gameObject.SetActive(false);
		if(yesCallback != null)
		{
			yesCallback();
		}
	}
	
	private void No()
	{
		gameObject.SetActive(false);
	}
}
