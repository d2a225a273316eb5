/*
 * Routes errors to UnityEngine.Debug.LogError; Assert logs its message only when the condition is
 * false and never throws.
 */
using System;

namespace HardCore
{
	public static class Debug
	{
		public static void Error(string message)
		{
			UnityEngine.Debug.LogError(message);
		}
		
		public static void Error(Func<string> message)
		{
			UnityEngine.Debug.LogError(message());
		}
		
		public static void Assert(bool condition, string message)
		{
			if(!condition)
			{
				Error(message);
			}
		}
	}
}
