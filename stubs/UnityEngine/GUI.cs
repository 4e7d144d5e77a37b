// Part of the engine stand-in: Unity's immediate-mode GUI (GUI, GUIStyle, GUIUtility); it draws nothing but keeps its state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
	}

	public enum EventType
	{
		Repaint = 7,
		Layout = 8
	}

	// The GUI event that the current OnGUI call handles.
	public sealed class Event
	{
		public EventType type;

		public static Event current { get; } = new Event();
	}

	public static class GUI
	{
		static readonly Stack<Rect> s_Groups = new Stack<Rect>();

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		// The offset of the current group, which GUI rects are relative to.
		internal static Vector2 GroupOffset
		{
			get
			{
				Vector2 o = Vector2.zero;
				foreach (Rect r in s_Groups)
				{
					o += r.position;
				}
				return o;
			}
		}

		// The engine starts each script's OnGUI with a fresh GUI state.
		internal static void BeginScript()
		{
			s_Groups.Clear();
			matrix = Matrix4x4.identity;
		}

		internal static void Reset()
		{
			BeginScript();
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
		}

		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static void BeginGroup(Rect position)
		{
			s_Groups.Push(position);
		}

		public static void BeginGroup(Rect position, Texture image)
		{
			s_Groups.Push(position);
		}

		public static void EndGroup()
		{
			if (s_Groups.Count == 0)
			{
				Debug.LogError("You are popping more GUIClips than you are pushing. Make sure they are balanced.");
				return;
			}
			s_Groups.Pop();
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 p = pivotPoint + GUI.GroupOffset;
			Matrix4x4 m = Matrix4x4.TRS(p, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one);
			GUI.matrix = m * GUI.matrix;
		}
	}
}
