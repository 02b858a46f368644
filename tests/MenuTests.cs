/*
 * The menu's other screens: presets saved, the presets list, scatter, options, and the public
 * calls for colours, settings and the wheel's dice. Tests of the full version start with the billing stand-in made paid, from the tests alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the example through Play's text commands (clicks and drags at screen coordinates, waits
/// in seconds, typed text and keys) and checks the drawn screen lines, the printed log, PlayerPrefs
/// keys and the statics of menu, control and ChangeColour_Beh. Lite tests use a bare Play. The
/// others go through Full, which marks the full version as bought and seeds preset slots. Some
/// tests skip the screen and call the components' public methods directly after a short wait.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// The tests expect a free preset slot to hold this string, both next to a fresh save and in an
	/// untouched lite game.
	/// </summary>
	const string Marker = "LittleGirlsPlousers,0,0,0,0,0,0";

	static Play Full (params string[] presets) => Full (false, presets);

	internal static Play Full (bool touch, params string[] presets)
	{
		var p = new Play (touch);
		// The constructor sets the statics back to their first values, so the purchase is recorded
		// only after it.
		Play.Paid (1);
		p.Do ("wait 0.1");
		// Presets are written after the first frames have run, straight into PlayerPrefs under
		// save_0, save_1 and so on.
		for (int i = 0; i < presets.Length; i++)
			PlayerPrefs.SetString ("save_" + i, presets[i]);
		return p;
	}

	/// <summary>
	/// Looked up afresh on every use, so it names the current game's menu component.
	/// </summary>
	static menu Menu => Play.Find<menu> ("GameController");

	[Fact]
	public void SavingAChoiceTakesTheTypedNameIntoTheFirstFreeSlot ()
	{
		using var p = Full ("old,1,0,0,0,0,0");
		p.Do ("click 130 330", "wait 2", "click 420 178", "click 420 258", "click 240 720", "wait 2");
		Assert.Contains ("TextArea 40 260 420 100 \"New Name\"", p.Screen ());
		// Typing "Hel" and then closing the panel keeps nothing: on reopening, the field shows
		// "New Name" again.
		p.Do ("click 250 310", "type Hel", "click 95 455", "wait 1", "click 240 720", "wait 2", "click 250 310");
		Assert.Contains ("TextArea 40 260 420 100 \"New Name\"", p.Screen ());
		// The expected "New NameHell1" traces a 13-character cap: "Hello World" stops at "New
		// NameHello", Backspace drops the o, Return adds nothing, and of "12345" only the 1 fits.
		p.Do ("type Hello World", "key Backspace", "key Return", "type 12345");
		Assert.Contains ("TextArea 40 260 420 100 \"New NameHell1\"", p.Screen ());
		p.Do ("click 385 455");
		// save_0 already holds "old", so the name lands in save_1 and save_2 stays free.
		Assert.Equal ("New NameHell1,1,1,0,0,0,0", PlayerPrefs.GetString ("save_1"));
		Assert.Equal (Marker, PlayerPrefs.GetString ("save_2"));

		// Slots 0 to 99 are all taken, so the next save finds no free one; it must log the message
		// as printed and leave save_99 as it was.
		for (int i = 0; i < 100; i++)
			PlayerPrefs.SetString ("save_" + i, "full," + i + ",0,0,0,0,0");
		string log = p.Do ("wait 1", "click 240 720", "wait 2", "click 385 455");
		Assert.Contains ("too meny saves", log);
		Assert.Equal ("full,99,0,0,0,0,0", PlayerPrefs.GetString ("save_99"));
	}

	[Fact]
	public void LiteSaveAndPresetsOpenTheUnlockPanel ()
	{
		using var p = new Play ();
		// In the lite version the presets button opens the unlock panel, and the state stays on
		// the main menu.
		p.Do ("wait 1", "click 350 330", "wait 2");
		Assert.Contains (p.Screen (), l => l.Contains ("\"Buy the full version\\nto unlock"));
		Assert.Equal (mainMenuStates.menu, Menu.curState);
		p.Do ("click 95 720", "wait 1", "click 130 330", "wait 2", "click 420 178", "click 240 720", "wait 2");
		Assert.Contains (p.Screen (), l => l.Contains ("\"Buy the full version\\nto unlock"));
		Assert.DoesNotContain (p.Screen (), l => l.StartsWith ("TextArea"));
		p.Do ("click 95 720", "wait 1");
		// After closing, the save scroll flag is off and no preset was written.
		Assert.False (Menu.isScrollMenu[2]);
		Assert.Equal (Marker, PlayerPrefs.GetString ("save_0"));
	}

	[Fact]
	public void PresetsAreSelectedDeletedAfterAskingAndRolled ()
	{
		// The third name holds a comma yet shows whole on its button, so the last six fields are
		// read as counts.
		using var p = Full ("one,1,0,0,0,0,0", "two,0,2,0,0,0,0", "three, d8,0,0,3,0,0,1");
		p.Do ("click 350 330", "wait 2");
		string[] screen = p.Screen ();
		Assert.Contains ("Button 40 140 360 70 \"one\"", screen);
		Assert.Contains ("Button 40 320 360 70 \"three, d8\"", screen);
		// Rows start at y 140 and are 90 apart, so a click at y 265 falls in the second row,
		// "two", which then shows as the label.
		p.Do ("click 220 265", "wait 0.3");
		Assert.Contains ("Label 40 230 360 70 \"two\"", p.Screen ());
		// Choosing 95 455 after asking to delete cancels and leaves the slot. In the next step,
		// 385 455 confirms.
		p.Do ("click 240 720", "wait 1", "click 95 455", "wait 1");
		Assert.Equal ("two,0,2,0,0,0,0", PlayerPrefs.GetString ("save_1"));
		p.Do ("click 240 720", "wait 1", "click 385 455", "wait 1");
		// The later presets move up and the last used slot is freed.
		Assert.Equal ("three, d8,0,0,3,0,0,1", PlayerPrefs.GetString ("save_1"));
		Assert.Equal (Marker, PlayerPrefs.GetString ("save_2"));
		Assert.DoesNotContain (p.Screen (), l => l.Contains ("\"two\""));
		// "three, d8" now sits in the second row. Rolling it stores its counts: the first field
		// goes to d4, the third to d8 and the sixth to d20.
		p.Do ("click 220 265", "click 385 720");
		Assert.Equal (3, PlayerPrefs.GetInt ("deightInt"));
		Assert.Equal (1, PlayerPrefs.GetInt ("dtwentyInt"));
		Assert.Equal (0, PlayerPrefs.GetInt ("dfourInt"));
		// After the roll the game is expected to load level 1 within 1.5 seconds.
		Assert.Contains ("level 1", p.Do ("wait 1.5"));
	}

	[Fact]
	public void PresetListScrollsByDragAndBarWithinItsEnds ()
	{
		using var p = Full (Enumerable.Range (0, 8).Select (i => "p" + i + ",1,0,0,0,0,0").ToArray ());
		p.Do ("click 350 330", "wait 2", "drag 100 600 100 100", "wait 1");
		// With eight rows 90 apart, p7 starts at y 770. The list stops at -270, so p7 ends at 770
		// - 270 = 500.
		Assert.Equal (-270f, Menu.slider);
		Assert.Contains ("Button 40 500 360 70 \"p7\"", p.Screen ());
		p.Do ("drag 100 150 100 600", "wait 1");
		Assert.Equal (0f, Menu.slider);
		// Dragging the bar at x 430 covers the same range, with sliderPer 1 at the bottom end and
		// 0 at the top.
		p.Do ("drag 430 200 430 790");
		Assert.Equal (-270f, Menu.slider);
		Assert.Equal (1f, Menu.sliderPer);
		p.Do ("drag 430 300 430 145");
		Assert.Equal (0f, Menu.slider);
		Assert.Equal (0f, Menu.sliderPer);
	}

	[Fact]
	public void ScatterFixesOneScatterDieAndStoresTheCounts ()
	{
		using var p = new Play ();
		p.Do ("click 350 550", "wait 2", "click 240 258", "click 420 258", "click 420 258", "click 420 338");
		// Works in the lite version. The box at 290 140 shows the scatter count fixed at one.
		Assert.Contains ("Box 290 140 60 60 \"1\"", p.Screen ());
		p.Do ("click 385 720");
		Assert.Equal (1, PlayerPrefs.GetInt ("dsixscatInt"));
		Assert.Equal (2, PlayerPrefs.GetInt ("dsixInt"));
		Assert.Equal (1, PlayerPrefs.GetInt ("dsixActInt"));
		Assert.Contains ("level 1", p.Do ("wait 1.5"));
	}

	[Fact]
	public void WheelTurnsOneStepPerPressOnceSettledAndWraps ()
	{
		using var p = new Play ();
		Transform wheel = Menu.diceWheel.transform;
		// The second right press comes before the wheel settles and is dropped, so the selection
		// moves one step of 60 degrees.
		p.Do ("click 130 707", "wait 2.5", "click 405 235", "click 405 235", "wait 2");
		Assert.Equal (1, Menu.curSelection);
		Assert.Equal (60f, wheel.eulerAngles.z, 1);
		// Two steps left from 1 wrap to 5 (300 degrees), and two right from 5 wrap through 0 back
		// to 1. There are six positions, 60 degrees apart.
		p.Do ("click 75 235", "wait 2", "click 75 235", "wait 2");
		Assert.Equal (5, Menu.curSelection);
		Assert.Equal (300f, wheel.eulerAngles.z, 1);
		p.Do ("click 405 235", "wait 2", "click 405 235", "wait 2");
		Assert.Equal (1, Menu.curSelection);
		Assert.Equal (60f, wheel.eulerAngles.z, 1);
	}

	[Fact]
	public void VolumeTogglesAndTheClicksCarryIt ()
	{
		using var p = new Play ();
		p.Do ("click 130 707", "wait 2.5");
		p.Do ("click 80 580");
		Assert.Equal (0f, control.volume);
		// While muted, the next click sound still plays but carries volume 0. Unmuting plays it at
		// volume 1.
		Assert.Contains ("sound click volume 0 pitch 1.3", p.Do ("click 240 720"));
		Assert.Contains ("sound click volume 1 pitch 1.2", p.Do ("click 80 580"));
		Assert.Equal (1f, control.volume);
	}

	[Fact]
	public void LiteSwatchRecoloursStoresAndSaveStoresThePick ()
	{
		using var p = new Play ();
		var colours = (ChangeColour_Beh)Menu.GetComponent (typeof(ChangeColour_Beh));
		p.Do ("click 130 707", "wait 2.5");
		// The save button carries a grey colour while there is nothing to save. It loses the grey
		// after a change and gets it back once saved.
		Assert.Contains (p.Screen (), l => l.StartsWith ("Button 175 655 130 130 \"\\uF0C7 \" colour 0.5 0.5 0.5"));
		p.Do ("click 235 377", "wait 0.1");
		Assert.Equal (new Color (0, 0.6f, 0), colours.baseMat[0].color);
		// Green 0.6 is stored under baseBlue, the crossed key pairing checked both ways further
		// down.
		Assert.Equal (0.6f, PlayerPrefs.GetFloat ("baseBlue"));
		Assert.Equal (0f, PlayerPrefs.GetFloat ("baseRed"));
		Assert.Contains ("Button 175 655 130 130 \"\\uF0C7 \"", p.Screen ());
		p.Do ("click 240 720", "wait 0.1");
		Assert.Equal (2, PlayerPrefs.GetInt ("lite_colour"));
		Assert.Contains (p.Screen (), l => l.StartsWith ("Button 175 655 130 130 \"\\uF0C7 \" colour 0.5 0.5 0.5"));
		p.Do ("click 95 720", "wait 1.5");
		// Leaving the screen keeps the saved pick in control.baseG.
		Assert.Equal (0.6f, control.baseG);
	}

	[Fact]
	public void FullSlidersRecolourLiveAndSaveStoresThem ()
	{
		using var p = Full ();
		var colours = (ChangeColour_Beh)Menu.GetComponent (typeof(ChangeColour_Beh));
		p.Do ("click 130 707", "wait 2.5", "click 290 370", "wait 0.2");
		Assert.Equal (0.5f, control.baseR);
		Assert.Equal (0.5f, colours.baseMat[1].color.r);
		// Slider moves recolour the materials at once, but the stored baseRed stays 1 until the
		// save.
		Assert.Equal (1f, PlayerPrefs.GetFloat ("baseRed"));
		Assert.Contains ("Button 175 655 130 130 \"\\uF0C7 \"", p.Screen ());
		p.Do ("click 70 470", "click 210 430", "wait 0.2");
		Assert.Equal (0.25f, control.NumbersG);
		Assert.Equal (0.25f, colours.numberMat_d12[0].color.g);
		p.Do ("click 240 720", "wait 0.1");
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("baseRed"));
		Assert.Equal (0.25f, PlayerPrefs.GetFloat ("NumbersBlue"));
		Assert.Contains (p.Screen (), l => l.StartsWith ("Button 175 655 130 130 \"\\uF0C7 \" colour 0.5 0.5 0.5"));
		// This change is left unsaved, and going back restores the stored red of 1 to both the
		// static and the material.
		p.Do ("click 130 370", "wait 0.2");
		Assert.Equal (0f, colours.numberMat_d4[0].color.r);
		p.Do ("click 95 720", "wait 1.5");
		Assert.Equal (1f, control.NumbersR);
		Assert.Equal (1f, colours.numberMat_d4[0].color.r);
	}

	[Fact]
	public void ChangeDiceMatTintsEveryListedMaterial ()
	{
		using var p = new Play ();
		p.Do ("wait 0.1");
		var colours = (ChangeColour_Beh)Menu.GetComponent (typeof(ChangeColour_Beh));
		// Base colour goes to every base material, detail colour to every detail material, and
		// number colour to all nine number material arrays.
		colours.ChangeDiceMat (new Color (0.1f, 0, 0), new Color (0, 0.2f, 0), new Color (0, 0, 0.3f));
		Assert.All (colours.baseMat, m => Assert.Equal (0.1f, m.color.r));
		Assert.All (colours.detailMat, m => Assert.Equal (0.2f, m.color.g));
		var numbers = new[] { colours.numberMat_d4, colours.numberMat_d6, colours.numberMat_d8, colours.numberMat_d10, colours.numberMat_d12, colours.numberMat_d20, colours.numberMat_d6Scat, colours.numberMat_d6Art, colours.numberMat_d100 };
		Assert.All (numbers.SelectMany (a => a), m => Assert.Equal (0.3f, m.color.b));
	}

	[Fact]
	public void ChangeDiceColourSetsEachSlotByIndexAndTheParentsName ()
	{
		using var p = new Play ();
		p.Do ("wait 0.1");
		var colours = (ChangeColour_Beh)Menu.GetComponent (typeof(ChangeColour_Beh));
		// Renaming the object that holds a die makes its parent's name match no die kind. The test
		// then expects the slot named numberMat_d40.
		Menu.diceWheel.transform.GetComponentInChildren (typeof(randomroll)).name = "other";
		colours.GetDice ();
		colours.ChangeDiceColour (1, 1, 1);
		Assert.Equal (6, colours.diceInScene.Length);
		foreach (GameObject mesh in colours.diceInScene) {
			Material[] slots = mesh.renderer.materials;
			Assert.Same (colours.baseMat[1], slots[0]);
			Assert.Same (colours.detailMat[1], slots[1]);
			string kind = mesh.transform.parent.name;
			// The other dice get numberMat_ followed by the parent's name and the index 1.
			Assert.Equal (kind == "other" ? "numberMat_d40" : "numberMat_" + kind + "1", slots[2].name);
		}
	}

	[Fact]
	public void ColourKeysPairGreenWithBlueBothWaysAndLiteChangeLeavesTheStatics ()
	{
		using var p = new Play ();
		p.Do ("wait 0.1");
		var settings = Play.Find<control> ("GameController");
		control.baseG = 0.3f;
		control.baseB = 0.7f;
		// SetValues writes green under baseBlue and blue under baseGreen. GetData reads them back
		// crossed the same way, so the round trip restores 0.3 and 0.7.
		settings.SetValues ();
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("baseBlue"));
		Assert.Equal (0.7f, PlayerPrefs.GetFloat ("baseGreen"));
		control.baseG = control.baseB = 0;
		settings.GetData ();
		Assert.Equal ((0.3f, 0.7f), (control.baseG, control.baseB));
		// LiteChangeColor stores the colour's green and blue under the same crossed keys but
		// leaves control.baseG and baseB as they were.
		settings.LiteChangeColor (new Color (0.1f, 0.2f, 0.3f), Color.white, Color.white);
		Assert.Equal ((0.2f, 0.3f), (PlayerPrefs.GetFloat ("baseBlue"), PlayerPrefs.GetFloat ("baseGreen")));
		Assert.Equal ((0.3f, 0.7f), (control.baseG, control.baseB));
	}

	[Fact]
	public void WheelDiceTurnOneDegreeAboutEachAxisAFrame ()
	{
		using var p = new Play ();
		p.Do ("wait 0.1");
		Transform die = Menu.diceWheel.transform.GetComponentInChildren (typeof(randomroll)).transform;
		Quaternion before = die.localRotation;
		// The 0.03 second wait is expected to cover one frame, so the die turns once by Euler(1,
		// 1, 1) about its own axes.
		p.Do ("wait 0.03");
		Quaternion expected = before * Quaternion.Euler (1, 1, 1);
		Assert.Equal (expected.w, die.localRotation.w, 5);
		Assert.Equal (expected.x, die.localRotation.x, 5);
		Assert.Equal (expected.z, die.localRotation.z, 5);
	}
}
