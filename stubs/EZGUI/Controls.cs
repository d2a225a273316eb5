// Stand-in for the EZ GUI controls that the game's scripts use: UIPanelManager, UIButton,
// UIProgressBar and SpriteText. They keep what they are given; nothing is drawn.
using UnityEngine;

public class UIPanelManager : MonoBehaviour
{
	public void BringInImmediate(string panelName)
	{
		foreach(Transform panel in transform)
		{
			if(panel.name == panelName)
			{
				panel.gameObject.SetActiveRecursively(true);
			}
			else
			{
				panel.gameObject.SetActive(false);
			}
		}
	}
}

public class UIButton : MonoBehaviour
{
	public Color color = Color.white;

	public void SetColor(Color c)
	{
		color = c;
	}
}

public class UIProgressBar : MonoBehaviour
{
	public float Value;
	public Color color = Color.white;

	public void SetColor(Color c)
	{
		color = c;
	}
}

public class SpriteText : MonoBehaviour
{
	public string Text = "";
	public string LocalizationID = "";
}
