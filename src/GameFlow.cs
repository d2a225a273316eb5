/*
 * Drives the in-level flow: pausing and resuming, the dead and win screens, leaving for the menu,
 * level select, restart or next level, the size boost, and a queue of gallery pop-ups. Pause mutes
 * through AudioSettings toggles and Continue toggles them back, so the two must stay paired.
 * Leaving the level can require confirmation: off the win screen, each menu action opens the
 * dialogue tracker with its _Do method as the yes callback. State is shared through FunGame flags
 * (isPaused, isWinScreen) and Time.timeScale, which is 0 while any panel freezes play. The static
 * instance is set only in Start.
 */
using UnityEngine;
using System.Collections;
using Squid.Loading;
using System.Collections.Generic;
using HardCore;

using Debug = UnityEngine.Debug;

[RequireComponent(typeof(LevelLoader))]
[AddComponentMenu("Squid Audio/Audio Settings")]
public class GameFlow : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Start rather than Awake, so it stays null until this component's first frame.
	/// </summary>
	public static GameFlow instance = null;

    public bool videoflag;
	
	public bool TestInterruptInEditor = false;	
	public GameObject IngameDialog;
	public DialogueTracker Dialogue;
	
	private UIPanelManager panelMan;	
	private LevelLoader levelLoader;
	
	public UIButton sfxButton;
	public UIButton musicButton;
	public GameObject boostButton;
	
	public GameObject tutorialRoot;
	
	public GenericDialog dialog;
	public GenericDialog unlockDialog;
	
	
	/// <summary>
	/// Initialised with empty delegates so OnPaused() and OnResumed() can be raised with no
	/// subscribers.
	/// </summary>
	public event System.Action OnPaused = delegate{};
	public event System.Action OnResumed = delegate{};
	
	private bool isPaused = false;
	private bool isBoosting = false;
	/// <summary>
	/// Pending gallery ids, drained by one coroutine at a time. The coroutine sets
	/// isProcessingGalleryItems while it runs.
	/// </summary>
	private List<string> galleryItemsQueue = new List<string>();
	private bool isProcessingGalleryItems = false;
	
	#region WeChat 
	public void shareWechat()
	{
		WeChatAdapter.shareAppFriendsWeChart();
	}
	
	public void sharePengyouquan()
	{
		WeChatAdapter.shareAppSessionWeChart();
	}
	#endregion
	
	
	public void Dead()
	{	
		GameGUI.Clear();		
		// Time is frozen after the panel is shown, so gameplay stops behind it.
		panelMan.BringInImmediate("Panel Dead");
		Time.timeScale = 0;
	}
	
	public void Win()
	{
		// The win-screen flag stops repeated calls from restarting the presentation or writing the
		// gallery again.
		if(!FunGame.isWinScreen)
		{			
			panelMan.BringInImmediate("Panel Win");
			
			GameGUI.Clear();
		    // GameObject.Find returns only active objects, so this relies on the panel being
		    // active after BringInImmediate.
		    GameObject.Find("Panel Win").GetComponent<ResultsScreen>().StartPresentation();
			FunGame.gallery.WriteToStorage();
			FunGame.isWinScreen = true;
		}
	}
	
	private void Reset ()
	{
		TestInterruptInEditor = false;
	
	}
	
	private void Awake()
	{	
		panelMan = GameObject.Find("Panel Manager").GetComponent<UIPanelManager>();
		levelLoader = HardCore.Unity.GameObjUtil.GetComponent<LevelLoader>(this);
	}
	
	private void Start()
	{
		instance = this;
		
		if(AudioSettings.instance != null)
		{
			// Buttons are greyed when a volume is effectively zero, here below 0.01, using the
			// same grey that the toggles apply.
			if(AudioSettings.instance.SfxVolume < 0.01f)
			{
				sfxButton.SetColor(new Color(0.25f, 0.25f, 0.25f, 1));
			}
			if(AudioSettings.instance.MusicVolume < 0.01f)
			{
				musicButton.SetColor(new Color(0.25f, 0.25f, 0.25f, 1));
			}				
		}
		else
		{
			Debug.LogWarning("Couldn't find AudioSettings.instance");
		}
		
		// Polling runs every 0.2 seconds from the first frame until the squid is at full size.
		InvokeRepeating("PollFullSize", 0, 0.2f);
	}
	
	private void OnApplicationPause(bool pausing)
	{
		if(pausing && !FunGame.isPaused)
		{
			// In the editor, focus loss pauses the game only when TestInterruptInEditor is set.
			if(!(Application.isEditor && !TestInterruptInEditor))
			{
				Pause();
			}		
		}
	}
	
	public void RegisterDialogue(DialogueTracker tracker)
	{
		Dialogue = tracker;
	}
	
	public void Pause()
	{
        Debug.Log("rieo0irfpoeip ofidpai dpf =f dpakpd kf");
        // These toggles are undone by the matching pair in Continue. Calling Pause twice without
        // Continue would leave the sound state inverted.
        AudioSettings.instance.ToggleMusic();
        AudioSettings.instance.ToggleSFX();

        FunGame.isPaused = true;
        // On the win screen only the sounds are toggled and the game marked paused; the pause
        // panel, timeScale and OnPaused are left alone.
        if (!FunGame.isWinScreen)
		{
			GameGUI.Clear();
			PausePanel.instance.SlideIn();
			Time.timeScale = 0;
			panelMan.BringInImmediate("Panel Pause");
			// Raised after time is frozen and the pause panel is shown.
			OnPaused();
			
			UpdateArtPreview();	
			isPaused = true;
			
		}
	}
	
	void Update()
	{
    
    }
	
	private void UseInk()
	{
		if(Squid != null && Squid.GetComponent<Inker>() != null)
		{
			Squid.GetComponent<Inker>().Ink();
		}
	}
	
	private void Continue()
	{
        // Reverses the toggles made in Pause before the resume coroutine runs.
        AudioSettings.instance.ToggleMusic();
        AudioSettings.instance.ToggleSFX();
        isPaused = false;
		StartCoroutine(ContinueRoutine());
	}
	
	private IEnumerator ContinueRoutine()
	{
	    if (!FunGame.isWinScreen) {
      	  PausePanel.instance.SlideOut();
      	  // Waits 0.3 seconds of real time for the slide-out. timeScale is still 0 here, so a
      	  // scaled-time wait would never finish.
      	  float startTime = Time.realtimeSinceStartup;
      	  while (Time.realtimeSinceStartup < startTime + 0.3f) {
      	    yield return new WaitForEndOfFrame();
      	  }
	    }
		
		// Time stays frozen when the map is showing; otherwise play resumes at normal speed.
		Time.timeScale = (FunGame.map != null && FunGame.map.IsMap()) ? 0 : 1;
		FunGame.isPaused = false;
        panelMan.BringInImmediate(FunGame.isWinScreen ? "Panel Win" : "Panel Gameplay");
		
		if(FunGame.isWinScreen)
		{
		   GameObject.Find("Panel Win").GetComponent<ResultsScreen>().StartPresentation();
		}
		
		GameGUI.Unclear();
		
		LoadScreen.instance.gameObject.SetActive(false);
		OnResumed();
		
		// The web HUD button is hidden when Bt_Interface.wangzhan is "0" or the device has no
		// network.
		if(Bt_Interface.wangzhan == "0"||Application.internetReachability==NetworkReachability.NotReachable)
		{
			Bt_ingameInterface.instance.hideHudBtWeb();
		}
		else
		{
			Bt_ingameInterface.instance.showHudBtWeb();
		}
	    yield break;
	}
	
	private void MainMenu()
	{	
		// On the win screen there is nothing to lose, so the action runs at once; otherwise the
		// dialogue asks first.
		if(FunGame.isWinScreen)
		{
			_DoMainMenu();
		}
		else
		{
			Dialogue.SetActive();
			Dialogue.SetYesCallback(_DoMainMenu);
		}
		
	}
	
	private void _DoMainMenu()
	{
		// Saves the gallery and clears the pause and win state before loading, so the next scene
		// starts unfrozen.
		FunGame.gallery.WriteToStorage();
		FunGame.isWinScreen = false;
		Time.timeScale = 1;
		FunGame.isPaused = false;
        GameGUI.Reset();

	    if (levelLoader != null) {
	      levelLoader.Load(new LoadScene.FE(false));
	    }
	}
	
	private void LevelSelect()
	{
		if(FunGame.isWinScreen)
		{
			_DoLevelSelect();
		}
		else
		{
			Dialogue.SetActive();
			Dialogue.SetYesCallback(_DoLevelSelect);
		}
	}
	
	private void _DoLevelSelect()
	{
		FunGame.gallery.WriteToStorage();
		Time.timeScale = 1;
		FunGame.isWinScreen = false;
		FunGame.isPaused = false;
        GameGUI.Reset();
		// Same load as the main menu; this flag is the only difference and sends the player on to
		// level select.
		FunGame.SkipToLevelSelect = true;

		if(levelLoader != null)
		{
		  levelLoader.Load(new LoadScene.FE(false));
		}
	}
	
	private void RestartLevel()
	{
		if(FunGame.isWinScreen)
		{
			_DoRestartLevel();
		}
		else
		{
			Dialogue.SetActive();
			Dialogue.SetYesCallback(_DoRestartLevel);
		}		
	}
	
	private void _DoRestartLevel()
	{	
		
		// Unlike the menu exits, a restart does not write the gallery to storage.
		Time.timeScale = 1;
		FunGame.isWinScreen = false;
		FunGame.isPaused = false;
		GameGUI.Unclear();
        GameGUI.Reset();
		if(levelLoader != null)
		{
			levelLoader.Load(new LoadScene.CurrentLevel());
		}
	}
	
	private void NextLevel()
	{
        // && binds tighter than ||, so this is: special level, or an unlocked key level.
        if (WorldInfo.instance.isSpecialLevel || KeyUnlockLevel.instance != null && KeyUnlockLevel.instance.IsUnlocked()){
            LevelSelect();
            return;
        }
        
        if(levelLoader != null)
		{
			Debug.Log("On next level click, curr level = " + MetaGame.currentLevel);
            // Only world 0 levels up to 7 continue directly unless the "threebuy" preference is 1.
            // For example, world 0 level 8 without it goes to level select instead.
            if (MetaGame.currentWorld == 0 && MetaGame.currentLevel <= 7 ||
                PlayerPrefs.GetInt("threebuy", 0) == 1)
            {

                DoNextLevelStuff();
                levelLoader.Load(new LoadScene.NextLevel());

            }
            else
            {
                LevelSelect();
            }
		}
		else
		{
			// With no loader, the state is reset in place and no scene is loaded.
			Time.timeScale = 1;
			FunGame.isWinScreen = false;
			FunGame.isPaused = false;
			GameGUI.Unclear();
            GameGUI.Reset();
		}
	}
	
	private void DoNextLevelStuff()
	{
		Time.timeScale = 1;
		FunGame.isWinScreen = false;
		FunGame.isPaused = false;
		
		GameGUI.Unclear();
        GameGUI.Reset();
	}
	
	private void PurchaseLevelUnlock()
	{
		levelLoader.Load(new LoadScene.NextLevel());
	}
	
	private SquidStats Squid
	{
		// Fetched again on every access and may be null, which is why callers check it.
		get { return HardCore.Unity.GameObjUtil.GetComponent<SquidStats>(FunGame.player); }
	}
	
	private void UpdateArtPreview()
	{
		Transform panelPause = panelMan.transform.FindChild("Panel Pause");
		HardCore.Debug.Assert(panelPause != null, "Failed to find pause panel!");
		if(panelPause != null)
		{
			// Only direct children of the pause panel whose names start with "ArtPreview" are
			// updated.
			foreach(Transform t in panelPause)
			{
				if(t.name.StartsWith("ArtPreview"))
				{
					UpdateArtPreviewObject(t.gameObject);
				}
			}
		}
	}
	
	private void UpdateArtPreviewObject(GameObject artPreviewGameObj)
	{
		if(!MetaGame.EnabledGrowing)
		{
			artPreviewGameObj.SetActive(true);
			if(artPreviewGameObj.name.StartsWith("ArtPreviewSize"))
			{
				int size = 0;
				// The size is parsed from the name suffix, e.g. "ArtPreviewSize2" gives 2, and
				// that preview is rotated 90 degrees when the squid's Size equals 2.
				if(int.TryParse(artPreviewGameObj.name.Substring("ArtPreviewSize".Length), out size) && Squid != null)
				{
				   artPreviewGameObj.transform.rotation = Quaternion.Euler(0, 0, ((int)Squid.Size == size) ? 90 : 0);
				}
			}
		}
		else
		{
			// Previews are hidden whenever growing is enabled.
			artPreviewGameObj.SetActive(false);
		}	
	}
	
	
	private void Size1()
	{
		// Forcing a size works only while growing is disabled, matching when the previews are
		// visible.
		if(!MetaGame.EnabledGrowing && Squid != null)
		{
		    Squid.ForceSquidSize(1);
			
			UpdateArtPreview();
		}
	}
	private void Size2()
	{
		if(!MetaGame.EnabledGrowing && Squid != null)
		{
		    Squid.ForceSquidSize(2);
			
			UpdateArtPreview();	
		}
	}
	private void Size3()
	{
		if(!MetaGame.EnabledGrowing && Squid != null)
		{
		    Squid.ForceSquidSize(3);
			
			UpdateArtPreview();	
		}
	}
	
	private void ToggleFX()
	{
        // Grey when ToggleSFX returns true, white otherwise.
        if(AudioSettings.instance.ToggleSFX())
		{
			sfxButton.SetColor(new Color(0.25f, 0.25f, 0.25f, 1));
		}
		else
		{
			sfxButton.SetColor(Color.white);
		}
	}
	
	private void ToggleMusic()
	{		
        if(AudioSettings.instance.ToggleMusic())
		{
			musicButton.SetColor(new Color(0.25f, 0.25f, 0.25f, 1));
		}
		else
		{
			musicButton.SetColor(Color.white);
		}
	}
	
	public void BoostClicked()
	{
        // Clicks are ignored during a boost, at full size, or while time is frozen.
        if(isBoosting || IsBigSizeAlready())
		{
			Debug.Log("Already boosting/boosted");
			return;
		}
		
		if(Time.timeScale == 0)
	    {
		   Debug.Log("can't buy, paused");
		   return;
	    }
		
		if(InventoryManager.GetConsumableCount(InventoryManager.ComsumableType.MegaFood) > 0)
		{
			// The coroutine is started by name; one MegaFood is spent per boost.
			StartCoroutine("FillFoodBarToBoost");
			InventoryManager.instance.AddItemCount(InventoryManager.ComsumableType.MegaFood,-1,InventoryManager.TransactionType.Spent);
		}
		else
		{
			Debug.Log("show buy super food dialog");
			dialog.ShowYesNo(
				"Buy Super Food?",
				"Buy super food to grow to full size now?",
				()=>{PurchaseSuperFood();},
				()=>{Time.timeScale = 1;}
			);
			// Time is frozen while the dialog is up. "No" sets it back to 1, and "Yes" goes
			// through the purchase, which resumes through Continue.
			Time.timeScale = 0;
		}
	}
	
	private void PurchaseSuperFood()
	{
		// Both outcomes call Continue, which toggles audio and resumes time. Only success starts
		// the boost and spends one of the purchased items.
		InAppPurchase.instance.StartPurchase(InAppPurchase.instance.buy5SuperFoods, 
        delegate() 
        {
           Continue();
           StartCoroutine("FillFoodBarToBoost");
           InventoryManager.instance.AddItemCount(InventoryManager.ComsumableType.MegaFood, -1, InventoryManager.TransactionType.Spent);
           
        }, 
		delegate
		{
			Continue();
		},"BoostButton");
	}
	
	private bool IsBigSizeAlready()
	{
		// Full size is the size-3 fraction of total food plus one. For example, a fraction of 0.8
		// with 100 food gives 81.
		if(Squid.GetSquidEat().FoodLevel >= (FunGame.worldInfo.FishFractionForSize3 * FunGame.worldInfo.TotalFood)+1)
			return true;			
		return false;		
	}
	
	/// <summary>
	/// Makes the squid invulnerable, then fills food toward the medium threshold in steps of one
	/// thirtieth of the starting gap every 0.02 scaled seconds (about 30 steps). It waits out the
	/// growth animation and fills toward the big threshold the same way. For example, food 10 and a
	/// threshold of 41 gives a gap of 31 and steps of about 1.03.
	/// </summary>
	private IEnumerator FillFoodBarToBoost()
	{
		isBoosting = true;
		Squid.MakeInvulnerable();
		float fishForMed = (FunGame.worldInfo.FishFractionForSize2 * FunGame.worldInfo.TotalFood)+1;
		float fishForBig = (FunGame.worldInfo.FishFractionForSize3 * FunGame.worldInfo.TotalFood)+1;
	
		if(Squid.GetSquidEat().FoodLevel < fishForMed)
		{
			float foodRequired = fishForMed - Squid.GetSquidEat().FoodLevel;
			while(Squid.GetSquidEat().FoodLevel < fishForMed)
			{
				Squid.GetSquidEat().FoodLevel += foodRequired/30;
				yield return new WaitForSeconds(0.02f);
			}
		}
		
		while(Squid.GetSquidMove().IsGrowing())
			yield return null;
		
		if(Squid.GetSquidEat().FoodLevel < fishForBig)
		{
			float foodRequired = fishForBig - Squid.GetSquidEat().FoodLevel;
			while(Squid.GetSquidEat().FoodLevel < fishForBig)
			{
				Squid.GetSquidEat().FoodLevel += foodRequired / 30;
				yield return new WaitForSeconds(0.02f);
			}
		}
		isBoosting = false;
	}
	
	private void PollFullSize()
	{
		if( IsBigSizeAlready())
		{
			// Stops the repeating invoke started in Start; nothing else happens at full size.
			CancelInvoke("PollFullSize");
		}
	}
	
	public void ProcessGalleryItem(GameObject gallery, string id)
	{
		galleryItemsQueue.Add(id);
		// StartCoroutine runs the routine up to its first yield at once, so the flag is already
		// set when a second id arrives. The running loop picks up that id.
		if(!isProcessingGalleryItems)
		{
		  StartCoroutine(ProcessGalleryItemsRoutine(gallery));
		}
	}

	public void exitDialog()
	{
	    Debug.Log("--------------exitingameDialog------------");
		IngameDialogControl.instance.hideDialog();
		HealthManager.instance.chonglai();
	}
	public void playVideo()
	{
		Debug.Log("-------------playVideo------------");
		Bt_ingameInterface.instance.getPresent();
	}

	
	private IEnumerator ProcessGalleryItemsRoutine(GameObject gallery)
	{
		isProcessingGalleryItems = true;
		while(galleryItemsQueue.Count > 0)
		{
			string id = galleryItemsQueue[0];
			galleryItemsQueue.RemoveAt(0);
			
			gallery.SetActive(true);
			// Each item is shown for 4 seconds with a 0.5-second gap. A localization failure is
			// logged, and the pop-up still shows.
			gallery.GetComponent<GalleryHUDTimer>().SetTime(4.0F);

		    try {
		        gallery.transform.FindChild("CreatureName").GetComponent<SpriteText>().LocalizationID = "Gallery_Title_" + id;
				SocialManager.instance.creatureName = LocalizationManager.Instance.GetString("Gallery_Title_" + id);
		    }catch (System.Exception ex) {
		        HardCore.Debug.Error("No LOCO loaded -- this is only a problem if you came in through the frontend. Otherwsie, carry on.\n" + ex);
		    }
			
			yield return new WaitForSeconds(4.0F);
			gallery.SetActive(false);
			
			yield return new WaitForSeconds(0.5F);
		}
		isProcessingGalleryItems = false;
	}
}
