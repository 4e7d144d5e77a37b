// GoatSelectionScene: the goat menu and its pages.
using UnityEngine;

public static partial class Scenes
{
	static void GoatSelectionScene()
	{
		MainCamera(new Vector3(0f, 1f, -10f));
	}
}
