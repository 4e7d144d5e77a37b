// Part of the engine stand-in: Unity's Time, Application, Screen, PlayerPrefs, Resources, TextAsset, Debug and script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		internal static float s_Time;
		internal static float s_DeltaTime;
		internal static float s_Realtime;
		internal static float s_Smooth;
		internal static float s_TimeScale = 1f;
		internal static float s_FixedDelta = 0.02f;
		internal static float s_FixedTime;
		internal static int s_FrameCount;
		internal static bool s_InFixed;

		public static float time { get { return s_InFixed ? s_FixedTime : s_Time; } }
		public static float deltaTime { get { return s_InFixed ? s_FixedDelta : s_DeltaTime; } }
		public static float smoothDeltaTime { get { return s_Smooth; } }
		public static float realtimeSinceStartup { get { return s_Realtime; } }
		public static int frameCount { get { return s_FrameCount; } }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = Mathf.Max(0f, value); }
		}

		public static float fixedDeltaTime
		{
			get { return s_FixedDelta; }
			set { s_FixedDelta = Mathf.Max(0.0001f, value); }
		}

		internal static void BeginFrame(float seconds)
		{
			s_FrameCount++;
			s_Realtime += seconds;
			s_DeltaTime = seconds * s_TimeScale;
			s_Time += s_DeltaTime;
			s_Smooth = s_FrameCount == 1 ? s_DeltaTime : s_Smooth + (s_DeltaTime - s_Smooth) * 0.2f;
		}

		internal static void Reset()
		{
			s_Time = s_DeltaTime = s_Realtime = s_Smooth = s_FixedTime = 0f;
			s_TimeScale = 1f;
			s_FixedDelta = 0.02f;
			s_FrameCount = 0;
			s_InFixed = false;
		}
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		public static string productName { get { return EngineHost.ProductName; } }
		public static string bundleIdentifier { get { return EngineHost.BundleIdentifier; } }
		/// <summary>
		/// Always false in this stub, whereas Unity answers true when running inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability { get { return EngineHost.Reachability; } }

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static float GetStreamProgressForLevel(string levelName)
		{
			return Engine.scenes.ContainsKey(levelName ?? string.Empty) ? 1f : 0f;
		}

		public static void OpenURL(string url)
		{
			// Only reported to the host; unlike Unity, no browser or store page is opened.
			EngineHost.Report("[url] " + url);
		}

		public static void Quit()
		{
			// Unlike Unity, which closes the player, this stub only sends OnApplicationQuit to
			// awoken live behaviours and reports; the program keeps running.
			foreach (MonoBehaviour b in Engine.behaviours.ToArray())
			{
				if (b.m_Awoken && Engine.Live(b))
				{
					Engine.CallMessage(b, "OnApplicationQuit", null);
				}
			}
			EngineHost.Report("[quit]");
		}
	}

	public static class Screen
	{
		internal static int s_Width = 1280;
		internal static int s_Height = 720;

		// Settable by the host.
		public static int width { get { return s_Width; } set { s_Width = value; } }
		public static int height { get { return s_Height; } set { s_Height = value; } }
	}

	// Values live in memory and are written through to the file the host names (EngineHost.PrefsPath),
	// one "type<TAB>key<TAB>value" line each, with tab, newline and backslash escaped.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
		static string s_Path;

		internal static string Path { get { return s_Path; } }

		internal static void Load(string path)
		{
			s_Values.Clear();
			s_Path = path;
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3)
				{
					continue;
				}
				string key = Unescape(p[1]), value = Unescape(p[2]);
				switch (p[0])
				{
					case "i":
						s_Values[key] = int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					case "f":
						s_Values[key] = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					default:
						s_Values[key] = value;
						break;
				}
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
				{
					b.Append(s[i]);
				}
			}
			return b.ToString();
		}

		static void Write()
		{
			if (string.IsNullOrEmpty(s_Path))
			{
				return;
			}
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s_Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string value = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(s_Path));
			Directory.CreateDirectory(dir);
			string tmp = s_Path + ".tmp";
			File.WriteAllText(tmp, b.ToString());
			File.Move(tmp, s_Path, true);
		}

		internal static IEnumerable<KeyValuePair<string, object>> All { get { return s_Values; } }

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return s_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return s_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return s_Values.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			s_Values[key] = value;
			// Every set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or a normal quit.
			Write();
		}

		public static void SetString(string key, string value)
		{
			s_Values[key] = value ?? string.Empty;
			Write();
		}

		public static void DeleteAll()
		{
			s_Values.Clear();
			Write();
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this(string.Empty)
		{
		}

		public TextAsset(string text)
		{
			m_Bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
		}

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }

		public override string ToString()
		{
			return text;
		}
	}

	// Resources.Load returns what the host registered under the path; otherwise a TextAsset read from
	// a file "Resources/PATH.*" in the program's folder (AppContext.BaseDirectory) or in the current folder.
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o;
			if (Engine.resources.TryGetValue(path, out o) && Object.Alive(o))
			{
				if (systemTypeInstance.IsInstanceOfType(o))
				{
					return o;
				}
				if (o is GameObject && typeof(Component).IsAssignableFrom(systemTypeInstance))
				{
					return ((GameObject)o).GetComponent(systemTypeInstance);
				}
				return null;
			}
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				return null;
			}
			foreach (string root in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			{
				string full = System.IO.Path.Combine(root, "Resources", path);
				string dir = System.IO.Path.GetDirectoryName(full);
				if (!Directory.Exists(dir))
				{
					continue;
				}
				foreach (string file in Directory.GetFiles(dir, System.IO.Path.GetFileName(full) + ".*"))
				{
					TextAsset t = new TextAsset(File.ReadAllBytes(file));
					t.name = System.IO.Path.GetFileNameWithoutExtension(file);
					return t;
				}
			}
			return null;
		}
	}

	public static class Debug
	{
		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}

		public static void Log(object message)
		{
			EngineHost.Report(Text(message));
		}

		public static void LogWarning(object message)
		{
			// Warnings and errors reach the host exactly as Debug.Log does, with no level marker,
			// unlike Unity's console, which tells them apart.
			EngineHost.Report(Text(message));
		}

		public static void LogWarning(object message, Object context)
		{
			EngineHost.Report(Text(message));
		}

		public static void LogError(object message)
		{
			EngineHost.Report(Text(message));
		}

		// The script's frames only: the engine's reflection call is cut off.
		public static void LogException(Exception exception)
		{
			string trace = exception.StackTrace ?? string.Empty;
			int cut = trace.IndexOf("   at InvokeStub_", StringComparison.Ordinal);
			if (cut < 0)
			{
				cut = trace.IndexOf("   at System.Reflection.", StringComparison.Ordinal);
			}
			trace = (cut >= 0 ? trace.Substring(0, cut) : trace).TrimEnd();
			EngineHost.Report(exception.GetType().Name + ": " + exception.Message + (trace.Length > 0 ? "\n" + trace : string.Empty));
		}

		/// <summary>
		/// Empty in this stub; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public readonly float height;

		public SpaceAttribute()
		{
			height = 8f;
		}

		public SpaceAttribute(float height)
		{
			this.height = height;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}

		public AddComponentMenu(string menuName, int order)
		{
		}
	}
}
