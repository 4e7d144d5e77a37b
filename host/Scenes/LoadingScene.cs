// LoadingScene: the managers that live across loads, the loading page prefab and the stream loader.
using UnityEngine;

public static partial class Scenes
{
	static void LoadingScene()
	{
		MainCamera(new Vector3(0f, 1f, -10f));
		Add<GameManager>(Obj("GameManager"));
		Add<AdsManager>(Obj("AdsManager"));

		GameObject page = Obj("LoadingPage");
		GameObject light = Obj("Directional Light", page);
		light.AddComponent<Light>();
		Add<LoadingPage>(page, "LoadingBar", new Texture2D[] { Tex("LoadingBarBase"), Tex("LoadingBarFill") }, "fontStyle", new GUIStyle(), "dLight", light);
		EngineHost.MakePrefab(page);
		// The horse menu asks through Loading.levelName, the rest of the game through
		// g_sSceneToBeLoaded: the loading page comes only for the latter.
		if (Loading.levelName == string.Empty)
			Add<LoadingHandler>(Obj("LoadingHandler"), "LoadingPage", page);

		Add<Loading>(Obj("Loading"), "wheelTexture", Tex("LoadingWheel"));
	}
}
