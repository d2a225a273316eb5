/*
 * Exercises the squid's boost, size choice, ink and the generic dialog through GameFlow commands,
 * checking time scale, pause state, Mega Food count and squid size. The boost test chains its
 * steps, so each case starts from the inventory and size the one before left.
 */
using UnityEngine;
using Xunit;
using MegaFood = InventoryManager.ComsumableType;

public class SquidTests : LevelTest
{
	[Fact]
	public void BoostSpendsMegaFoodOrOffersToBuyIt()
	{
		SquidStats squid = FunGame.player.GetComponent<SquidStats>();
		// With no Mega Food, Boost offers to buy it and stops time; No closes the dialog and
		// restores time; with time already stopped, Boost opens no dialog.
		Do("GameFlow BoostClicked");
		Assert.Equal("Buy Super Food?", Get<SpriteText>("Title").Text);
		Assert.Equal(0, Time.timeScale);
		Do("GenericDialog No");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("Dialog"));

		Time.timeScale = 0;
		Do("GameFlow BoostClicked");
		Assert.False(Active("Dialog"));
		Time.timeScale = 1;

		// Yes without paying pauses until the 0.4 second wait and leaves the count at 0.
		Do("GameFlow BoostClicked");
		Do("GenericDialog Yes");
		Assert.True(FunGame.isPaused);
		Do("wait 0.4");
		Assert.False(FunGame.isPaused);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioSettings.instance.SfxVolume);
		Assert.Equal(0, InventoryManager.GetConsumableCount(MegaFood.MegaFood));

		Do("GameFlow BoostClicked");
		// A paid purchase gives 4 Mega Food without spending one; four seconds later the squid is
		// Big and invulnerable and polling has stopped; boosting again while Big spends nothing.
		InAppPurchase.instance.paysNext = true;
		Do("GenericDialog Yes");
		Assert.Equal(4, InventoryManager.GetConsumableCount(MegaFood.MegaFood));
		Do("wait 4");
		Assert.Equal(SquidStats.SquidSize.Big, squid.Size);
		Assert.True(squid.invulnerable);
		Assert.False(GameFlow.instance.IsInvoking("PollFullSize"));
		Do("GameFlow BoostClicked");
		Assert.Equal(4, InventoryManager.GetConsumableCount(MegaFood.MegaFood));

		// Back at Small with an empty food level, two boosts spend only one Mega Food.
		squid.Size = SquidStats.SquidSize.Small;
		squid.GetSquidEat().FoodLevel = 0;
		Do("GameFlow BoostClicked");
		Do("GameFlow BoostClicked");
		Assert.Equal(3, InventoryManager.GetConsumableCount(MegaFood.MegaFood));
		Do("wait 4");
		Assert.Equal(SquidStats.SquidSize.Big, squid.Size);
	}

	[Fact]
	public void SizeChoiceOnlyWithGrowingDisabled()
	{
		SquidStats squid = FunGame.player.GetComponent<SquidStats>();
		// Size choice works only with growing off: Size2 makes the squid Medium and turns its
		// preview 90 degrees; with growing on, Size3 changes nothing; pausing hides the previews.
		MetaGame.EnabledGrowing = false;
		Do("GameFlow Size2");
		Assert.Equal(SquidStats.SquidSize.Medium, squid.Size);
		Assert.Equal(90, Obj("ArtPreviewSize2").transform.rotation.eulerAngles.z);
		Assert.Equal(0, Obj("ArtPreviewSize3").transform.rotation.eulerAngles.z);
		Assert.True(Active("ArtPreviewSize1"));
		MetaGame.EnabledGrowing = true;
		Do("GameFlow Size3");
		Assert.Equal(SquidStats.SquidSize.Medium, squid.Size);
		Do("GameFlow Pause");
		Assert.False(Active("ArtPreviewSize1"));
	}

	[Fact]
	public void InkSpendsASquirtUntilTooLittleIsLeft()
	{
		Inker inker = FunGame.player.GetComponent<Inker>();
		// UseInk leaves 0.75 ink with pips up to HudInk5; at 0.1 the squirt is refused and the ink
		// is unchanged.
		Do("GameFlow UseInk");
		Assert.Equal(0.75f, inker.ink);
		Assert.True(Active("HudInk5"));
		Assert.False(Active("HudInk6"));
		inker.ink = 0.1f;
		Do("GameFlow UseInk");
		Assert.Equal(0.1f, inker.ink);
	}

	[Fact]
	public void OkDialogShowsAndCloses()
	{
		// ShowOkDialog takes the title and body as two words; Yes closes the dialog.
		Do("GameGUI ShowOkDialog Title Body");
		Assert.Equal("Title", Get<SpriteText>("Title").Text);
		Assert.Equal("Body", Get<SpriteText>("Body").Text);
		Do("GenericDialog Yes");
		Assert.False(Active("Dialog"));
	}
}
