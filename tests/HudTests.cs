/*
 * Drives GameGUI's HUD methods through host commands and reads back the progress bars, their
 * colours, the ink pips HudInk1 to HudInk7 and the gallery and treasure notices. Waits advance
 * game time so timed notices can show and hide.
 */
using UnityEngine;
using Xunit;

public class HudTests : LevelTest
{
	[Fact]
	public void HudBarsFollowTheirRules()
	{
		UIProgressBar size = Get<UIProgressBar>("SizeMeter");
		// After SetSize 0.5 the size bar is grey; after SizeUp 1.4 it is full and green; SizeUp 2
		// empties it with another colour, and SizeUp 3 changes the colour again.
		Do("GameGUI SizeUp 1");
		Do("GameGUI SetSize 0.5");
		Do("GameGUI SetHealth 0.5");
		Assert.Equal(0.5f, Get<UIProgressBar>("HeartMeter").Value);
		Assert.Equal(new Color(0.25f, 0.25f, 0.25f, 1), size.color);
		Do("GameGUI SetHealth 1");
		Do("GameGUI SetSize 1");
		Do("GameGUI SetHealth 0.5");
		Do("GameGUI SizeUp 1.4");
		Assert.Equal(Color.green, size.color);
		Assert.Equal(1, size.Value);
		Do("GameGUI SizeUp 2");
		Assert.Equal(0, size.Value);
		Assert.Equal(new Color(0, 0.88f, 1, 1), size.color);
		Do("GameGUI SizeUp 3");
		Assert.Equal(new Color(1, 190 / 255f, 0, 1), size.color);
		// Ink 0.5 lights pips up to HudInk3 only; after Clear, even full ink leaves the pips
		// hidden.
		Do("GameGUI SetInk 0.5");
		Assert.True(Active("HudInk3") && !Active("HudInk4"));
		Do("GameGUI Clear");
		Do("GameGUI SetInk 1");
		Assert.False(Active("HudInk1"));
	}

	[Fact]
	public void ClearUnclearAndReset()
	{
		SquidStats squid = FunGame.player.GetComponent<SquidStats>();
		Do("GameGUI Clear");
		Assert.False(Active("HudInk7"));
		Obj("GalleryNotify").SetActive(true);
		Obj("TreasureNotify").SetActive(true);
		Obj("Ink").SetActive(true);
		squid.Stars = 2;
		HealthManager.instance.health = 0.5f;
		// Unclear hides the notices and the Ink object and refills the bars from the squid: two
		// stars show 3 on the size bar, no stars with a Medium squid show 1; the ink pips return
		// only after a short wait.
		Do("GameGUI Unclear");
		Assert.Equal(3, Get<UIProgressBar>("SizeMeter").Value);
		Assert.Equal(0.5f, Get<UIProgressBar>("HeartMeter").Value);
		Assert.False(Active("GalleryNotify") || Active("TreasureNotify") || Active("Ink"));
		squid.Stars = 0;
		squid.Size = SquidStats.SquidSize.Medium;
		Do("GameGUI Unclear");
		Assert.Equal(1, Get<UIProgressBar>("SizeMeter").Value);
		Do("wait 0.1");
		Assert.True(Active("HudInk7"));

		// After a rebuild, Reset lets SetHealth drive the heart bar again.
		Level.Build();
		Do("GameGUI Reset");
		Do("GameGUI SetHealth 0.25");
		Assert.Equal(0.25f, Get<UIProgressBar>("HeartMeter").Value);
	}

	[Fact]
	public void GalleryNoticesQueueAndTheReefSharkWaits()
	{
		SpriteText creature = Obj("GalleryNotify").transform.Find("CreatureName").GetComponent<SpriteText>();
		// The reef shark notice is not active 4.5 seconds on, and a second later SocialManager
		// holds its name.
		Do("GameGUI Gallery reefShark");
		Do("wait 4.5");
		Assert.False(Active("GalleryNotify"));
		Do("wait 1");
		Assert.Equal("Reef Shark", SocialManager.instance.creatureName);
		Do("wait 4.6");

		// Notices queue: the pearl shows only after the clownfish notice hides, with a short gap
		// between them.
		Do("GameGUI Gallery clownFish");
		Do("GameGUI Gallery pearl");
		Assert.Equal("Gallery_Title_clownFish", creature.LocalizationID);
		Assert.Equal("Clownfish", SocialManager.instance.creatureName);
		Do("wait 4.2");
		Assert.False(Active("GalleryNotify"));
		Do("wait 0.4");
		Assert.True(Active("GalleryNotify"));
		Assert.Equal("Gallery_Title_pearl", creature.LocalizationID);
		Do("wait 4.6");

		// While a NIS is active the reef shark notice waits; it shows once the NIS ends.
		new GameObject("Nis").AddComponent<NisManager>().NisActive = true;
		Do("GameGUI Gallery reefShark");
		Do("wait 1.5");
		NisManager.instance.NisActive = false;
		Assert.Equal("Gallery_Title_pearl", creature.LocalizationID);
		Do("wait 1");
		Assert.Equal("Gallery_Title_reefShark", creature.LocalizationID);
	}

	[Fact]
	public void TreasureNoticeCountsThisTreasure()
	{
		// With a clam already owned, the pearl notice counts 2 and hides after about four seconds.
		FunGame.gallery.AddTreasure("clam");
		Do("GameGUI Treasure pearl");
		Transform notice = Obj("TreasureNotify").transform;
		Assert.Equal("Gallery_Title_pearl", notice.Find("CreatureName").GetComponent<SpriteText>().LocalizationID);
		Assert.Equal("Pearl", SocialManager.instance.creatureName);
		Assert.Equal("2", notice.Find("GalleryCount").GetComponent<SpriteText>().Text);
		Do("wait 4.1");
		Assert.False(Active("TreasureNotify"));
	}
}
