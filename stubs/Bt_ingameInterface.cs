// Stand-in for the publisher's in-game service: the HUD's web button and the rewarded video.
// It logs what it is asked and keeps whether the web button shows; no video plays here.
using UnityEngine;

public class Bt_ingameInterface : MonoBehaviour
{
	public static Bt_ingameInterface instance = null;

	public bool hudBtWebShown = false;

	private void Awake()
	{
		instance = this;
	}

	public void showHudBtWeb()
	{
		Debug.Log("Publisher: show the HUD web button");
		hudBtWebShown = true;
	}

	public void hideHudBtWeb()
	{
		Debug.Log("Publisher: hide the HUD web button");
		hudBtWebShown = false;
	}

	public void getPresent()
	{
		Debug.Log("Publisher: no rewarded video can play here; no present is given");
	}
}
