/*
 * Drives LavelController the way the example host does: Program.LoadScene lays out the scene,
 * Program.Frame sets one frame's input, and each Update acts on it. The tests then read what it
 * left behind: card colours and positions, the Sound icon's texture, the scene Application was
 * asked to load, the quit flag, and the saved prefs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test lays out a fresh scene with the example's own layout and keeps its prefs in an empty file of its own.
public class LavelControllerTests : IDisposable
{
	readonly LavelController menu = Program.LoadScene();
	/// <summary>
	/// GetTempFileName creates the file empty, so every prefs key reads as "" until a test writes
	/// one.
	/// </summary>
	readonly string prefsFile = Path.GetTempFileName();

	public LavelControllerTests()
	{
		// PlayerPrefs reads this variable on every call, so all later prefs reads and writes in
		// the test use this file.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
	}

	public void Dispose()
	{
		File.Delete(prefsFile);
	}

	void Tap(string line)
	{
		Program.Frame(line);
		menu.Update();
	}

	static Color[] CardColours()
	{
		return Array.ConvertAll(new[] { 1, 2, 3, 4, 5 }, n => GameObject.Find("Lavel-" + n).renderer.material.color);
	}

	static void AssertCardsMovedBy(int steps)
	{
		for (int n = 1; n <= 5; n++) {
			// Card n starts at (n - 1) * 5.5 and shifts left one card width per step; with steps
			// 2, Lavel-3 sits at x 0.
			Assert.Equal(new Vector3((n - 1 - steps) * 5.5f, 0, 0), GameObject.Find("Lavel-" + n).transform.position);
		}
	}

	static string SoundIcon()
	{
		return GameObject.Find("Sound").renderer.material.GetTexture("_MainTex").name;
	}

	[Fact]
	public void FirstStartUnlocksLevelOneAndTurnsSoundOn()
	{
		menu.Start();
		Assert.Equal("1,0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("game_level_star"));
		Assert.Equal(new[] { Color.magenta, Color.gray, Color.gray, Color.gray, Color.gray }, CardColours());
		Assert.Equal("sound_on", SoundIcon());
	}

	[Fact]
	public void SavedProgressColoursExactlyTheUnlockedCards()
	{
		PlayerPrefs.SetString("game_level_star", "0,1,1,1,1,0,0,0,0,0");
		PlayerPrefs.SetInt("music", 1);
		menu.Start();
		Assert.Equal(new[] { Color.gray, Color.green, Color.blue, Color.cyan, Color.red }, CardColours());
		Assert.Equal("sound_off", SoundIcon());
	}

	[Theory]
	[InlineData("click 16.5 0")]
	[InlineData("touch 16.5 -3")]
	public void AnUnlockedCardOrItsLabelLoadsItsLevel(string tap)
	{
		PlayerPrefs.SetString("game_level_star", "1,0,0,1,0,0,0,0,0,0");
		menu.Start();
		// Point (5.5, 0) hits Lavel-2, which this save leaves locked, so nothing loads and
		// level_no stays unset.
		Tap("click 5.5 0");
		Assert.Null(Application.loadedLevelName);
		Assert.Equal("", PlayerPrefs.GetString("level_no"));
		Tap(tap);
		// x 16.5 is 3 * 5.5, the fourth card or its label Lavel-44 at y -3; the saved level_no is
		// one less than the card number.
		Assert.Equal("Lavel-4", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("level_no"));
	}

	[Fact]
	public void RightScrollsTheCardsAtMostTwiceAndLeftBackToTheStart()
	{
		menu.Start();
		Tap("click 22 -6");
		Tap("click 22 -6");
		Tap("click 22 -6");
		AssertCardsMovedBy(2);
		Tap("click 0 -6");
		Tap("click 0 -6");
		Tap("click 0 -6");
		AssertCardsMovedBy(0);
	}

	[Fact]
	public void HelpLoadsItsSceneAndExitQuits()
	{
		menu.Start();
		Tap("click 5.5 3");
		Assert.Equal("Help", Application.loadedLevelName);
		Assert.False(Application.quitCalled);
		Tap("click 11 3");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void SoundFlipsTheMusicAndTheNextStartShowsIt()
	{
		menu.Start();
		Tap("click 0 3");
		Assert.Equal((1, "sound_off"), (PlayerPrefs.GetInt("music"), SoundIcon()));
		Tap("click 0 3");
		Assert.Equal((0, "sound_on"), (PlayerPrefs.GetInt("music"), SoundIcon()));
		Tap("click 0 3");
		// The third click sets music back to 1; a fresh scene's Start reads it from the file.
		Program.LoadScene().Start();
		Assert.Equal("sound_off", SoundIcon());
	}

	[Fact]
	public void OnlyAFinishedTapOnAnObjectCountsAndATouchWinsOverTheMouse()
	{
		menu.Start();
		Program.Frame("");
		Input.mousePosition = new Vector3(5.5f, 3, 0);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector3(5.5f, 3, 0) } };
		menu.Update();
		// Nothing has its box around (100, 100), so this click hits nothing.
		Tap("click 100 100");
		Assert.Null(Application.loadedLevelName);
		Program.Frame("touch 5.5 3");
		// A touch on Help and a click on Exit arrive in the same frame; Help loads and quit stays
		// false.
		Input.mouseButtonUp = 0;
		Input.mousePosition = new Vector3(11, 3, 0);
		menu.Update();
		Assert.Equal("Help", Application.loadedLevelName);
		Assert.False(Application.quitCalled);
	}
}
