// Part of the engine stand-in: Unity's Input (mouse, touches, keys, accelerometer) fed by the host one frame at a time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return InputState.mouse; } }
		public static Vector3 acceleration { get { return InputState.acceleration; } }

		/// <summary>
		/// There is at most one touch in this stub, always with fingerId 0, while Unity reports
		/// every finger on the screen.
		/// </summary>
		public static int touchCount { get { return InputState.touch.HasValue ? 1 : 0; } }
		public static Touch[] touches { get { return InputState.touch.HasValue ? new[] { InputState.touch.Value } : new Touch[0]; } }

		static void CheckButton(int button)
		{
			if (button < 0 || button > 2)
			{
				throw new ArgumentException("Invalid mouse button index.");
			}
		}

		public static bool GetMouseButtonDown(int button)
		{
			CheckButton(button);
			return InputState.down[button];
		}

		public static bool GetMouseButton(int button)
		{
			CheckButton(button);
			return InputState.held[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			CheckButton(button);
			return InputState.up[button];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return InputState.KeyDown(key);
		}

		public static bool GetKey(KeyCode key)
		{
			return InputState.Key(key);
		}
	}

	// What the host has asked for, applied at the start of the following frames: each button, key or the
	// touch changes at most once per frame, so a down and an up queued together are seen on two frames.
	internal static class InputState
	{
		enum Kind
		{
			Move,
			ButtonDown,
			ButtonUp,
			KeyDown,
			KeyUp,
			Touch
		}

		struct Event
		{
			internal Kind kind;
			internal int button;
			internal KeyCode key;
			internal TouchPhase phase;
			internal Vector2 pos;
		}

		static readonly Queue<Event> s_Queue = new Queue<Event>();
		internal static Vector3 mouse;
		internal static Vector3 requestedMouse;
		internal static Vector3 acceleration;
		internal static readonly bool[] held = new bool[3];
		internal static readonly bool[] down = new bool[3];
		internal static readonly bool[] up = new bool[3];
		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static Touch? touch;

		static int MouseKey(KeyCode key)
		{
			return key >= KeyCode.Mouse0 && key <= KeyCode.Mouse2 ? key - KeyCode.Mouse0 : -1;
		}

		internal static bool KeyDown(KeyCode key)
		{
			int b = MouseKey(key);
			return b >= 0 ? down[b] : keysDown.Contains(key);
		}

		internal static bool Key(KeyCode key)
		{
			int b = MouseKey(key);
			return b >= 0 ? held[b] : keysHeld.Contains(key);
		}

		internal static void Move(Vector2 pos)
		{
			requestedMouse = pos;
			s_Queue.Enqueue(new Event { kind = Kind.Move, pos = pos });
		}

		internal static void Button(int button, bool isDown)
		{
			s_Queue.Enqueue(new Event { kind = isDown ? Kind.ButtonDown : Kind.ButtonUp, button = button });
		}

		internal static void Key(KeyCode key, bool isDown)
		{
			s_Queue.Enqueue(new Event { kind = isDown ? Kind.KeyDown : Kind.KeyUp, key = key });
		}

		internal static void Touch(TouchPhase phase, Vector2 pos)
		{
			requestedMouse = pos;
			s_Queue.Enqueue(new Event { kind = Kind.Touch, phase = phase, pos = pos });
		}

		internal static void BeginFrame()
		{
			ClearEdges();
			if (touch.HasValue)
			{
				Touch t = touch.Value;
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
				{
					touch = null;
				}
				else
				{
					t.phase = TouchPhase.Stationary;
					touch = t;
				}
			}
			HashSet<int> buttons = new HashSet<int>();
			HashSet<KeyCode> keys = new HashSet<KeyCode>();
			bool touched = false;
			while (s_Queue.Count > 0)
			{
				Event e = s_Queue.Peek();
				if (e.kind == Kind.Move)
				{
					mouse = e.pos;
				}
				else if (e.kind == Kind.ButtonDown || e.kind == Kind.ButtonUp)
				{
					if (!buttons.Add(e.button))
					{
						break;
					}
					SetButton(e.button, e.kind == Kind.ButtonDown);
				}
				else if (e.kind == Kind.KeyDown || e.kind == Kind.KeyUp)
				{
					if (!keys.Add(e.key))
					{
						break;
					}
					if (e.kind == Kind.KeyDown && keysHeld.Add(e.key))
					{
						keysDown.Add(e.key);
					}
					else if (e.kind == Kind.KeyUp)
					{
						keysHeld.Remove(e.key);
					}
				}
				else
				{
					if (touched || buttons.Contains(0))
					{
						break;
					}
					touched = true;
					buttons.Add(0);
					ApplyTouch(e.phase, e.pos);
				}
				s_Queue.Dequeue();
			}
		}

		static void SetButton(int b, bool isDown)
		{
			if (isDown && !held[b])
			{
				held[b] = true;
				down[b] = true;
			}
			else if (!isDown && held[b])
			{
				held[b] = false;
				up[b] = true;
			}
		}

		static void ApplyTouch(TouchPhase phase, Vector2 pos)
		{
			Touch t = new Touch();
			t.fingerId = 0;
			t.position = pos;
			t.phase = phase;
			t.deltaTime = Time.deltaTime;
			touch = t;
			mouse = pos;
			SetButton(0, phase != TouchPhase.Ended && phase != TouchPhase.Canceled);
		}

		static void ClearEdges()
		{
			for (int i = 0; i < 3; i++)
			{
				down[i] = false;
				up[i] = false;
			}
			keysDown.Clear();
		}

		internal static void Reset()
		{
			s_Queue.Clear();
			ClearEdges();
			for (int i = 0; i < 3; i++)
			{
				held[i] = false;
			}
			keysHeld.Clear();
			touch = null;
			mouse = requestedMouse = acceleration = Vector3.zero;
		}
	}
}
