/*
 * Drives the menus and the profile form with click and type commands and checks the printed
 * screens and the stored preferences. The scene change appears in the output as a "== level N =="
 * line, so the tests assert which level each button opens and which screen follows. Values a run
 * saves stay in this test's own preferences file, so a later Play in the same test sees them.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	/// <summary>
	/// Fills in the first name, last name and age fields and saves, which stores the player for
	/// later runs.
	/// </summary>
	void SaveProfile () {
		Play ("type 1 Ann", "type 2 Lee", "type 3 30", "click Save Profile Details");
	}

	[Fact]
	public void ProfileIsSavedAndFilledInAtTheNextStart () {
		Assert.Contains ("== level 4 ==", Play ("type 1 Ann", "type 2 Lee", "type 3 30", "click Save Profile Details"));
		Assert.Equal ("Ann Lee", PlayerPrefs.GetString ("CurrentPlayerDetails"));
		// A later run shows the saved names already filled in and returns to the main menu.
		string next = Play ("click Main Menu");
		Assert.Contains ("TextField: [Ann]\nLabel: Last Name\nTextField: [Lee]", next);
		Assert.EndsWith ("== level 4 ==\nLabel: Hunting Game\nButton: [Start Game]\nButton: [Profile Settings]\nButton: [Past High Scores]\n", next);
	}

	[Fact]
	public void EmptyFieldShowsItsPlaceholderAndStoresNothing () {
		// With the last name left empty, the field shows its placeholder and saving neither
		// changes level nor writes the key.
		string played = Play ("type 1 Ann", "type 3 30", "click Save Profile Details");
		Assert.Contains ("TextField: [Ann]\nLabel: Last Name\nTextField: [Enter Last Name]\nLabel: Age\nTextField: [30]", played);
		Assert.DoesNotContain ("== level 4 ==", played);
		Assert.False (PlayerPrefs.HasKey ("CurrentPlayerDetails"));
	}

	[Fact]
	public void MainMenuOpensTheLevelAndTheProfile () {
		SaveProfile ();
		Assert.Contains ("== level 0 ==", Play ("click Main Menu", "click Profile Settings"));
		Assert.Contains ("== level 1 ==", Play ("click Main Menu", "click Start Game"));
	}

	[Fact]
	public void GameAndScoresWantAStoredProfile () {
		// Without a stored profile, both buttons stay on the menu and print the warning.
		string played = Play ("click Main Menu", "click Start Game", "click Past High Scores");
		Assert.EndsWith ("== level 4 ==\nLabel: Hunting Game\nButton: [Start Game]\nButton: [Profile Settings]\nButton: [Past High Scores]\nLabel: Please Store your Profile!\n", played);
	}

	[Fact]
	public void PastHighScoresListsThePlayersScoresHighestFirst () {
		SaveProfile ();
		// Scores are kept as a count under "<player> Slots" and each score under "<player> SlotN";
		// stored as 2, 5, 1, they are listed as 5, 2, 1.
		PlayerPrefs.SetInt ("Ann Lee Slots", 3);
		PlayerPrefs.SetInt ("Ann Lee Slot1", 2);
		PlayerPrefs.SetInt ("Ann Lee Slot2", 5);
		PlayerPrefs.SetInt ("Ann Lee Slot3", 1);
		string played = Play ("click Main Menu", "click Past High Scores", "click Main Menu");
		Assert.Contains ("== level 5 ==\nLabel: Past High Scores\nLabel: Score 1                     5\nLabel: Score 2                     2\nLabel: Score 3                     1\nButton: [Main Menu]\n== level 4 ==", played);
	}
}
