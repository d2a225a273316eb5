/*
 * GetComponent helpers that give null for a null game object or component instead of throwing.
 */
using UnityEngine;

namespace HardCore.Unity
{
	public static class GameObjUtil
	{
		public static T GetComponent<T>(GameObject gameObj) where T : Component
		{
			return gameObj == null ? null : gameObj.GetComponent<T>();
		}
		
		public static T GetComponent<T>(Component component) where T : Component
		{
			return component == null ? null : component.GetComponent<T>();
		}
	}
}
