/*
 * The start and the main menu: start, info, dice choice, percent, quit and key K.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchShowsTheMenuAndStoresDefaultsThenALaterLaunchReadsThem ()
	{
		using var first = new Play ();
		// Only a launch with no stored settings logs CreateAllSaves.
		Assert.Contains ("CreateAllSaves", first.Do ("wait 2"));
		string[] screen = first.Screen ();
		foreach (string e in new[] { "Label 160 80 400 150 \"Dice Bag\"", "Label 160 140 400 150 \"In My Pocket\"", "Button 30 230 200 200 \"a\"", "Button 30 445 200 200 \"b\"", "Button 250 450 200 200 \"\\uF05B \"", "Button 250 230 200 200 \"\\uF07C \"", "Button 30 670 200 75 \"\\uF013 \"", "Button 250 670 200 75 \"\\uF129 \"", "Button 390 20 60 60 \"\\uF00D \"" })
			Assert.Contains (e, screen);
		// Each stored setting is a tab-separated line of name, type and value, with colour
		// channels and volume at their defaults and save_99 holding the empty preset.
		string file = File.ReadAllText (first.Prefs);
		foreach (string e in new[] { "baseRed\tfloat\t1", "baseBlue\tfloat\t0", "NumbersGreen\tfloat\t1", "DetailRed\tfloat\t1", "volume\tfloat\t1", "save_99\tstring\tLittleGirlsPlousers,0,0,0,0,0,0" })
			Assert.Contains (e, file);
		// The changed value has to come back as control.baseR in the later launch, which shares
		// the same prefs file.
		PlayerPrefs.SetFloat ("baseRed", 0.25f);
		first.Do ("wait 0.1");

		using var later = new Play (prefs: first.Prefs);
		Assert.DoesNotContain ("CreateAllSaves", later.Do ("wait 0.1"));
		Assert.Equal (0.25f, control.baseR);
		Assert.Equal (1f, control.volume);
	}

	[Fact]
	public void InfoPanelListsTenStringsAtRisingHeightsAndBlocksTheMainButtons ()
	{
		using var p = new Play ();
		// The click at 350 707 is inside the info button.
		p.Do ("click 350 707", "wait 3");
		// Info boxes are the ones at x 40 with size 400 by 590; there have to be ten, and their y
		// values have to rise strictly from one to the next.
		var info = p.Screen ().Where (l => l.StartsWith ("Box 40 ") && l.Contains (" 400 590 ")).ToList ();
		Assert.Equal (10, info.Count);
		Assert.StartsWith ("Box 40 20 400 590 \"Thankyou", info[0]);
		var heights = info.Select (l => int.Parse (l.Split (' ')[2])).ToList ();
		Assert.True (heights.Zip (heights.Skip (1), (a, b) => a < b).All (x => x));
		// With info open, both the dice button and quit at 420 50 are ignored: the program keeps
		// running and the state stays menu.
		p.Do ("click 130 330", "click 420 50", "wait 2");
		Assert.False (p.Ended);
		Assert.Equal (mainMenuStates.menu, Play.Find<menu> ("GameController").curState);
		// The click at 95 720 closes info, and after that the dice button works again.
		p.Do ("click 95 720", "wait 0.5", "click 130 330", "wait 2");
		Assert.Equal (mainMenuStates.diceSelect, Play.Find<menu> ("GameController").curState);
	}

	[Fact]
	public void DiceChoiceCountsShowsRollAndRollsTheCounts ()
	{
		using var p = new Play ();
		// A minus at zero leaves the count at 0, and the roll button only appears once some die is
		// chosen.
		p.Do ("click 130 330", "wait 2", "click 240 178");
		Assert.Contains ("Box 293 140 60 60 \"0\"", p.Screen ());
		Assert.DoesNotContain (p.Screen (), l => l.Contains ("\\uF04B"));
		// On row 0, plus twice then minus once leaves 1, and row 1 gets 1.
		p.Do ("click 420 178", "click 420 178", "click 240 178", "click 420 258", "wait 0.5");
		string[] screen = p.Screen ();
		Assert.Contains ("Box 293 140 60 60 \"1\"", screen);
		Assert.Contains ("Box 293 220 60 60 \"1\"", screen);
		Assert.Contains ("Button 320 655 130 130 \"\\uF04B \"", screen);
		p.Do ("click 95 720", "wait 2");
		Assert.Contains ("Button 30 230 200 200 \"a\"", p.Screen ());
		p.Do ("click 130 330", "wait 2");
		// Leaving for the menu and coming back resets every count to 0.
		Assert.Contains ("Box 293 140 60 60 \"0\"", p.Screen ());
		p.Do ("click 420 578", "click 385 720");
		Assert.Contains ("level 1", p.Do ("wait 1.5"));
		// Rolling stores the chosen count of each die, here one d20, before level 1 is shown
		// fading in from white.
		Assert.Equal (1, PlayerPrefs.GetInt ("dtwentyInt"));
		Assert.Contains (p.Screen (), l => l.StartsWith ("DrawTexture 0 0 480 800 whitePix colour 1 1 1 0."));
	}

	[Fact]
	public void PercentStoresOneHundredAndOneTenSidedDie ()
	{
		using var p = new Play ();
		p.Do ("click 130 545");
		// Both counts are stored on the same click, before any wait.
		Assert.Equal (1, PlayerPrefs.GetInt ("dhundInt"));
		Assert.Equal (1, PlayerPrefs.GetInt ("dtenInt"));
		Assert.Contains ("level 1", p.Do ("wait 1.5"));
		Assert.Equal (diceRollTypes.percent, control.roleType);
	}

	[Fact]
	public void QuitFadesAndEndsTheProgram ()
	{
		using var p = new Play ();
		// After the quit click the program is still running at 0.5 s and has ended by 1.5 s.
		p.Do ("wait 1", "click 420 50", "wait 0.5");
		Assert.False (p.Ended);
		p.Do ("wait 1");
		Assert.True (p.Ended);
	}

	[Fact]
	public void KeyKDeletesEverySettingSoTheNextLaunchIsAFirstOne ()
	{
		using var p = new Play ();
		// Key K logs delete and rewrites the prefs file as 100 lines, each ending with the empty
		// preset, so the next launch has to create its saves again.
		Assert.Contains ("delete", p.Do ("wait 0.1", "key K"));
		string[] slots = File.ReadAllLines (p.Prefs);
		Assert.Equal (100, slots.Length);
		Assert.All (slots, l => Assert.EndsWith ("LittleGirlsPlousers,0,0,0,0,0,0", l));
		using var next = new Play (prefs: p.Prefs);
		Assert.Contains ("CreateAllSaves", next.Do ("wait 0.1"));
	}
}
