// HorseMenu: the horse menu, whose scene the code never names.
using UnityEngine;

public static partial class Scenes
{
	static void HorseMenu()
	{
		MainCamera(new Vector3(0f, 1f, -10f));
	}
}
