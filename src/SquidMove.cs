/*
 * Grow opens a growing window of growTime seconds; before any Grow, IsGrowing is false.
 */
using UnityEngine;

public class SquidMove : MonoBehaviour
{
	public float growTime = 1;
	
	private float growStart = float.NegativeInfinity;
	
	public void Grow()
	{
		growStart = Time.time;
	}
	
	public bool IsGrowing()
	{
		return Time.time < growStart + growTime;
	}
}
