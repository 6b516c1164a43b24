/*
 * Plays the hunting game's levels through scripted command lists and checks the timer, scoring,
 * level flow, movement, aiming, shooting, birds, boat, sea, helicopter bombs and saved scores.
 * Each test builds its commands with To, which saves a profile, starts the game and replays
 * winning hits for the earlier levels. Actions placed among the commands run between two of them,
 * so a test can move an object or record a value at that moment. Asserts then read the printed
 * output, the values kept in notes, or the scene as the run left it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

	// Fires, and puts a live bird where the bullet is.
	static readonly object[] hit = { "fire", "wait 0.6", OnTheBullet ("TargetBirds"), "wait 0.2" };

	/// <summary>
	/// Moves one object with the tag onto the newest bullet, so the next frames register a hit.
	/// </summary>
	static Action OnTheBullet (string tag) {
		return () => GameObject.FindWithTag (tag).transform.position = GameObject.FindGameObjectsWithTag ("Bullet").Last ().transform.position;
	}

	/// <summary>
	/// Places one object with the tag at (x, y) at depth 5.
	/// </summary>
	static Action Put (string tag, float x, float y) {
		return () => GameObject.FindWithTag (tag).transform.position = new Vector3 (x, y, 5);
	}

	// What the scene holds between two commands, kept for the asserts.
	List<object> notes = new List<object> ();

	/// <summary>
	/// Instance method because it writes to this test's notes; values are added in the order the
	/// Actions appear among the commands, so notes[0] is the first Note.
	/// </summary>
	Action Note (Func<object> value) {
		return () => notes.Add (value ());
	}

	static Transform Of (string tag) {
		return GameObject.FindWithTag (tag).transform;
	}

	/// <summary>
	/// Looks an object up by name rather than by tag.
	/// </summary>
	static GameObject Find (string name) {
		return GameObject.scene.Find (go => go.name == name);
	}

	// A new player starts the game and plays on, aiming up to the right, hitting every bird of the levels before the one given.
	static object[] To (int level, params object[] then) {
		// Typing the three fields, saving, starting, waiting 1 s and setting the pointer is the
		// common opening of every run.
		List<object> commands = new List<object> { "type 1 Ann", "type 2 Lee", "type 3 30", "click Save Profile Details", "click Start Game", "wait 1", "mouse 640 420" };
		for (int done = 1; done < level; done++) {
			// Three hits clear a level, as HittingEveryBirdCompletesEachLevel checks.
			for (int bird = 0; bird < 3; bird++)
				commands.AddRange (hit);
			commands.Add ("click Start Level " + (done + 1));
			commands.Add ("wait 1");
		}
		// Flattens one level of nesting, so a command list such as hit spreads into single
		// commands while strings and Actions pass through; for example, To(1, hit, "wait 1")
		// yields the opening, then four hit commands, then "wait 1".
		return commands.Concat (then.SelectMany (command => command as object[] ?? new[] { command })).ToArray ();
	}

	[Fact]
	public void TimerCountsDownAndTimeOutEndsTheGame () {
		// After 1 s the timer reads 8 s; after 9 s it reads 0 s and the Game Over box follows.
		Assert.Contains ("Label: Time Left: 8s\nLabel: Birds Hitted: 0 birds.\nLabel: Player: Ann Lee\nLabel: LEVEL 1\n", Play (To (1, "wait 1")));
		Assert.EndsWith ("Label: Time Left: 0s\nLabel: Birds Hitted: 0 birds.\nLabel: Player: Ann Lee\nLabel: LEVEL 1\nBox: Game Over\nLabel: You've targeted 0 birds.\nButton: [Start Level 1]\nButton: [Main Menu]\n", Play (To (1, "wait 9")));
	}

	[Fact]
	public void HittingEveryBirdCompletesEachLevel () {
		// Levels 1 and 2 are cleared inside To, and the three extra hits clear level 3.
		string played = Play (To (3, hit, hit, hit));
		Assert.Contains ("Box: Level 1 Completed\nLabel: Congratulations! You've targeted all birds in Level 1\nButton: [Start Level 2]\nButton: [Main Menu]", played);
		Assert.Contains ("Box: Level 2 Completed", played);
		Assert.EndsWith ("Label: LEVEL 3\nBox: Level 3 Completed\nLabel: Congratulations! You've targeted all birds in all Levels.\nLabel: You win the Game!!\nButton: [Main Menu]\n", played);
	}

	[Fact]
	public void RetryTakesTheLevelsBirdsOffTheTotal () {
		// Level 1 gives 3 birds and one hit in level 2 gives 4, shown at the first timeout;
		// retrying level 2 without hits shows 3, so the retry removes that level's bird.
		string played = Play (To (2, hit, "wait 10", "click Start Level 2", "wait 11"));
		Assert.Contains ("You've targeted 4 birds.", played);
		Assert.EndsWith ("Label: You've targeted 3 birds.\nButton: [Start Level 2]\nButton: [Main Menu]\n", played);
	}

	[Fact]
	public void PlayerMovesInsideTheScreenAndJumpsOnceUntilItLands () {
		Func<object> rise = () => Of ("Player").rigidbody.velocity.y;
		// The second space press, made in the air, leaves the upward speed in the same range as
		// the first; after 2 s the player has landed and can jump again. Moving right for 1.2 s
		// stops 1.3 units short of the screen's right edge.
		Play (To (1, "key space", "key space", Note (rise), "wait 2", "key space", Note (rise), "axis Horizontal 1", "wait 1.2"));
		Assert.InRange ((float)notes[0], 6, 8);
		Assert.InRange ((float)notes[1], 6, 8);
		Assert.Equal (Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - 1.3f, Of ("Player").position.x, 3);
	}

	[Fact]
	public void GunTurnsTowardThePointerWithinItsLimits () {
		Play (To (1, Note (() => Of ("MousePointer").position.ToString ()), Note (() => Find ("Gun").transform.rotation.eulerAngles.z), "mouse 0 300"));
		Assert.Equal ("(8.0, 4.0, 5.0)", notes[0]);
		// The expected angle is 180 plus atan2(9, 16) in degrees, about 209.4.
		Assert.Equal (180 + Math.Atan2 (4 - -5, 8 - -8) * 180 / Math.PI, (float)notes[1], 1);
		// With the pointer at screen (0, 300) the angle stops at the 150 degree limit.
		Assert.Equal (150, Find ("Gun").transform.rotation.eulerAngles.z, 1);
	}

	[Fact]
	public void FireShootsAlongTheGunUntilTheLevelStops () {
		Func<object> at = () => Of ("Bullet").position;
		string played = Play (To (1, "fire", Note (at), "wait 0.1", Note (at), "wait 9", "fire"));
		Vector3 from = (Vector3)notes[0], to = (Vector3)notes[1];
		// The bullet's path over 0.1 s has the same 9 to 16 slope as the aim.
		Assert.Equal (Math.Atan2 (9, 16), Math.Atan2 (to.y - from.y, to.x - from.x), 2);
		// Only one gunshot sounds, because the second fire comes after the 9 s timer has ended the
		// level.
		Assert.Single (played.Split ("Sound: gunshot").Skip (1));
	}

	[Fact]
	public void BirdsTurnAtTheEdgesOfTheScreenAndAtOne () {
		Func<object> bird = () => Of ("TargetBirds").position + " " + Of ("TargetBirds").renderer.material.name;
		Play (To (1, Put ("TargetBirds", 0, 0), "wait 0.02", Note (bird), Put ("TargetBirds", 20, 12), "wait 0.02", Note (bird)));
		// A bird put at (0, 0) is found at (3.7, 1.0) facing right, and one put at (20, 12) at
		// (13.3, 10.0) facing left.
		Assert.Equal (new object[] { "(3.7, 1.0, 5.0) bird right", "(13.3, 10.0, 5.0) bird left" }, notes);
	}

	[Fact]
	public void BulletKillsABirdOnlyOnce () {
		// The second bullet is moved onto the dead bird, which must not count again.
		string played = Play (To (1, hit, Note (() => Of ("DeadBird").position.z + " " + Of ("DeadBird").localScale + " " + Of ("DeadBird").renderer.material.name), "fire", "wait 0.6", OnTheBullet ("DeadBird"), "wait 0.2"));
		Assert.Equal ("4 (0.6, 1.0, 0.2) dead bird", notes[0]);
		Assert.True (Of ("DeadBird").rigidbody.velocity.y < 0);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Bullet"));
		Assert.EndsWith ("Label: Birds Hitted: 1 birds.\nLabel: Player: Ann Lee\nLabel: LEVEL 1\n", played);
	}

	[Fact]
	public void BoatCarriesThePlayerBetweenTheRockBorderAndTheEdge () {
		Func<object> boat = () => Find ("Boat").transform.position.x - Of ("Player").position.x;
		Play (To (1, "axis Horizontal -1", "wait 1", Note (() => Find ("Boat").transform.position.x), Note (boat), "axis Horizontal 1", "wait 2", Note (boat)));
		// Moving left for 1 s leaves the boat at -9.6, and the player stays within one unit of it.
		Assert.Equal (-12 + 2.4f, (float)notes[0], 3);
		Assert.InRange ((float)notes[1], -1, 1);
		Assert.Equal (Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - 2, Find ("Boat").transform.position.x, 3);
		Assert.InRange ((float)notes[2], -1, 1);
		Assert.Equal (-5.5f, Of ("Player").position.y, 3);
	}

	[Fact]
	public void FallingIntoTheSeaEndsLevelOneButNotLevelTwo () {
		Assert.EndsWith ("Box: Game Over\nLabel: You've targeted 0 birds.\nButton: [Start Level 1]\nButton: [Main Menu]\n", Play (To (1, "axis Horizontal 1", "key space", "wait 2")));
		// Falling off in level 2 does not end it; the player rests at y -7.
		Assert.DoesNotContain ("Game Over", Play (To (2, "wait 2")));
		Assert.Equal (-7, Of ("Player").position.y, 3);
	}

	[Fact]
	public void SeaBouncesDeadBirdsAndLaterClearsThemAndBombs () {
		// In level 1 a dead bird dropped into the sea bounces up faster than 10; in level 3 dead
		// birds and bombs there are removed.
		Play (To (1, hit, Put ("DeadBird", 6, -8), "wait 0.1"));
		Assert.True (Of ("DeadBird").rigidbody.velocity.y > 10);
		Play (To (3, hit, Put ("DeadBird", 6, -8), Put ("Bomb", -6, -8), "wait 0.1"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("DeadBird"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Bomb"));
	}

	[Fact]
	public void HelicopterCrossesAndTurnsDropsBombsAndABombEndsTheLevel () {
		Func<object> bombs = () => GameObject.FindGameObjectsWithTag ("Bomb").Length;
		// Two bombs exist after 2.5 s and one a second later; the helicopter put at x 25 is at
		// 19.333334 facing left after 0.02 s and keeps moving left; a bomb put at (-8, -4) ends
		// level 2.
		string played = Play (To (2, "wait 2.5", Note (bombs), "wait 1", Note (bombs), Put ("Helicopter", 25, 8.5f), "wait 0.02", Note (() => Of ("Helicopter").position.x + " " + Of ("Helicopter").renderer.material.name), "wait 0.5", Note (() => Of ("Helicopter").position.x), Put ("Bomb", -8, -4), "wait 1"));
		Assert.Equal (new object[] { 2, 1, "19.333334 helicopter left" }, notes.Take (3));
		Assert.True ((float)notes[3] < 19);
		Assert.EndsWith ("Label: LEVEL 2\nBox: Game Over\nLabel: You've targeted 3 birds.\nButton: [Start Level 2]\nButton: [Main Menu]\n", played);
	}

	[Fact]
	public void DeadBirdStaysOnTheRocks () {
		// A dead bird put at (6, -4) rests at y -5.5 and is still there a second later.
		Play (To (3, hit, Put ("DeadBird", 6, -4), "wait 1", Note (() => Of ("DeadBird").position.ToString ()), "wait 1"));
		Assert.Equal ("(6.0, -5.5, 5.0)", notes[0]);
		Assert.Equal ("(6.0, -5.5, 5.0)", Of ("DeadBird").position.ToString ());
	}

	[Fact]
	public void GameScoreIsSavedAndANewGameCountsFromNought () {
		// The first game scores 2; the second, started from the menu, shows 1 rather than 3, and
		// the score list keeps both, highest first.
		string played = Play (To (1, hit, hit, "wait 10", "click Main Menu", "click Past High Scores", "click Main Menu", "click Start Game", hit, "wait 10", "click Main Menu", "click Past High Scores"));
		Assert.Contains ("Label: Past High Scores\nLabel: Score 1                     2\nButton: [Main Menu]", played);
		Assert.Contains ("Label: You've targeted 1 birds.", played);
		Assert.EndsWith ("Label: Past High Scores\nLabel: Score 1                     2\nLabel: Score 2                     1\nButton: [Main Menu]\n", played);
	}
}
