// Stand-in for the WeChat share service: it logs the share asked for; nothing leaves this machine.
using UnityEngine;

public static class WeChatAdapter
{
	public static void shareAppFriendsWeChart()
	{
		Debug.Log("WeChat: share the app with a friend");
	}

	public static void shareAppSessionWeChart()
	{
		Debug.Log("WeChat: share the app to the moments");
	}
}
