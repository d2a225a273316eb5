using UnityEngine;

public class HealthManager : MonoBehaviour
{
	public static HealthManager instance = null;
	
	public float health = 1;
	
	private void Awake()
	{
		instance = this;
	}
	
	private void Start()
	{
		ForceUpdateBubbles();
	}
	
	public void ForceUpdateBubbles()
	{
		GameGUI.SetHealth(health);
	}
	
	// The player turned down the offer to play on, so the death goes on.
	public void chonglai()
	{
		GameGUI.Dead();
	}
}
