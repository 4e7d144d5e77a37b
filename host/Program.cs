// The host: plays the engine's part. It registers the scenes, boots one, runs frames at a fixed
// step and reads typed commands from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		EngineHost.PrefsPath = Environment.GetEnvironmentVariable("GOAT_PREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		bool quit = false;
		EngineHost.Output = l =>
		{
			Console.WriteLine(l);
			quit |= l == "[quit]";
		};
		Scenes.RegisterAll();
		string scene = args.Length > 0 ? args[0] : "LoadingScene";
		// A round started here is a time trial of its theme, as the goat menu would start it.
		if (scene == "Village_Theme" || scene == "Jungle_Theme")
		{
			GlobalVariables.mGamePlayMode = eGAMEPLAY_MODE.TIMETRAIL;
			GlobalVariables.mGameTheme = scene == "Village_Theme" ? eGAME_THEME.VILLAGE : eGAME_THEME.JUNGLE;
		}
		Scenes.Boot(scene);
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			if (line == "quit")
				break;
			try
			{
				if (!Command(line))
					Console.WriteLine("? " + line);
			}
			catch (Exception e)
			{
				Console.WriteLine("! " + (e.InnerException ?? e).Message);
			}
		}
		return 0;
	}

	/// <summary>
	/// Runs one typed command; false when it is not known.
	/// </summary>
	public static bool Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0])
		{
			case "wait":
				EngineHost.Run(Num(w[1]));
				return true;
			case "tap":
				if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
					Tap(new Vector2(x, Num(w[2])));
				else
					Tap(CentreOf(rest));
				return true;
			case "swipe":
				Swipe(w[1]);
				return true;
			case "key":
				Hold(w[1], 0f);
				return true;
			case "hold":
				Hold(w[1], Num(w[2]));
				return true;
			case "answer":
				CaltaVoLibHandler.Answer(rest);
				EngineHost.Step();
				return true;
			case "send":
				if (w[2] == "PurchaseSuccess" || w[2] == "PurchasedNoAds")
				{
					Console.WriteLine("! only the app store answers a purchase");
					return true;
				}
				Send(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				EngineHost.Step();
				return true;
			case "tilt":
				EngineHost.Acceleration = new Vector3(Num(w[1]), 0f, 0f);
				EngineHost.Step();
				return true;
			case "pause":
			case "resume":
				EngineHost.ApplicationPause(w[0] == "pause");
				EngineHost.Step();
				return true;
			case "offline":
			case "online":
				EngineHost.Reachability = w[0] == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				EngineHost.Step();
				return true;
			case "install":
				CaltaVoLibHandler.InstalledPackages.Add(w[1]);
				return true;
			case "look":
				Look();
				return true;
			case "prefs":
				if (File.Exists(EngineHost.PrefsPath))
					foreach (string[] p in File.ReadAllLines(EngineHost.PrefsPath).Select(l => l.Split('\t')))
						Console.WriteLine("  " + p[1] + " = " + p[2]);
				return true;
		}
		return false;
	}

	static float Num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A finger's tap, as on the device: a touch that begins and ends (the engine also sees it as
	/// mouse button 0).
	/// </summary>
	public static void Tap(Vector2 pixel)
	{
		EngineHost.Touch(TouchPhase.Began, pixel);
		EngineHost.Touch(TouchPhase.Ended, pixel);
		EngineHost.Step();
		EngineHost.Step();
	}

	/// <summary>
	/// The centre of the named active GUITexture on screen.
	/// </summary>
	public static Vector2 CentreOf(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null || go.GetComponent<GUITexture>() == null)
			throw new ArgumentException("no GUITexture named " + name + " on screen");
		return go.GetComponent<GUITexture>().GetScreenRect().center;
	}

	/// <summary>
	/// A drag of a third of the screen through its centre, over a few frames.
	/// </summary>
	public static void Swipe(string direction)
	{
		Vector2 d = direction == "left" ? Vector2.left : direction == "right" ? Vector2.right : direction == "up" ? Vector2.up : Vector2.down;
		Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f) - d * Screen.height / 6f;
		EngineHost.Touch(TouchPhase.Began, start);
		EngineHost.Step();
		for (int i = 1; i <= 3; i++)
		{
			EngineHost.Touch(TouchPhase.Moved, start + d * Screen.height / 9f * i);
			EngineHost.Step();
		}
		EngineHost.Touch(TouchPhase.Ended, start + d * Screen.height / 3f);
		EngineHost.Step();
		EngineHost.Step();
	}

	/// <summary>
	/// Holds a key, or the pointer on an on-screen button of that name, for the given seconds.
	/// </summary>
	public static void Hold(string name, float seconds)
	{
		if (Enum.TryParse(name, true, out KeyCode key))
		{
			EngineHost.KeyDown(key);
			EngineHost.Run(seconds);
			EngineHost.Step();
			EngineHost.KeyUp(key);
		}
		else
		{
			EngineHost.MousePosition = CentreOf(name);
			EngineHost.MouseDown(0);
			EngineHost.Run(seconds);
			EngineHost.Step();
			EngineHost.MouseUp(0);
		}
		EngineHost.Step();
	}

	/// <summary>
	/// A message from the device side: the argument is converted to the method's parameter type.
	/// </summary>
	public static void Send(string target, string method, string arg)
	{
		GameObject go = GameObject.Find(target);
		if (go == null)
			throw new ArgumentException("no object named " + target);
		if (arg == null)
		{
			go.SendMessage(method);
			return;
		}
		MethodInfo m = go.GetComponents<MonoBehaviour>().SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)).FirstOrDefault(mi => mi.Name == method && mi.GetParameters().Length == 1);
		Type t = m == null ? typeof(string) : m.GetParameters()[0].ParameterType;
		go.SendMessage(method, t.IsEnum ? Enum.Parse(t, arg) : Convert.ChangeType(arg, t, CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// What the screen would show: the scene, the visible GUITextures with their rects and the
	/// GUITexts and UI texts with their text.
	/// </summary>
	public static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GUITexture g in UnityEngine.Object.FindObjectsOfType<GUITexture>().Where(g => g.enabled && g.gameObject.activeInHierarchy))
		{
			Rect r = g.GetScreenRect();
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} [{1:0},{2:0} {3:0}x{4:0}]{5}", g.name, r.x, r.y, r.width, r.height, g.texture ? " " + g.texture.name : ""));
		}
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled && t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text)))
			Console.WriteLine("  " + t.name + ": " + t.text);
		foreach (UnityEngine.UI.Text t in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().Where(t => t.enabled && t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text)))
			Console.WriteLine("  " + t.name + ": " + t.text);
	}
}
