/*
 * Shows the loading screen, then loads the scene named by the given LoadScene.
 */
using UnityEngine;

namespace Squid.Loading
{
	public class LevelLoader : MonoBehaviour
	{
		public void Load(LoadScene scene)
		{
			LoadScreen.instance.gameObject.SetActive(true);
			Application.LoadLevel(scene.Name);
		}
	}
}
