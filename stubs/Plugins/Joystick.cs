// Stand-in for the on-screen joystick: while enabled, a finger pressed on its GUITexture sets the "Horizontal" and "Vertical" axes (-1 to 1 from the texture's centre).
using UnityEngine;

public class Joystick : MonoBehaviour
{
	bool held;

	void Update ()
	{
		GUITexture texture = GetComponent<GUITexture> ();
		if (Input.GetMouseButtonDown (0) && texture.HitTest (Input.mousePosition))
			held = true;
		if (!Input.GetMouseButton (0))
			held = false;
		Vector2 axis = Vector2.zero;
		if (held)
		{
			Rect rect = texture.GetScreenRect ();
			axis.x = Mathf.Clamp ((Input.mousePosition.x - rect.center.x) / Mathf.Max (rect.width / 2f, 1f), -1f, 1f);
			axis.y = Mathf.Clamp ((Input.mousePosition.y - rect.center.y) / Mathf.Max (rect.height / 2f, 1f), -1f, 1f);
		}
		CrossPlatformInput.SetAxis ("Horizontal", axis.x);
		CrossPlatformInput.SetAxis ("Vertical", axis.y);
	}

	void OnDisable ()
	{
		held = false;
		CrossPlatformInput.SetAxis ("Horizontal", 0f);
		CrossPlatformInput.SetAxis ("Vertical", 0f);
	}
}
