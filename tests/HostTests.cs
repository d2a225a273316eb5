/*
 * Checks the host's text interface: the show command's dump of the starting level, and the
 * one-line answers for unknown commands, missing methods, bad arguments, absent objects and a
 * plain call result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests : LevelTest
{
	[Fact]
	public void LevelStartsWithTheHudShownAndThePanelsHidden()
	{
		string shown = Do("show");
		Assert.StartsWith("Level World0Level0, timeScale 1", shown);
		Assert.Contains("HeartMeter bar 1 ", shown);
		Assert.True(Enumerable.Range(1, 7).All(i => shown.Contains("HudInk" + i)));
		Assert.DoesNotContain("Panel Pause", shown);
		Assert.DoesNotContain("Panel Win", shown);
		Assert.DoesNotContain("Panel Loading", shown);
		// The level start schedules PollFullSize; SquidTests expects it to stop once the squid is
		// fully grown.
		Assert.True(GameFlow.instance.IsInvoking("PollFullSize"));
	}

	[Fact]
	public void WrongCommandsAreAnsweredWithOneLine()
	{
		Assert.Equal("Unknown command: Squid Ink", Do("Squid Ink"));
		Assert.StartsWith("No method Fly ", Do("GameFlow Fly"));
		Assert.StartsWith("Wrong argument for SetHealth", Do("GameGUI SetHealth full"));
		Assert.Equal("No active DialogueTracker in the scene.", Do("DialogueTracker Yes"));
		Assert.Equal("=> True", Do("FeatureManager IsAllowed Boost"));
	}
}
