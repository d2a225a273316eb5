/*
 * Spends ink in squirts and reports the level to GameGUI every frame; starting from 1 at 0.25
 * each, four Ink calls succeed and the fifth fails.
 */
using UnityEngine;

public class Inker : MonoBehaviour
{
	public float ink = 1;
	public float squirt = 0.25f;
	
	public void Ink()
	{
		if(ink >= squirt)
		{
			ink -= squirt;
			GameGUI.SetInk(ink);
		}
		else
		{
			GameGUI.InkFailure();
		}
	}
	
	private void Update()
	{
		GameGUI.SetInk(ink);
	}
}
