/*
 * Writes the player's star count into the Stars child text; FunGame.player must already be set.
 */
using UnityEngine;

public class ResultsScreen : MonoBehaviour
{
	public void StartPresentation()
	{
		transform.FindChild("Stars").GetComponent<SpriteText>().Text = "" + FunGame.player.GetComponent<SquidStats>().Stars;
	}
}
