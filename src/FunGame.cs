/*
 * Static state shared game-wide; player, worldInfo and map are filled in by those components'
 * Awake, and gallery loads from PlayerPrefs on first use.
 */
using UnityEngine;

public static class FunGame
{
	public static bool isPaused = false;
	public static bool isWinScreen = false;
	public static bool SkipToLevelSelect = false;
	public static bool instantiationDone = false;
	public static GameObject player;
	public static WorldInfo worldInfo;
	public static LevelMap map;
	public static Gallery gallery = new Gallery();
}
