/*
 * Holds the player's eaten food level, which SquidStats compares with the growth thresholds.
 */
using UnityEngine;

public class SquidEat : MonoBehaviour
{
	public float FoodLevel = 0;
}
