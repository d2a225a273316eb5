/*
 * ShowYesNo writes the Title and Body child texts, stores both callbacks and shows the object; Yes
 * or No hides it and then runs its callback, if any.
 */
using System;
using UnityEngine;

public class GenericDialog : MonoBehaviour
{
	private Action yesCallback;
	private Action noCallback;
	
	public void ShowYesNo(string title, string body, Action yes, Action no)
	{
		transform.FindChild("Title").GetComponent<SpriteText>().Text = title;
		transform.FindChild("Body").GetComponent<SpriteText>().Text = body;
		yesCallback = yes;
		noCallback = no;
		gameObject.SetActive(true);
	}
	
	public void ShowOk(string title, string body, Action ok, bool flag)
	{
		ShowYesNo(title, body, ok, null);
	}
	
	// Also the OK button.
	private void Yes()
	{
		// The dialog is hidden before the callback runs, so a callback that opens it again leaves
		// it shown.
		gameObject.SetActive(false);
		if(yesCallback != null)
		{
			yesCallback();
		}
	}
	
	private void No()
	{
		gameObject.SetActive(false);
		if(noCallback != null)
		{
			noCallback();
		}
	}
}
