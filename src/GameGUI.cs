/*
 * Acts as a static HUD facade that caches Gameplay-panel objects found by name and updates the
 * life bar, size bar, ink icons and notifications. Most setters call _InitIfNecessary, which
 * builds the cache once a GameFlow object exists and ends by calling Unclear. DeInit drops the
 * cache and Reset rebuilds it. Clear hides the ink icons and sets a flag that blocks SetInk until
 * Unclear runs. Win and Dead forward to GameFlow.
 */
using System;
using UnityEngine;
using HardCore;
using HardCore.Unity;
using Squid;
using Squid.Gameplay;
using Squid.Tutorial;

using Feature = Squid.Gameplay.Feature;
using Debug = HardCore.Debug;

public static class GameGUI
{
	public static int SizeCount = 12;
	
	/// <summary>
	/// Number of ink icons, named HudInk1 to HudInk7 under AnchorTopRight.
	/// </summary>
	private const int INKBAR_FRAMES = 7;
	
	private static GameFlow gameFlow;
	private static GameObject[] sizes;
	private static GameObject[] inkValues;
	private static GameObject tutorial;
	private static GameObject gallery;
	private static GameObject treasure;
	
	private static UIProgressBar lifeBar;
	private static UIProgressBar sizeBar;
	private static UIProgressBar sizeBarFill;
	
	private static bool inited = false;
	private static bool cleared = false;
	
	private static float lifeBarInitialScale;
	private static float lifeBarInitialX;
	private static Color currSizeBarColor;
	
	public static void OnStart ()
	{
		
		// GameObject.Find sees only active objects, so panels that are already inactive are
		// skipped.
		GameObject panelGallery = GameObject.Find ("Panel Gallery");
		GameObject panelLoading = GameObject.Find ("Panel Loading");
		GameObject panelWin = GameObject.Find ("Panel Win");
		GameObject panelPause = GameObject.Find ("Panel Pause");
		
		if (panelGallery != null)
			panelGallery.SetActiveRecursively (false);
		
		if (panelLoading != null)
			panelLoading.SetActiveRecursively (false);
		
		if (panelWin != null)
			panelWin.SetActiveRecursively (false);
		
		if (panelPause != null)
			panelPause.SetActiveRecursively (false);
	}
	
	public static void DeInit()
	{
		// Drops every cached reference so the next setter call finds the objects again in the
		// current scene. It also frees unused assets and forces a collection.
		inited = false;	
		cleared = false;
		gameFlow = null;
		inkValues = null;		
		tutorial = null;
		gallery = null;
		treasure = null;		
		lifeBar = null;
		sizeBar = null;
		sizeBarFill = null;
		Resources.UnloadUnusedAssets();
		System.GC.Collect();		
		FunGame.instantiationDone = true;
	}
	
	public static void Reset()
	{
		DeInit();
		_InitIfNecessary();
	}
	
	public static void Unclear()
	{
		cleared = false;
		// The size bar takes stars + 1 when stars exist, otherwise Size - 1. For example, 2 stars
		// gives 3, and no stars at Size 2 gives 1. FunGame.player must carry SquidStats and
		// HealthManager.
		int stars = FunGame.player.GetComponent<SquidStats>().Stars;
		if(stars > 0)
		{
			SetSize(stars+1);
		}
		else
		{
			SetSize((int)FunGame.player.GetComponent<SquidStats>().Size - 1);
		}
		FunGame.player.GetComponent<HealthManager>().ForceUpdateBubbles();
		
		if(tutorial != null)
		{
			foreach(Transform child in tutorial.transform)
			{
				child.gameObject.SetActive(false);
			}
		}

		
		if(gallery != null)
		{
			gallery.SetActive(false);
		}	
		
		if(treasure != null)
		{
			treasure.SetActive(false);
		}
	}
	
	public static void Clear()
	{
		// Does not initialise, so the ink icons must already be cached by _InitIfNecessary.
		for(int i = 0; i < INKBAR_FRAMES; i++) {
			inkValues[i].SetActive(false);
		}
		cleared = true;
	}
	
	private static void _InitIfNecessary()
	{
		if(!inited)
		{
			GameObject go = GameObject.Find("GameFlow");
			// With no "GameFlow" object, inited stays false and the next call tries again.
			if(go != null)
			{
				gameFlow = GameObjUtil.GetComponent<GameFlow>(go);				
				inkValues = new GameObject[INKBAR_FRAMES];
				GameObject panelMan = GameObject.Find("Panel Manager");
				Debug.Assert(panelMan != null, "Failed to find 'Panel Manager'!");
				if(panelMan != null)
				{
					GameObject panelGameplay = panelMan.transform.Find("Panel Gameplay").gameObject;
					Debug.Assert(panelGameplay != null, "Failed to find 'Panel Gameplay'!");
					string stage = string.Empty; 
					if(panelGameplay != null)
					{
						// Each lookup has its own try, so one missing child is logged without
						// stopping the rest.
						try
						{
						  lifeBar = panelGameplay.transform.FindChild("AnchorTop/HeartMeter").GetComponent<UIProgressBar>();
						  Debug.Assert(lifeBar != null, "Failed to find 'HeartMeter'!");
						  lifeBarInitialScale = lifeBar.transform.localScale.x;
						  lifeBarInitialX = lifeBar.transform.position.x;
						}
						catch(Exception ex)
						{
							Debug.Error("Failed to find '" + stage + "'!\n" + ex);
						}
						try
						{
						  sizeBar = panelGameplay.transform.FindChild("AnchorTop/SizeMeter").GetComponent<UIProgressBar>();
						  Debug.Assert(sizeBar != null, "Failed to find 'SizeMeter'!");
						}
						catch(Exception ex)
						{
							Debug.Error("Failed to find '" + stage + "'!\n" + ex);
						}
						try
						{
						  sizeBarFill = panelGameplay.transform.FindChild("AnchorTop/SizeMeterFilled").GetComponent<UIProgressBar>();
						  Debug.Assert(sizeBarFill != null, "Failed to find 'SizeMeter'!");
						}
						catch(Exception ex)
						{
							Debug.Error("Failed to find '" + stage + "'!\n" + ex);
						}
						try
			            {
				        for(int i = 0; i < INKBAR_FRAMES; i++) {
				            inkValues[i] = panelGameplay.transform.FindChild("AnchorTopRight/HudInk" + (i + 1)).gameObject;
				        }
			            }
			            catch(Exception ex)
			            {
				        Debug.Error("Failed to initialize Ink Icon!\n" + ex);
			            }
			            try
			            {	
				          tutorial = gameFlow.tutorialRoot;
			            }
			            catch(Exception ex)
			            {
				        Debug.Error("Failed to initialize Tutorial!\n" + ex);
			            }
						try
						{
						    gallery = panelGameplay.transform.FindChild("AnchorBottom/GalleryNotify").gameObject;
						}
						catch(Exception ex)
			            {
				            Debug.Error("Failed to initialize HUD Gallery!\n" + ex);
			            }
						try
						{
							treasure = panelGameplay.transform.FindChild("AnchorBottom/TreasureNotify").gameObject;
						}
						catch(Exception ex)
			            {
				            Debug.Error("Failed to initialize HUD Gallery!\n" + ex);
			            }
					}					
					// Set before Unclear because Unclear calls SetSize, which would otherwise
					// re-enter initialisation.
					inited = true;
					Unclear();
				}
			}
		}
	}
	
	public static void Gallery(string id)
	{
		// Reef shark ids are deferred through GalleryRetry during the first 5 seconds of a level
		// or while an NIS is active.
		if(id.Contains("reefShark"))
		{
			if(Time.timeSinceLevelLoad < 5F)
			{
				WorldInfo.instance.GalleryRetry(id);
				return;
			}
			
			if(NisManager.instance != null && NisManager.instance.NisActive)
			{
				WorldInfo.instance.GalleryRetry(id);
				return;
			}
		}
		
	    UnityEngine.Debug.Log("GameGUI.Gallery() - triggered fish: " + id);
		gameFlow.ProcessGalleryItem(gallery, id);
	}
	
	public static void Treasure(string id)
	{
		// Does not initialise, so treasure must already be cached.
		treasure.SetActive(true);
		treasure.GetComponent<GalleryHUDTimer>().SetTime(4.0F);
	    try {
		    treasure.transform.FindChild("CreatureName").GetComponent<SpriteText>().LocalizationID = "Gallery_Title_" + id;
			SocialManager.instance.creatureName = LocalizationManager.Instance.GetString("Gallery_Title_" + id);
	    }catch (Exception ex) {
	        Debug.Error("No LOCO loaded -- this is only a problem if you came in through the frontend. Otherwsie, carry on.\n" + ex);
	    }
		// Shows the count after this find, e.g. 3 stored treasures display "4".
		int num = FunGame.gallery.GetTreasureCount() + 1;
		treasure.transform.FindChild("GalleryCount").GetComponent<SpriteText>().Text = "" + num;
	}

	
	public static void SetHealth(float health)
	{
		_InitIfNecessary();	
		lifeBar.Value = health;
		// Full health restores the size-bar colour chosen in SizeUp. Below that, the bar turns
		// grey unless it is full.
		if(health >= 1)
		{	
			sizeBar.SetColor(currSizeBarColor);
		}
		else if(sizeBar.Value < 1)
		{
			sizeBar.SetColor(new Color(0.25f, 0.25f, 0.25f, 1));
		}
	}
	
	public static void SetSize(float size)
	{
		_InitIfNecessary();
		sizeBar.Value = size;
	}
	
	public static void SizeUp(float newSize)
	{
		_InitIfNecessary();
		// Below 1.5 the bar stays green and keeps its value. At 1.5 or more it resets to 0,
		// turning cyan below 2.5 and amber from 2.5. For example, 2 gives cyan.
		if(newSize < 1.5f)
		{
		   currSizeBarColor = Color.green;
		}
		else
		{
		   sizeBar.Value = 0;			
		   if(newSize < 2.5f)
		   {
		      currSizeBarColor = new Color(0 / 255f, 0.88f, 255 / 255f, 1F);
		   }
		   else
		   {
		      currSizeBarColor = new Color(255 / 255f, 190 / 255f, 0 / 255f, 1F);
		   }

		}
		
		sizeBar.SetColor(currSizeBarColor);
	}
	
	public static void SetInk(float inkFrac)
	{
		if(cleared)
			return;
		_InitIfNecessary();
		// Truncates, so 0.5 shows 3 of 7 icons and only 1.0 shows all 7.
		int numToShow = (int)(inkFrac * INKBAR_FRAMES);
		for(int i = 0; i < INKBAR_FRAMES; i++) {
			inkValues[i].SetActive(i < numToShow);
		}
	}
	public static void InkFull() 
	{

	}
	public static void InkFailure() 
	{

	}
		

	public static void Win()
	{
		_InitIfNecessary();
		
		if(gameFlow != null)
		{
			gameFlow.Win();
		}
		
	}

	public static void Dead()
	{
		_InitIfNecessary();
		
		if(gameFlow != null)
		{
			gameFlow.Dead();
		}
			
	}
	
	public static GameFlow GetGameFlow()
	{
		// Looks up GameFlow lazily on its own, regardless of whether the HUD has been initialised.
		if(gameFlow == null)
		{
			GameObject go = GameObject.Find("GameFlow");
			if(go != null)
			{
				gameFlow = GameObjUtil.GetComponent<GameFlow>(go);		
			}
		}
		return gameFlow;
	}
	
	public static void ShowOkDialog(string title, string body)
	{
		if(GetGameFlow() != null && GetGameFlow().dialog != null)
		{
			GetGameFlow().dialog.ShowOk(title, body, null, false);	
		}
	}
}
