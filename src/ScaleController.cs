using UnityEngine;

/// <summary>
/// Scales the 1280 by 800 layout (the one GUISizeHandler uses) to the screen.
/// </summary>
public static class ScaleController
{
	const float layoutWidth = 1280f;
	const float layoutHeight = 800f;

	// OnGUI rects given in the 1280 by 800 layout land at the same place on any screen.
	public static void setGUIScale ()
	{
		GUI.matrix = Matrix4x4.Scale (new Vector3 (Screen.width / layoutWidth, Screen.height / layoutHeight, 1f));
	}

	// A layout rect in screen pixels, scaled as setGUIScale scales it.
	public static Rect scaledRect (float x, float y, float width, float height)
	{
		float sx = Screen.width / layoutWidth;
		float sy = Screen.height / layoutHeight;
		return new Rect (x * sx, y * sy, width * sx, height * sy);
	}
}
