/*
 * Drives the game from the menu through its settings and the garage into the summer race, then
 * checks that a sound or language choice made in the menu still holds after pausing. Each test
 * sets the system culture, passes its settings clicks to MenuToRace, and asserts on volume, time
 * scale, level or drawn controls.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	// From the menu, with a change made in its settings, through the garage into the summer race.
	static void MenuToRace(Action settings)
	{
		Play.Load(0);
		Play.Run("frames 155");
		// Either of two settings controls may be drawn, so whichever exists is clicked.
		Play.Click(Play.Drawn("Setting1") != null ? "Setting1" : "Setting2");
		settings();
		Play.Click(Play.Drawn("Play1") != null ? "Play1" : "Play2");
		Play.Run("frames 2");
		Play.Click("next");
		Play.Click("Summer");
		Play.Run("frames 205");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void SoundTurnedOffInTheMenuStaysOffInTheRace()
	{
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		// Clicking at three quarters of the toggle's width hits its right half.
		MenuToRace(() => { Play.Click(">"); Play.Click("on|off", 0.75f); });
		Play.Run("frames 1");
		Assert.Equal(0, AudioListener.volume);
		Play.Run("key Escape", "frames 2");
		Play.Click("continue");
		Play.Run("frames 2");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void EnglishChosenOnARussianSystemOutlastsThePauseSettings()
	{
		CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
		MenuToRace(() => Play.Click("<"));
		Play.Run("key Escape", "frames 2");
		Play.Click("setting");
		Play.Click("ок");
		Play.Run("frames 1");
		Play.Click("menu");
		Assert.Equal(0, Application.loadedLevel);
		Play.Run("frames 2");
		Assert.NotNull(Play.Drawn("Play2"));
	}
}
