/*
 * Drives the levels through Program with typed commands and checks the lines the engine prints.
 * Run swaps Console input and output for strings: given a level, it goes through Main, which loads
 * that level fresh; without one, it plays on from whatever state the last Run left. Several Runs
 * in one test therefore form one continuous game, and Find reads the engine's static object list
 * directly to check positions and components.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the engine's state is static.
public class LevelTests {
	/// <summary>
	/// Each call gets a fresh writer, so the returned text holds only what this call's commands
	/// printed.
	/// </summary>
	static string Run(string input, string level = null) {
		var output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader(input));
		if (level == null) Program.Play(Console.In); else Program.Main(new[] { level });
		return output.ToString();
	}

	/// <summary>
	/// Finds the first object with that name in the current level, or gives null if there is none.
	/// </summary>
	static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

	[Fact]
	public void LevelStartSpawnsAndHidesTheCursor() {
		Assert.Contains("cursor hidden", Run("wait 0.02", "0"));
		Assert.Equal(1, Find("Player").transform.position.y);
		Assert.Equal(20, Find("LevelEnd").transform.position.z);
	}

	[Fact]
	public void IntroPlaysOnceOnAHoldAfterTenSeconds() {
		// The second Run continues from 5 s, so it starts its hold at about 11 s of level time.
		Assert.DoesNotContain("intro", Run("wait 5\nhold 0", "0"));
		Assert.Contains("Intro plays intro", Run("wait 6\nhold 0"));
		Assert.DoesNotContain("intro", Run("hold 0"));
	}

	[Fact]
	public void HelpPlaysOnceOnAHoldAfterTotalForHelp() {
		// Nothing plays while the button stays held to 29.9 s or during the wait; the next press
		// at about 30.9 s does play.
		Assert.DoesNotContain("help", Run("hold 29.9\nwait 1", "0"));
		Assert.Contains("Help plays helpVoicePhrase", Run("hold 0"));
		Assert.DoesNotContain("help", Run("hold 0"));
	}

	[Fact]
	public void GunWaitsForTheIntroAndHoldsTwoShots() {
		Assert.DoesNotContain("anima", Run("wait 14.9\nhold 0\nwait 2", "0"));
		var output = Run("hold 0\nwait 2");
		Assert.Contains("Player plays firstShotVoiceOver", output);
		Assert.Contains("Target0 animation anima", output);
		output = Run("wait 4\nhold 0\nhold 0\nhold 0\nwait 2");
		Assert.DoesNotContain("firstShotVoiceOver", output);
		Assert.Equal(2, output.Split("animation").Length - 1);
		// At x 9 the forward ray passes 6 units from Target1's centre, beyond its radius of 1, so
		// that shot hits nothing and only a later shot counts.
		Assert.Equal(1, Run("wait 4\nwalk 9 1 0\nhold 0\nwalk 0 1 0\nhold 0\nhold 0\nwait 2").Split("animation").Length - 1);
	}

	[Fact]
	public void TargetReactsAfterTheFlightAndDropsItsSource() {
		// The shot fires at about 16 s, and for 0.86 s after it no animation appears; the next
		// 0.06 s brings it.
		Assert.DoesNotContain("anima", Run("wait 16\nhold 0\nwait 0.86", "0"));
		var output = Run("wait 0.06");
		Assert.Contains("Target0 animation anima", output);
		Assert.Contains("Target0 plays hitClip", output);
		Run("wait 1");
		// The stub's Destroy drops the component at once, so GetComponent already gives null after
		// the wait.
		Assert.Null(Find("Target0").GetComponent<AudioSource>());
	}

	[Fact]
	public void LevelEndShowsTheTimeStopsThePlayerAndMovesOn() {
		// 75 waited seconds show as 00:01:15, one minute and fifteen seconds.
		var output = Run("wait 75\nwalk 0 1 20\nwait 0.1\nwalk 0 1 0", "0");
		Assert.Contains("TimeText on: You ended the level in: 00:01:15", output);
		Assert.Contains("can't move", output);
		// The level end turned the controller off; it is turned back on so the next walks and
		// frames run with a movable player.
		Find("Player").GetComponent<CharacterController>().enabled = true;
		// A second entry, or a load that came early, would show TimeText again.
		Assert.DoesNotContain("TimeText", Run("wait 2.8"));
		// With the 2.8 s before it, the load comes about 3 s after entering the end trigger.
		Assert.Contains("level 1 loads", Run("wait 0.2"));

		// Level 1 is built with lastLevel set, and its own load from Main is the only "loads" line
		// expected in this output.
		output = Run("wait 1\nwalk 0 1 20\nwait 3.1", "1");
		Assert.Contains("LastLevelText on: Remember, you can't leave the void.", output);
		Assert.EndsWith("TimeText off", output.Trim());
		Assert.Equal(1, output.Split("loads").Length - 1);
	}
}
