/*
 * Shared fixture for the test classes: the constructor clears saved prefs and the static game
 * state, then builds a level, and the helpers send host commands and find scene objects by name.
 * Tests run one at a time because they all share these statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the level anew through the host, as a new player would, with the game's statics reset.
public abstract class LevelTest
{
	protected LevelTest()
	{
		PlayerPrefs.DeleteAll();
		FunGame.isPaused = FunGame.isWinScreen = FunGame.SkipToLevelSelect = false;
		FunGame.map = null;
		FunGame.gallery = new Gallery();
		MetaGame.currentWorld = MetaGame.currentLevel = 0;
		MetaGame.EnabledGrowing = MetaGame.EnabledTutorials = true;
		KeyUnlockLevel.instance = null;
		NisManager.instance = null;
		Bt_Interface.wangzhan = "0";
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Time.timeScale = 1;
		StartLevel();
	}

	protected static void StartLevel()
	{
		GameGUI.DeInit();
		Level.Build();
		// Runs one 1/30 second frame so the level's components start before a test acts.
		MonoBehaviour.RunFrame(1 / 30f);
	}

	protected static string Do(string command)
	{
		return Program.Execute(command);
	}

	protected static GameObject Obj(string name)
	{
		// First throws if no object has the name; with duplicate names it returns the first match.
		return GameObject.scene.First(g => g.name == name);
	}

	protected static bool Active(string name)
	{
		return Obj(name).activeSelf;
	}

	protected static T Get<T>(string name)
	{
		return Obj(name).GetComponent<T>();
	}
}
