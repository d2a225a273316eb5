/*
 * Rebuilds a level's scene in code: it empties the scene through Application.LoadLevel, then
 * creates the panel tree, the player, the world settings and a GameFlow object carrying the game's
 * managers. Each object comes from Make, which registers it in GameObject.scene. Each AddComponent
 * runs that component's Awake at once, so static instance fields are set as each line runs. Fields
 * are wired after their components are added, and all of it finishes before the host runs the
 * first frame's Start and Update.
 */
using Squid.Gameplay;
using Squid.Loading;
using Squid.Tutorial;
using UnityEngine;

// Builds the level's scene as the editor would have saved it (world and level from MetaGame).
public static class Level
{
	public static void Build()
	{
		// This must come first: LoadLevel clears GameObject.scene and ends all coroutines and
		// repeating calls, so only the objects made below remain; world 0, level 0 gives
		// World0Level0.
		Application.LoadLevel(new LoadScene.CurrentLevel().Name);
		// Its BringInImmediate activates the named child panel and hides each other child, so
		// Gameplay, Pause, Win and Dead are shown one at a time.
		GameObject panelManager = Make("Panel Manager", null);
		panelManager.AddComponent<UIPanelManager>();
		GameObject gameplay = Make("Panel Gameplay", panelManager);
		GameObject top = Make("AnchorTop", gameplay);
		foreach(string bar in new[] { "HeartMeter", "SizeMeter", "SizeMeterFilled" })
		{
			Make(bar, top).AddComponent<UIProgressBar>();
		}
		GameObject topRight = Make("AnchorTopRight", gameplay);
		for(int i = 1; i <= 7; i++)
		{
			Make("HudInk" + i, topRight);
		}
		GameObject bottom = Make("AnchorBottom", gameplay);
		GameObject gallery = Make("GalleryNotify", bottom);
		gallery.AddComponent<GalleryHUDTimer>();
		Make("CreatureName", gallery).AddComponent<SpriteText>();
		GameObject treasure = Make("TreasureNotify", bottom);
		treasure.AddComponent<GalleryHUDTimer>();
		Make("CreatureName", treasure).AddComponent<SpriteText>();
		Make("GalleryCount", treasure).AddComponent<SpriteText>();
		GameObject pause = Make("Panel Pause", panelManager);
		pause.AddComponent<PausePanel>();
		UIButton sfx = Make("Sfx", pause).AddComponent<UIButton>();
		UIButton music = Make("Music", pause).AddComponent<UIButton>();
		for(int i = 1; i <= 3; i++)
		{
			Make("ArtPreviewSize" + i, pause);
		}
		GameObject win = Make("Panel Win", panelManager);
		win.AddComponent<ResultsScreen>();
		Make("Stars", win).AddComponent<SpriteText>();
		Make("Panel Dead", panelManager).SetActive(false);
		Make("Panel Loading", null).AddComponent<LoadScreen>();
		GameObject tutorial = Make("Tutorial", null);
		Make("Ink", tutorial);
		DialogueTracker dialogue = Make("Dialogue", null).AddComponent<DialogueTracker>();
		// It is deactivated after AddComponent, so its Awake has already run; while inactive,
		// frames skip it and FindObjectOfType does not find it.
		dialogue.gameObject.SetActive(false);
		GenericDialog dialog = Make("Dialog", null).AddComponent<GenericDialog>();
		Make("Title", dialog.gameObject).AddComponent<SpriteText>();
		Make("Body", dialog.gameObject).AddComponent<SpriteText>();
		dialog.gameObject.SetActive(false);
		GameObject ingameDialog = Make("IngameDialog", null);
		ingameDialog.AddComponent<IngameDialogControl>();
		ingameDialog.SetActive(false);
		GameObject player = Make("Player", null);
		player.AddComponent<SquidStats>();
		player.AddComponent<SquidEat>();
		player.AddComponent<SquidMove>();
		player.AddComponent<HealthManager>();
		player.AddComponent<Inker>();
		WorldInfo world = Make("World", null).AddComponent<WorldInfo>();
		// SquidStats.Update reads these values, and it first runs in a frame, after they are set.
		world.FishFractionForSize2 = 0.3f;
		world.FishFractionForSize3 = 0.8f;
		world.TotalFood = 50;
		Make("Bt", null).AddComponent<Bt_ingameInterface>();
		GameObject flow = Make("GameFlow", null);
		flow.AddComponent<LevelLoader>();
		flow.AddComponent<TutorialManager>();
		FeatureManager features = flow.AddComponent<FeatureManager>();
		features[Feature.Ink].Allowed = FeatureAllowed.AfterTutorial;
		features[Feature.Ink].Lesson.Value = Lesson.Ink;
		features[Feature.Boost].Allowed = FeatureAllowed.Always;
		// Its references are filled in after its Awake, so they are in place from the first frame
		// on.
		GameFlow gameFlow = flow.AddComponent<GameFlow>();
		gameFlow.sfxButton = sfx;
		gameFlow.musicButton = music;
		gameFlow.tutorialRoot = tutorial;
		gameFlow.Dialogue = dialogue;
		gameFlow.dialog = dialog;
		gameFlow.IngameDialog = ingameDialog;
		flow.AddComponent<AudioSettings>();
		flow.AddComponent<SocialManager>();
		flow.AddComponent<LocalizationManager>();
	}
	
	private static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		if(parent != null)
		{
			made.transform.parent = parent.transform;
		}
		return made;
	}
}
