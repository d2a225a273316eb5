/*
 * Drives GameFlow and GameGUI through host commands and checks the state they leave: time scale,
 * audio volumes, active panels and the loaded scene. Several tests chain steps, so each assertion
 * depends on the state the steps before it left. A 0.4 second wait lets the slide-out before
 * resuming finish.
 */
using UnityEngine;
using Xunit;

public class GameFlowTests : LevelTest
{
	/// <summary>
	/// Expected colour of a sound button whose sound is muted.
	/// </summary>
	private static readonly Color Grey = new Color(0.25f, 0.25f, 0.25f, 1);

	[Fact]
	public void PauseFreezesTheLevelAndASecondFocusLossChangesNothing()
	{
		bool paused = false;
		GameFlow.instance.OnPaused += () => paused = true;
		Do("GameFlow Pause");
		// A focus loss right after Pause must change nothing: volumes stay at zero, the pause
		// panel stays up, the ink and size HUD stay hidden and time stays stopped.
		Do("GameFlow OnApplicationPause true");
		Assert.Equal(0, AudioSettings.instance.SfxVolume + AudioSettings.instance.MusicVolume);
		Assert.True(Obj("Panel Pause").activeInHierarchy && FunGame.isPaused && paused);
		Assert.False(Active("HudInk1") || Active("ArtPreviewSize1"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ContinueResumesAfterTheSlideOut()
	{
		bool resumed = false;
		GameFlow.instance.OnResumed += () => resumed = true;
		Do("GameFlow Pause");
		Obj("Panel Loading").SetActive(true);
		Do("GameFlow Continue");
		// Continue does not resume at once: time stays stopped until the 0.4 second wait, after
		// which gameplay, volume and the ink HUD are back and the loading panel is gone.
		Assert.Equal(0, Time.timeScale);
		Do("wait 0.4");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioSettings.instance.SfxVolume);
		Assert.True(resumed && Active("Panel Gameplay") && Active("HudInk1"));
		Assert.False(FunGame.isPaused || Active("Panel Pause") || Active("Panel Loading"));
		Assert.False(Bt_ingameInterface.instance.hudBtWebShown);

		// With wangzhan set to "1" and a LevelMap present, resuming shows the web HUD button and
		// leaves time stopped; once the network is unreachable, the next Continue hides the
		// button.
		Bt_Interface.wangzhan = "1";
		new GameObject("Map").AddComponent<LevelMap>();
		Do("GameFlow Pause");
		Do("GameFlow Continue");
		Do("wait 0.4");
		Assert.True(Bt_ingameInterface.instance.hudBtWebShown);
		Assert.Equal(0, Time.timeScale);

		Application.internetReachability = NetworkReachability.NotReachable;
		Do("GameFlow Continue");
		Do("wait 0.4");
		Assert.False(Bt_ingameInterface.instance.hudBtWebShown);

		// Continue from the win screen refreshes the star text from SquidStats, here 2.
		Do("GameGUI Win");
		FunGame.player.GetComponent<SquidStats>().Stars = 2;
		Do("GameFlow Continue");
		Assert.Equal("2", Get<SpriteText>("Stars").Text);
	}

	[Fact]
	public void WinShowsTheStarsAndSavesTheGalleryOnce()
	{
		FunGame.player.GetComponent<SquidStats>().Stars = 3;
		FunGame.gallery.AddTreasure("pearl");
		Do("GameGUI Win");
		// The second Win with only one star does not replace the first: the star text stays 3 and
		// the gallery holds the pearl once.
		FunGame.player.GetComponent<SquidStats>().Stars = 1;
		Do("GameGUI Win");
		Assert.True(Active("Panel Win") && FunGame.isWinScreen);
		Assert.False(Active("Panel Gameplay") || Active("HudInk1"));
		Assert.Equal("3", Get<SpriteText>("Stars").Text);
		Assert.Equal("pearl", PlayerPrefs.GetString("GalleryTreasures"));
		// On the win screen a focus loss mutes music but opens no pause panel and keeps time
		// running.
		Do("GameFlow OnApplicationPause true");
		Do("GameFlow OnApplicationPause true");
		Assert.Equal(0, AudioSettings.instance.MusicVolume);
		Assert.False(Active("Panel Pause"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ExitDialogHidesItAndTheDeathGoesOn()
	{
		Obj("IngameDialog").SetActive(true);
		// exitDialog closes the in-game dialog and moves on to the dead panel with time stopped.
		Do("GameFlow exitDialog");
		Assert.False(Active("IngameDialog") || Active("Panel Gameplay") || Active("HudInk1"));
		Assert.True(Active("Panel Dead"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LeavingTheLevelAsksFirstOffTheWinScreen()
	{
		FunGame.gallery.AddTreasure("pearl");
		Do("GameFlow Pause");
		Do("GameFlow MainMenu");
		// No closes the leave prompt and stays in the level; Yes loads FrontEnd, saves the
		// gallery, restores time and clears the pause.
		Do("DialogueTracker No");
		Assert.False(Active("Dialogue"));
		Do("GameFlow MainMenu");
		Do("DialogueTracker Yes");
		Assert.Equal("FrontEnd", Application.loadedLevelName);
		Assert.Equal("pearl", PlayerPrefs.GetString("GalleryTreasures"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(FunGame.isPaused || FunGame.SkipToLevelSelect);

		StartLevel();
		Do("GameGUI Win");
		// From the win screen LevelSelect leaves without a prompt and sets SkipToLevelSelect.
		Do("GameFlow LevelSelect");
		Assert.True(FunGame.SkipToLevelSelect && !FunGame.isWinScreen);

		StartLevel();
		Do("GameFlow RestartLevel");
		Do("DialogueTracker Yes");
		Assert.Equal("World0Level0", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelGoesOnOnlyWhereItMay()
	{
		// Starts a fresh level, applies one setup, wins and asks for the next level, then reports
		// the loaded scene with " select" appended when SkipToLevelSelect is set.
		System.Func<System.Action, string> next = setUp =>
		{
			StartLevel();
			FunGame.SkipToLevelSelect = false;
			setUp();
			Do("GameGUI Win");
			Do("GameFlow NextLevel");
			return Application.loadedLevelName + (FunGame.SkipToLevelSelect ? " select" : "");
		};
		// Special and key-unlocked levels go back to level select; level 7 goes on to World0Level8
		// while level 8 goes back to select; in world 1 with threebuy set, play goes on to
		// World1Level1.
		Assert.Equal("FrontEnd select", next(() => WorldInfo.instance.isSpecialLevel = true));
		Assert.Equal("FrontEnd select", next(() => new GameObject("Keys").AddComponent<KeyUnlockLevel>().unlockedWithKeys = true));
		// The KeyUnlockLevel singleton is cleared so it does not affect the later cases.
		KeyUnlockLevel.instance = null;
		Assert.Equal("World0Level8", next(() => MetaGame.currentLevel = 7));
		Assert.Equal("FrontEnd select", next(() => MetaGame.currentLevel = 8));
		Assert.Equal("World1Level1", next(() => { MetaGame.currentWorld = 1; MetaGame.currentLevel = 0; PlayerPrefs.SetInt("threebuy", 1); }));
		StartLevel();
		// From World1Level1, PurchaseLevelUnlock loads World1Level2 directly.
		Do("GameFlow PurchaseLevelUnlock");
		Assert.Equal("World1Level2", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonsGreyWhenMuted()
	{
		Do("GameFlow ToggleFX");
		Do("GameFlow ToggleMusic");
		Assert.Equal(Grey, Get<UIButton>("Sfx").color);
		Do("GameFlow ToggleFX");
		Assert.Equal(Color.white, Get<UIButton>("Sfx").color);
		// Mute state outlives a level restart: Sfx, turned back on, is white and Music is still
		// grey.
		StartLevel();
		Assert.Equal(Color.white, Get<UIButton>("Sfx").color);
		Assert.Equal(Grey, Get<UIButton>("Music").color);
	}
}
