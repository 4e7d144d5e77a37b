// Game and GameJungle: the endless run of free roam.
using UnityEngine;

public static partial class Scenes
{
	static void Game()
	{
		MainCamera(new Vector3(0f, 1f, -10f));
	}
	static void GameJungle()
	{
		MainCamera(new Vector3(0f, 1f, -10f));
	}
}
