// Stand-in for the CrossPlatformInput plugin: axes from the on-screen Joystick plus the arrow keys; button "Jump" from a tap on the "Jump Button" GUITexture or the space key.
using System.Collections.Generic;
using UnityEngine;

public static class CrossPlatformInput
{
	static Dictionary<string, float> axes = new Dictionary<string, float> ();

	// Set by the Joystick.
	internal static void SetAxis (string name, float value)
	{
		axes [name] = value;
	}

	public static float GetAxis (string name)
	{
		float value;
		axes.TryGetValue (name, out value);
		if (name == "Horizontal")
			value += Key (KeyCode.RightArrow) - Key (KeyCode.LeftArrow);
		else if (name == "Vertical")
			value += Key (KeyCode.UpArrow) - Key (KeyCode.DownArrow);
		return Mathf.Clamp (value, -1f, 1f);
	}

	static float Key (KeyCode key)
	{
		return Input.GetKey (key) ? 1f : 0f;
	}

	public static bool GetButtonDown (string name)
	{
		if (name != "Jump")
			return false;
		if (Input.GetKeyDown (KeyCode.Space))
			return true;
		GameObject button = GameObject.Find ("Jump Button");
		GUITexture texture = button ? button.GetComponent<GUITexture> () : null;
		return Input.GetMouseButtonDown (0) && texture && texture.enabled && texture.HitTest (Input.mousePosition);
	}
}
