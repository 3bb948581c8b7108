/*
 * Plays the menu, garage, race and bonus scenes frame by frame through Play and the Host loop,
 * then checks what they draw, what they save in PlayerPrefs and which level they load. Every frame
 * lasts 0.02 s, so 50 frames make a second of game time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void MenuShowsTheSplashThenTheSystemsLanguageAndPlaySavesTheSettings()
	{
		// Application.systemLanguage reads this culture, so the menu picks Russian. The culture
		// stays set on the thread after the test.
		CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
		Play.Load(0);
		Play.Run("frames 1");
		Assert.NotNull(Play.Drawn("speedAvto"));
		Assert.Null(Play.Drawn("Play1"));
		// 155 more frames, 3.1 s, take the menu past the splash to its buttons.
		Play.Run("frames 155");
		Assert.NotNull(Play.Drawn("Play1"));
		Play.Click("Setting1");
		Play.Click("<");
		Play.Click(">");
		Play.Click("on|off", 0.75f);
		Play.Click("Setting2");
		Play.Click("Play2");
		Assert.Equal(1, Application.loadedLevel);
		// The stub's GetInt returns 0 for a key stored as a float, so these values must have been
		// saved as ints.
		Assert.Equal(new[] { 2, 1, 1 }, new[] { "language", "YazikZadan", "sound" }.Select(k => PlayerPrefs.GetInt(k)));
		Play.Load(0);
		Play.Run("frames 155");
		Play.Click("Exit1");
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void GarageBrowsesSelectsAndPaysForCars()
	{
		Play.Load(1, ("language", 2), ("money", 250));
		Play.Run("frames 2");
		Assert.NotNull(Play.Drawn("31029  "));
		Play.Click("RightCar");
		Assert.NotNull(Play.Drawn("Patriot"));
		Assert.NotNull(Play.Drawn("Mass: 2125 kg"));
		Play.Click("select");
		Assert.NotNull(Play.Drawn("selected"));
		Play.Click("RightCar");
		Play.Click("RightCar");
		Play.Click("pay");
		// Starting from 250, the purchase leaves 50 drawn as the balance, and the next car costs
		// more than that.
		Assert.NotNull(Play.Drawn("     50"));
		Play.Click("RightCar");
		Play.Click("pay");
		Assert.NotNull(Play.Drawn("not enough money"));
		Play.Run("frames 101");
		Assert.Null(Play.Drawn("not enough money"));
		Play.Click("menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(new[] { 50, 5, 1 }, new[] { "money", "select", "kupit2" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void GarageNextOffersSummerOrWinterAndTheBonusLevel()
	{
		Play.Load(1, ("language", 2));
		Play.Run("frames 2");
		Play.Click("next");
		Play.Click("Winter");
		Assert.NotNull(Play.Drawn("BackgroundLoad2Eng"));
		// The loading screen hands over from level 1 to level 4 between frames 195 and 205, that
		// is, after 3.9 s and by 4.1 s.
		Play.Run("frames 195");
		Assert.Equal(1, Application.loadedLevel);
		Play.Run("frames 10");
		Assert.Equal(4, Application.loadedLevel);
		Play.Load(1, ("language", 2));
		Play.Run("frames 2");
		Play.Click("bonus2");
		Play.Run("frames 205");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void RaceStartSpawnsTheSelectedCarAndTheBonusLevelItsOwn()
	{
		Play.Load(2, ("select", 33));
		Play.Run("frames 1");
		Assert.Equal(1, GameObject.FindWithTag("Player").GetComponent<PauseAndStolknovenie>().Level);
		Play.Load(3);
		Play.Run("frames 1");
		Assert.True(GameObject.FindWithTag("Player").GetComponent<Generic>().BONUS);
		Assert.Equal(2, GameObject.FindWithTag("Player").GetComponent<PauseAndStolknovenie>().Level);
	}

	[Fact]
	public void TouchButtonsAndTiltSteerTheCar()
	{
		Play.Race();
		// At a standstill the wheel eases to full lock (90 degrees) in 1.2 s, once a frame: 15 degrees in 0.2 s.
		Play.Run("touch 140 100", "frames 10", "untouch");
		Assert.InRange(Play.Find<CarController>().rule.localRotation.eulerAngles.z, 12, 17);
		// A held touch at the right of the 1280-wide screen drives forward, and 100 frames are 2 s
		// of it.
		Play.Run("touch 1158.9 100", "frames 100");
		Assert.True(Play.Speed > 5);
		Play.Run("untouch", "touch 140 100", "frames 20");
		Transform rule = Play.Find<CarController>().rule;
		Assert.InRange(rule.localRotation.eulerAngles.z, 10, 90);
		Play.Race(("acc", 1));
		Play.Run("tilt 0.5", "frames 20");
		// With acc 1, a tilt of +0.5 turns the wheel the other way: 270 to 350 degrees is -90 to
		// -10, where the left touch gave positive angles.
		Assert.InRange(Play.Find<CarController>().rule.localRotation.eulerAngles.z, 270, 350);
	}

	[Fact]
	public void TheManualLeverShiftsWithZAndX()
	{
		Play.Race(("kpp", 1));
		Play.Run("frames 2");
		Drivetrain drivetrain = Play.Find<Drivetrain>();
		// With kpp 1 the lever starts at gear 1, drawn as N, so each gear index is one above the
		// gear number drawn.
		Assert.Equal(1, drivetrain.gear);
		Assert.NotNull(Play.Drawn(" N"));
		Play.Run("key Z", "frames 10", "unkey Z", "frames 20");
		Assert.Equal(2, drivetrain.gear);
		Assert.NotNull(Play.Drawn(" 1"));
		Play.Run("key X", "frames 10");
		Assert.Equal(1, drivetrain.gear);
	}

	[Fact]
	public void TheRoadIsMadeAheadDroppedBehindAndTheWorldMovedBack()
	{
		Play.Race();
		Play.Run("key UpArrow", "frames 500");
		Generic road = Play.Find<Generic>();
		Assert.True(road.FwdGens.All(g => g.Instantiated.tag == "Road0"));
		Assert.InRange(road.BackGens.Count, 1, 2);
		// The world is moved back as the car goes, so the road object stays within 250 of the
		// origin even though Km passes 2.5.
		Assert.InRange(road.transform.position.z, -250, 250);
		Assert.True(road.Km > 2.5f, "Km " + road.Km);
		Assert.NotEmpty(road.insT);
		Assert.NotEmpty(road.insTT);
		GameObject fallen = road.insT[0].Instantiated;
		// Dropped 5 below the origin, the traffic car must leave insT within 2 frames.
		fallen.transform.position = new Vector3(0, -5, 0);
		Play.Run("frames 2");
		Assert.DoesNotContain(road.insT, t => t.Instantiated == fallen);
		Play.Load(2, ("select", 2));
		Play.Run("frames 30");
		Assert.Contains(Play.Find<Generic>().FwdGens, g => g.Instantiated.tag != "Road0");
	}

	[Fact]
	public void RaceScreenEarnsPausesSwitchesCamerasAndEndsOnHittingTraffic()
	{
		StringWriter ads = new StringWriter();
		TextWriter console = Console.Out;
		// Ad calls write to the console, so it is captured to find "shown" at the pause and
		// "interstitial" at the exit, and it is put back in finally.
		Console.SetOut(ads);
		try
		{
			Play.Race(("language", 2), ("money", 100));
			Play.Run("key UpArrow", "frames 600", "key C", "frames 1");
			Assert.StartsWith("km/h: ", Play.Drawn("Speedometr").text);
			Assert.True(Play.Find<PauseAndStolknovenie>().cam1.enabled);
			Play.Run("key Escape", "frames 2");
			Assert.Equal(0, Time.timeScale);
			Assert.NotNull(Play.Drawn("PAUSE"));
			Assert.EndsWith("shown", ads.ToString().Trim());
			int earned = PlayerPrefs.GetInt("money") - 100;
			Assert.True(earned > 0);
			Play.Click("continue");
			Play.Run("frames 1");
			Assert.Equal(1, Time.timeScale);
			Generic road = Play.Find<Generic>();
			// A traffic car placed 3 ahead of the road object is hit within 50 frames, 1 s, which
			// ends the race and sets timeScale to 0.
			UnityEngine.Object.Instantiate(road.traffic[0], road.transform.position + road.transform.forward * 3, road.transform.rotation);
			Play.Run("frames 50");
			Assert.NotNull(Play.Drawn("GAME OVER"));
			Assert.Equal(0, Time.timeScale);
			Play.Click("back");
			Assert.Contains("interstitial", ads.ToString());
			Assert.Equal(1, Application.loadedLevel);
		}
		finally { Console.SetOut(console); }
	}

	// Paused twice and then ended by a collision past 300 m, with no sensitivity saved.
	[Fact]
	public void ARaceAddsItsEarningsOnceStartsAtSensitivity1AndShowsTheDistanceToOneDecimal()
	{
		Play.Race(("language", 2), ("money", 100));
		Play.Run("key UpArrow", "frames 1");
		Assert.Equal(1, Play.Find<CarController>().Chuvtvitelnost);
		for (int i = 0; i < 2; i++)
		{
			Play.Run("frames 300", "key Escape", "frames 2", "unkey Escape");
			Play.Click("continue");
		}
		Generic road = Play.Find<Generic>();
		for (int i = 0; i < 2000 && road.Km < 3; i++) Play.Run("frames 1");
		UnityEngine.Object.Instantiate(road.traffic[0], road.transform.position + road.transform.forward * 3, road.transform.rotation);
		Play.Run("frames 60");
		// Two pauses and the crash together add PlusMony, truncated to an int, to the starting 100
		// only once.
		Assert.Equal(100 + (int)Play.Find<PauseAndStolknovenie>().PlusMony, PlayerPrefs.GetInt("money"));
		Assert.Matches(@"^passed: \d+\.\d km$", Host.Drawn.First(c => c.text.StartsWith("passed")).text);
	}

	[Fact]
	public void BonusLevelPaysForPassengersAtAStopAndEndsAfterTwoMinutes()
	{
		Play.Load(3, ("language", 2), ("turns", 1));
		Play.Run("frames 30");
		// After 30 frames, 0.6 s, of the two-minute run, the timer shows 1 min 59 sec.
		Assert.Equal("remaining: 1 min 59 sec", Play.Drawn("TimerStyle").text);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Passanger"));
		PeopleGen stop = Play.Find<PeopleGen>();
		Transform car = GameObject.FindWithTag("Player").transform;
		car.position = stop.transform.TransformPoint(new Vector3(0, 0.95f, 15));
		car.rotation = stop.transform.rotation;
		Play.Run("frames 100");
		string paid = Host.Drawn.First(c => c.text.StartsWith("+ ")).text;
		// The "+ X" payment must match the " $ X" total, compared on the text after the first two
		// characters.
		Assert.Equal(" $ " + paid.Substring(2), Host.Drawn.First(c => c.text.StartsWith(" $ ")).text);
		Play.Run("frames 6000");
		Assert.NotNull(Play.Drawn("GAME OVER"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TimerRaceShowsTheTimeTo100AndTheFps()
	{
		Play.Race();
		Play.Run("key UpArrow", "frames 400");
		// The first control drawn with no background is read as the time to 100. The last, after
		// its first four characters, is read as the frame rate: 1 / 0.02 s = 50.
		float time = float.Parse(Host.Drawn.First(c => c.background == null).text, CultureInfo.InvariantCulture);
		Assert.InRange(time, 3, 10);
		Assert.InRange(float.Parse(Host.Drawn.Last().text.Substring(4), CultureInfo.InvariantCulture), 49, 51);
	}

	[Fact]
	public void MirrorTakesTheScreenAndTheLightFollowsTheHeading()
	{
		Play.Race();
		Play.Run("key UpArrow", "frames 100", "key LeftArrow", "frames 100");
		Texture2D mirror = Play.Find<Zercalo>().material.mainTexture;
		Assert.Equal(new[] { 576, 288 }, new[] { mirror.width, mirror.height });
		float heading = GameObject.FindWithTag("Player").transform.rotation.eulerAngles.y;
		float light = Play.Find<svetik>().transform.rotation.eulerAngles.y;
		// Euler angles run from 0 to 360, so a left turn shows as 180 to 355, and the light must
		// follow into the same range.
		Assert.InRange(heading, 180, 355);
		Assert.InRange(light, 180, 355);
	}
}
