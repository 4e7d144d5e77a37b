// Village_Theme and Jungle_Theme: the time-trial rounds.
using UnityEngine;

public static partial class Scenes
{
	static void Village_Theme()
	{
		MainCamera(new Vector3(0f, 1f, -10f));
	}
	static void Jungle_Theme()
	{
		MainCamera(new Vector3(0f, 1f, -10f));
	}
}
