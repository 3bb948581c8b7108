// The start: plays Unity's part. Loads scene 0, then reads one command a line from standard input:
// frames N, click X Y, key K, unkey K, touch X Y, untouch, tilt X, screen, inspect NAME, prefs, quit.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Scene builders have to be in Host.Scenes before the first Host.Load call.
		Scenes.Register();
		Host.Load(0);
		string line;
		// Reading stops at the end of input, once Host.Quitting is set, or when Run returns null
		// for quit.
		while (!Host.Quitting && (line = Console.ReadLine()) != null)
		{
			string output = Run(line);
			if (output == null) break;
			Console.Write(output);
		}
	}

	// Carries out one command and returns what it prints, or null for quit.
	public static string Run(string line)
	{
		// Runs of spaces count as one separator, so "click  10   20" still gives three words. A
		// blank line or one starting with # prints nothing.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		StringBuilder o = new StringBuilder();
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		switch (w[0])
		{
			case "frames":
				// Stops early if a frame sets Host.Quitting, so "frames 100" may run fewer than
				// 100 frames.
				for (int i = int.Parse(w[1]); i > 0 && !Host.Quitting; i--) Host.Frame();
				break;
			case "click": Host.Click(F(w[1]), F(w[2])); break;
			case "key": Host.Key(Key(w[1]), true); break;
			case "unkey": Host.Key(Key(w[1]), false); break;
			case "touch": Host.Touch(new Vector2(F(w[1]), F(w[2]))); break;
			case "untouch": Host.Touch(null); break;
			case "tilt": Host.Tilt(F(w[1])); break;
			case "screen":
				foreach (DrawnControl c in Host.Drawn) o.AppendLine(c.ToString());
				foreach (GameObject go in Host.Objects)
					foreach (GUITexture t in go.GetComponents<GUITexture>())
						if (t.enabled) o.AppendLine("GUITexture " + go.name + " " + t.pixelInset);
				o.AppendLine(string.Format(CultureInfo.InvariantCulture, "level {0} timeScale {1} volume {2}", Application.loadedLevel, Time.timeScale, AudioListener.volume));
				break;
			case "inspect":
				// The first object whose name or tag equals the word is taken. Only public
				// instance fields of its components are printed.
				GameObject found = Host.Objects.FirstOrDefault(g => g.name == w[1] || g.tag == w[1]);
				if (found == null) { o.AppendLine("no object " + w[1]); break; }
				o.AppendLine(found.name + " at " + found.transform.position + " rotation " + found.transform.rotation);
				foreach (Component c in found.GetComponents<Component>())
				{
					o.AppendLine("  " + c.GetType().Name);
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						o.AppendLine("    " + f.Name + " = " + Show(f.GetValue(c)));
				}
				break;
			case "prefs":
				foreach (var p in Host.Prefs) o.AppendLine(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
				break;
			case "quit": return null;
			default: o.AppendLine("unknown command: " + w[0]); break;
		}
		return o.ToString();
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same on every locale. Key names below are matched
	/// ignoring case.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

	static string Show(object v)
	{
		// The Mesh test has to come before the general Object test, since a Mesh is also an Object
		// and would print only its name. For example, 12 triangle indices give 4 triangles.
		if (v is Mesh) return ((Mesh)v).vertices.Length + " vertices, " + ((Mesh)v).triangles.Length / 3 + " triangles";
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v).name;
		// Strings are excluded because they are IEnumerable and would print as a list of
		// characters. Other collections print each element through Show, with nested ones in
		// nested brackets.
		if (v is IEnumerable && !(v is string)) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Show)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture) ?? "null";
	}
}
