/*
 * The roll scene: spawn, throw, results, camera, back and reroll, touch, and the dice pushing each other. Dice are turned by hand where a test needs a given face up.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RollTests
{
	/// <summary>Chooses dice on the menu (one click on a row's plus per die) and rolls them.</summary>
	static Play ToRoll (Play p, params int[] rows)
	{
		p.Do ("click 130 330", "wait 2");
		p.Do (rows.Select (r => $"click 420 {178 + 80 * r}").ToArray ());
		p.Do ("click 385 720", "wait 2");
		return p;
	}

	static GameObject[] Dice => GameObject.FindGameObjectsWithTag ("dice");
	static DiceRoller Roller (GameObject die) => (DiceRoller)die.GetComponent (typeof(DiceRoller));
	static rollerMenu Roll => Play.Find<rollerMenu> ("MainCamera");
	/// <summary>
	/// The face child with the greatest world height is taken as the one facing up, and its name is
	/// the value a resting die should report.
	/// </summary>
	static string Top (GameObject die) => Roller (die).face.OrderBy (f => f.transform.position.y).Last ().name;

	/// <summary>Throws with a click, then holds each die straight with the named face up until all are read.</summary>
	static string[] Throw (Play p, params string[] up)
	{
		p.Do ("click 240 400");
		// The 300-frame cap ends the loop even if some die never reports sleeping.
		for (int f = 0; f < 300 && Dice.Any (d => !Roller (d).sleeping); f++) {
			for (int i = 0; i < up.Length; i++) {
				GameObject die = Dice[i];
				Vector3 d = Roller (die).face.First (g => g.name == up[i]).transform.localPosition;
				// The axis (-z, 0, x) is perpendicular to both the face's local offset and the
				// vertical, and the angle is the angle between them, so a face at local (0, 0, 1)
				// gives 90 degrees about (-1, 0, 0) and a face already on top gives 0.
				die.transform.rotation = Quaternion.AngleAxis ((float)(Math.Acos (d.y / d.magnitude) * 180 / Math.PI), new Vector3 (-d.z, 0, d.x));
				// Horizontal speed and all spin are cleared each frame while vertical speed is
				// kept, so the die still falls and comes to rest with the chosen face kept up.
				die.rigidbody.velocity = new Vector3 (0, die.rigidbody.velocity.y, 0);
				die.rigidbody.angularVelocity = Vector3.zero;
			}
			Engine.Frame ();
		}
		// Half a second more passes after the dice rest before the drawn screen is returned.
		p.Do ("wait 0.5");
		return p.Screen ();
	}

	[Fact]
	public void SpawnPlacesEachStoredDieAtTheDropPointAndWallsAtTheEdges ()
	{
		// Rows 1, 1 and 5 give two d6 and one d20, in that order.
		using var p = ToRoll (new Play (), 1, 1, 5);
		Assert.Equal (new[] { "d6(Clone)", "d6(Clone)", "d20(Clone)" }, Dice.Select (d => d.name));
		Assert.All (Dice, d => Assert.True ((d.transform.position - new Vector3 (0, 3, 0)).magnitude < 0.01f));
		Assert.All (Dice, d => Assert.All (Roller (d).face, f => Assert.Same (d.transform, f.transform.parent)));
		Assert.Equal (20, Roller (Dice[2]).face.Length);
		var walls = GameObject.FindGameObjectsWithTag ("wall").Select (w => w.transform).ToArray ();
		// Two walls sit at x = ±9.35 and two at z = ±15.59, and only the z walls are turned 90
		// degrees about y.
		Assert.Equal (new[] { 9.35f, -9.35f, 0, 0 }, walls.Select (w => (float)Math.Round (w.position.x, 2)));
		Assert.Equal (new[] { 0, 0, 15.59f, -15.59f }, walls.Select (w => (float)Math.Round (w.position.z, 2)));
		Assert.Equal (new[] { 0f, 0, 90, 90 }, walls.Select (w => (float)Math.Round (w.eulerAngles.y)));
		// Only the start of the full-screen white layer is checked, so its alpha may be any value.
		Assert.Contains (p.Screen (), l => l.StartsWith ("DrawTexture 0 0 480 800 whitePix colour 1 1 1 "));
	}

	[Fact]
	public void ThrowCarriesTheDiceSpinningThenTheyHitAWallRestAndReadTheTopFace ()
	{
		using var p = ToRoll (new Play (), 1, 1, 3);
		// Moves of different sizes: the throw is the mean of the last five, times 10, within the jitter.
		Engine.PointerHeld = true;
		foreach (int x in new[] { 240, 250, 270, 300, 340, 390 }) {
			Engine.Pointer = new Vector2 (x, 400);
			Engine.Frame ();
		}
		// Turns a screen x on row 400 into a world point at depth 27, the same plane the held dice
		// follow.
		Vector3 at (int x) => Camera.main.ScreenToWorldPoint (new Vector3 (x, 400, 27));
		// While the pointer is held, each die sits at the pointer's world point plus its own
		// offset, spins, and has gravity off.
		Assert.All (Dice, d => Assert.True ((d.transform.position - at (390) - Roller (d).dieOffset).magnitude < 0.01f));
		Assert.Contains (Dice, d => d.rigidbody.angularVelocity.magnitude > 0);
		Assert.DoesNotContain (Dice, d => d.rigidbody.useGravity);
		Engine.Pointer = new Vector2 (475, 400);
		Engine.Frame ();
		// The last five steps are 250→270→300→340→390→475, and their sum is just at(475) -
		// at(250), so their mean is a fifth of that, and ten times it is the expected throw.
		Vector3 thrown = (at (475) - at (250)) / 5 * 10;
		foreach (GameObject d in Dice) {
			Vector3 v = d.rigidbody.velocity;
			// The dice are already thrown after the frame at x 475, before the pointer is
			// released.
			Assert.True (d.rigidbody.useGravity);
			Assert.InRange (v.x, thrown.x - 1, thrown.x + 1);
			Assert.InRange (v.z, thrown.z - 1, thrown.z + 1);
			// The throw itself adds no upward speed, so only a small downward value is allowed.
			Assert.InRange (v.y, -1, 0);
		}
		Engine.PointerHeld = false;
		string log = p.Do ("wait 8");
		Assert.Contains ("sound sound", log);
		foreach (GameObject d in Dice) {
			Assert.Equal ((0f, 0f, 0f), (d.rigidbody.velocity.x, d.rigidbody.velocity.y, d.rigidbody.velocity.z));
			Assert.Equal (Vector3.zero.sqrMagnitude, d.rigidbody.angularVelocity.sqrMagnitude);
			// The value the die reads at rest has to match the name of its highest face.
			Assert.Equal (int.Parse (Top (d)), Roller (d).facevalue);
		}
		// The escaped \n and the closing quote are written out as they appear in a drawn screen
		// line, and the values are listed from high to low.
		string results = "Results:\\n" + string.Join (", ", Dice.Select (d => Roller (d).facevalue).OrderDescending ()) + "\\n\\n\\nTotal: " + Dice.Sum (d => Roller (d).facevalue) + "\"";
		Assert.Contains (p.Screen (), l => l.EndsWith (results));
	}

	[Fact]
	public void ResultsSortHighToLowAndTheToggleSlidesThePanel ()
	{
		using var p = ToRoll (new Play (), 1, 1, 1);
		// Faces 3, 6 and 3 give the list 6, 3, 3 and a total of 12.
		string[] screen = Throw (p, "3", "6", "3");
		Assert.Contains ("Box 40 5 400 180 \"Results:\\n6, 3, 3\\n\\n\\nTotal: 12\"", screen);
		Assert.Contains ("Box 390 135 50 50 \"\\uF106 \"", screen);
		// The click lands inside the toggle box at 390 135; afterwards the panel and toggle have
		// both moved up by 144 and the arrow icon has changed.
		p.Do ("click 415 160", "wait 2");
		// The black layer behind the results has darkened the scene to about half.
		Assert.InRange (Roll.overFade, 0.5f, 0.52f);
		Assert.Contains ("DrawTexture 0 0 480 800 BlackPixel colour 0 0 0 0.5", p.Screen ()[0]);
		Assert.Contains ("Box 40 -139 400 180 \"Results:\\n6, 3, 3\\n\\n\\nTotal: 12\"", screen = p.Screen ());
		Assert.Contains ("Box 390 -9 50 50 \"\\uF107 \"", screen);
	}

	[Fact]
	public void PercentAddsTheHundredAndTheTenWithTenAsZeroAndZeroAsAHundred ()
	{
		using var p = new Play ();
		p.Do ("click 130 545", "wait 2");
		// The ten-sided die comes first among the dice, so "10" reads as 0 and the hundred die's
		// "0" as 0, giving 100%.
		Assert.Contains (Throw (p, "10", "0"), l => l.Contains ("\"Results:\\n0, 0\\n\\n\\nTotal: 100%\""));
		// The click at 240 620 rerolls; the new throw is 30 plus 7, giving 37%.
		p.Do ("click 240 620", "wait 2");
		Assert.Contains (Throw (p, "7", "30"), l => l.Contains ("\"Results:\\n30, 7\\n\\n\\nTotal: 37%\""));
	}

	[Fact]
	public void ScatterLeavesOutTheScatterDieShowsAMisfireAndStartsOnTheLastDie ()
	{
		using var p = new Play ();
		// The button at 350 550 starts another mode, and the plus clicks on rows 1 and 2 add the
		// artillery and scatter dice after a d6.
		p.Do ("click 350 550", "wait 2", "click 420 258", "click 420 338", "click 385 720", "wait 2");
		Assert.Equal (new[] { "d6(Clone)", "d6_artilary(Clone)", "d6_scatter(Clone)" }, Dice.Select (d => d.name));
		// The artillery face named 101 shows as "  !  " and adds nothing, and the scatter die's 6
		// is neither listed nor counted, so the total is just the d6's 5.
		Assert.Contains (Throw (p, "5", "101", "6"), l => l.Contains ("\"Results:\\n  !  , 5\\n\\n\\nTotal: 5\""));
		Assert.Equal (2, Roll.diceIndex);
		p.Do ("wait 3");
		// Three seconds later the camera has moved to 3 units above the last die.
		Assert.True ((Roll.transform.position - Dice[2].transform.position - new Vector3 (0, 3, 0)).magnitude < 0.1f);
	}

	[Fact]
	public void NextAndPrevVisitEachDieAndTheOverviewWrappingBothWays ()
	{
		using var p = ToRoll (new Play (), 1, 1);
		Throw (p, "1", "2");
		// The click at 410 360 is next and the one at 70 360 is previous, and each is followed by
		// a short wait before diceIndex is read.
		int[] seen = new[] { "click 410 360", "click 410 360", "click 410 360", "click 410 360", "click 70 360", "click 70 360", "click 70 360" }
			.Select (c => { p.Do (c, "wait 0.1"); return Roll.diceIndex; }).ToArray ();
		// With two dice, forward runs 0, 1, 2 and wraps to 0, while backward from 0 gives -1 and
		// then 1, 0.
		Assert.Equal (new[] { 0, 1, 2, 0, -1, 1, 0 }, seen);
		p.Do ("wait 3");
		Assert.True ((Roll.transform.position - Dice[0].transform.position - new Vector3 (0, 3, 0)).magnitude < 0.1f);
		p.Do ("click 410 360", "click 410 360", "wait 3");
		// Index 2 sends the camera to the high point (0, 30, 0) that shows all the dice.
		Assert.True ((Roll.transform.position - new Vector3 (0, 30, 0)).magnitude < 0.1f);
	}

	[Fact]
	public void BackReturnsToTheMenuAndRerollRollsTheSameDiceInTheSameMode ()
	{
		using var p = new Play ();
		p.Do ("click 130 545", "wait 2");
		Throw (p, "1", "10");
		// Reroll reloads level 1 but keeps the same two dice and the percent mode.
		Assert.Contains ("level 1", p.Do ("click 240 620", "wait 1.5"));
		Assert.Equal (new[] { "d10(Clone)", "d100(Clone)" }, Dice.Select (d => d.name));
		Assert.Equal (diceRollTypes.percent, control.roleType);
		Throw (p, "1", "10");
		// Back loads level 0, and the main menu's dice button is drawn again.
		Assert.Contains ("level 0", p.Do ("click 95 620", "wait 2"));
		Assert.Contains ("Button 30 230 200 200 \"a\"", p.Screen ());
	}

	[Fact]
	public void TouchesPressThrowAndShowResults ()
	{
		using var p = ToRoll (new Play (touch: true), 1);
		// Play built with touch: true makes control.isPC false, so the throw below is a drag
		// rather than a held click.
		Assert.False (control.isPC);
		p.Do ("drag 240 400 300 300", "wait 8");
		Assert.True (Roller (Dice[0]).sleeping);
		Assert.Contains ($"Box 40 5 400 180 \"Results:\\n{Roller (Dice[0]).facevalue}\\n\\n\\nTotal: {Roller (Dice[0]).facevalue}\"", p.Screen ());
	}

	[Fact]
	public void TouchEndingEndsThePresetBarDrag ()
	{
		// Eight stored presets, p0 to p7, fill the list so that the bar has room to slide.
		using var p = MenuTests.Full (true, Enumerable.Range (0, 8).Select (i => "p" + i + ",1,0,0,0,0,0").ToArray ());
		p.Do ("click 350 330", "wait 2", "drag 430 200 430 790", "wait 0.1");
		// Dragging from y 200 down to 790 leaves the slider at -270, and the drag state is cleared
		// once the touch ends.
		Assert.Equal (-270f, Play.Find<menu> ("GameController").slider);
		Assert.False (Play.Field<bool> (Play.Find<menu> ("GameController"), "isSliding"));
	}

	[Fact]
	public void PushesMoveOtherDiceSidewaysAndNeverAWall ()
	{
		using var p = ToRoll (new Play (), 1, 1);
		GameObject a = Dice[0], b = Dice[1];
		var wall = GameObject.FindGameObjectsWithTag ("wall")[0].transform;
		// Die a is set 0.3 below the wall's x, and b 0.2 below a and 0.1 higher.
		a.transform.position = wall.position - new Vector3 (0.3f, 0, 0);
		b.transform.position = a.transform.position + new Vector3 (-0.2f, 0.1f, 0);
		Vector3 wallAt = wall.position, aAt = a.transform.position, bAt = b.transform.position;
		Roller (a).PushDieAway ();
		// While pushing, b is driven away from a along -x with no vertical speed, and the wall
		// stays where it was.
		Assert.True (b.rigidbody.velocity.x < 0);
		Assert.Equal (0f, b.rigidbody.velocity.y);
		Assert.Equal (wallAt, wall.position);
		Roller (a).PushDieAwayStop ();
		// After the stop, the two dice have moved apart, b's height is unchanged and the wall has
		// still not moved.
		Assert.True (b.transform.position.x < bAt.x && a.transform.position.x > aAt.x);
		Assert.Equal (bAt.y, b.transform.position.y);
		Assert.Equal (wallAt, wall.position);
	}
}
