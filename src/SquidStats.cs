/*
 * Registers its object as FunGame.player at Awake. Each frame, while growing is enabled and size
 * is below Big, it grows one step once eaten food reaches a threshold from FunGame.worldInfo. Each
 * step starts SquidMove's grow window and tells GameGUI.
 */
using UnityEngine;

public class SquidStats : MonoBehaviour
{
	public enum SquidSize
	{
		Small = 1,
		Medium = 2,
		Big = 3
	}
	
	public SquidSize Size = SquidSize.Small;
	public int Stars = 0;
	public bool invulnerable = false;
	
	private void Awake()
	{
		FunGame.player = gameObject;
	}
	
	private void Update()
	{
		if(MetaGame.EnabledGrowing && Size < SquidSize.Big)
		{
			// The same "+1" threshold rule as GameFlow.IsBigSizeAlready.
			float fraction = (Size == SquidSize.Small) ? FunGame.worldInfo.FishFractionForSize2 : FunGame.worldInfo.FishFractionForSize3;
			// With TotalFood 50, Small grows at 0.3*50+1 = 16 food, and Medium at 0.8*50+1 = 41.
			if(GetSquidEat().FoodLevel >= (fraction * FunGame.worldInfo.TotalFood) + 1)
			{
				Size++;
				GetSquidMove().Grow();
				GameGUI.SizeUp((int)Size);
			}
		}
	}
	
	public void ForceSquidSize(int size)
	{
		Size = (SquidSize)size;
		GameGUI.SizeUp(size);
	}
	
	public SquidEat GetSquidEat()
	{
		return GetComponent<SquidEat>();
	}
	
	public SquidMove GetSquidMove()
	{
		return GetComponent<SquidMove>();
	}
	
	public void MakeInvulnerable()
	{
		invulnerable = true;
	}
}
