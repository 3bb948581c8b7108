// Drives the game as the example does: its scenes, its commands, one frame at a time.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// A fresh start in a scene, with the given settings already saved.
	public static void Load(int level, params (string key, int value)[] prefs)
	{
		Host.Reset();
		Scenes.Register();
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Host.Load(level);
	}

	// The summer race on a straight road, with the garage's default car.
	public static void Race(params (string key, int value)[] prefs) { Load(2, prefs.Append(("turns", 1)).Append(("select", 2)).ToArray()); }

	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	public static DrawnControl Drawn(string textOrBackground)
	{
		return Host.Drawn.FirstOrDefault(c => c.text == textOrBackground || c.background == textOrBackground);
	}

	// Clicks a control drawn in the last frame, at a fraction of its width, and runs the frame that takes it.
	public static void Click(string textOrBackground, float across = 0.5f)
	{
		Rect r = Drawn(textOrBackground).rect;
		Run(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", r.x + r.width * across, r.y + r.height / 2), "frames 1");
	}

	public static T Find<T>() where T : Component { return (T)Object.FindObjectOfType(typeof(T)); }

	public static float Speed { get { return Find<CarController>().GetComponent<Rigidbody>().velocity.magnitude; } }
}
