// Part of the engine stand-in: the host's side of the engine (scenes, prefabs, frames, input, output, settings); not Unity API.
using System;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Every printed line goes here: Debug.Log and print as they are, "[scene] NAME" when a scene is
		// built, "[url] URL" for OpenURL, "[quit]" for Quit.
		public static Action<string> Output = Console.WriteLine;

		public static float StepSeconds = 1f / 30f;

		public static string BundleIdentifier { get; set; } = "com.example.goat";
		public static string ProductName { get; set; } = "Goat";
		public static NetworkReachability Reachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void Report(string line)
		{
			(Output ?? Console.WriteLine)(line);
		}

		// A builder creates the scene's objects in code; Awake runs for them after it returns.
		public static void RegisterScene(string name, Action build)
		{
			if (!Engine.scenes.ContainsKey(name))
			{
				Engine.sceneNames.Add(name);
			}
			Engine.scenes[name] = build;
		}

		// A GameObject registered here is made a prefab (see MakePrefab); Reset leaves it in place.
		public static void RegisterResource(string path, Object asset)
		{
			if (asset is GameObject)
			{
				MakePrefab((GameObject)asset);
			}
			Engine.resources[path] = asset;
		}

		// An animation event of the state that the bool parameter turns on: the function is sent to the
		// animator's object that many seconds after.
		public static void AnimationEvent(Animator animator, string parameter, float time, string function)
		{
			animator.m_Events.Add((parameter, time, function));
		}

		// Takes go and its children out of the scene: not updated, not found, not destroyed on load.
		public static void MakePrefab(GameObject go)
		{
			go.transform.SetParent(null, true);
			Engine.MarkPrefab(go, true);
		}

		public static void LoadScene(string name)
		{
			Engine.pendingLevel = null;
			Engine.LoadLevelNow(name);
		}

		public static void Step()
		{
			Engine.Step(StepSeconds);
		}

		public static void Run(float seconds)
		{
			int frames = Mathf.Max(0, (int)Math.Round(seconds / StepSeconds));
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		// Destroys every object (kept ones and prefabs too, but not registered resources), clears pending
		// loads, input and time. Registered scenes and resources stay.
		public static void Reset()
		{
			Engine.Reset();
			Time.Reset();
			InputState.Reset();
			Screen.s_Width = 1280;
			Screen.s_Height = 720;
			AudioListener.volume = 1f;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			GUI.Reset();
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
		}

		// Setting it loads PlayerPrefs from that file (empty if there is none); every change is written through.
		public static string PrefsPath
		{
			get { return PlayerPrefs.Path; }
			set { PlayerPrefs.Load(value); }
		}

		public static Vector3 MousePosition
		{
			get { return InputState.requestedMouse; }
			set { InputState.Move(value); }
		}

		public static void MouseDown(int button)
		{
			InputState.Button(button, true);
		}

		public static void MouseUp(int button)
		{
			InputState.Button(button, false);
		}

		public static void Touch(TouchPhase phase, Vector2 pixel)
		{
			InputState.Touch(phase, pixel);
		}

		public static void KeyDown(KeyCode key)
		{
			InputState.Key(key, true);
		}

		public static void KeyUp(KeyCode key)
		{
			InputState.Key(key, false);
		}

		public static Vector3 Acceleration
		{
			get { return InputState.acceleration; }
			set { InputState.acceleration = value; }
		}

		public static void ApplicationPause(bool paused)
		{
			Engine.playDepth++;
			try
			{
				foreach (MonoBehaviour b in Engine.behaviours.ToArray())
				{
					if (b.m_Awoken && Engine.Live(b))
					{
						Engine.CallMessage(b, "OnApplicationPause", paused);
					}
				}
			}
			finally
			{
				Engine.playDepth--;
			}
		}
	}
}
