// HorseMenu: the horse menu, whose scene the code never names. Its GUITextures start where their
// panel's slide-out leaves them (viewport x, y of the lower left corner; w, h pixels at 1280 wide).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Five entries per texture, read by the loop below in strides of five: name, viewport x,
	/// viewport y, width, height. Position values must be float literals and sizes int literals,
	/// since the loop unboxes them with exact casts and a 300f or a 1 would throw; a missing entry
	/// shifts every later one.
	/// </summary>
	static readonly object[] HorseMenuTextures = {
		// the main menu
		"horseTitle", 0.25f, 1.3f, 500, 120, "menuRun", -0.46f, 0.59f, 300, 100, "oTitle", 0.323f, 0.7f, 400, 100,
		"3d", 1.28f, 0.6f, 300, 150, "acchivements", 0.07f, 1.05f, 110, 70, "leaderboards", 0f, 1.05f, 110, 70,
		"MenuSetting", 0.015f, -0.48f, 110, 70, "menuStick", 0.84f, -1.21f, 60, 200, "Menuplay", 0.8f, -0.59f, 200, 120,
		"MenuStore", 0.84f, -0.34f, 110, 70, "moregames", 0.89f, -0.22f, 110, 70,
		// horse selection
		"selectHorseBoard", 0.1832552f, 0.99f, 800, 120, "next", 0.9012551f, -0.13f, 110, 110, "previous", -0.13f, -0.13f, 110, 110,
		"Selectionplay", 0.44f, -0.49f, 150, 100, "SelectionHome", 0.599f, -0.49f, 110, 70, "SelectionStore", 0.36f, -0.49f, 100, 70,
		"Horse1GUI", 1.07f, 0.5786686f, 400, 250, "Horse2GUI", 1.07f, 0.5786686f, 400, 250, "Horse3GUI", 1.07f, 0.5786686f, 400, 250,
		"Horse4GUI", 1.07f, 0.5786686f, 400, 250, "Horse5GUI", 1.07f, 0.5786686f, 400, 250, "Horse6GUI", 1.07f, 0.5786686f, 400, 250,
		// settings and store
		"SettingsBoard", 0.09f, 1.1f, 1050, 620, "settingTitle", 1.08f, 0.92f, 300, 100, "SettingsHome", 0.26f, -0.33f, 110, 70,
		"moregamesSett", 0.43f, -0.33f, 110, 70, "soundOn", 0.6f, -0.33f, 110, 70,
		"StoreBoard", 0.09f, 1.07f, 1050, 620, "StoreTitle", 1.29f, 0.97f, 300, 100, "StoreHome", 0.38f, -0.28f, 110, 70,
		"moregamesStore", 0.53f, -0.28f, 110, 70, "BuyNoAds", -0.34f, 0.12f, 300, 150, "BuyHorses", 1.31f, 0.12f, 300, 150 };

	static void HorseMenu()
	{
		// Same camera position as LoadingScene uses.
		MainCamera(new Vector3(0f, 1f, -10f));
		for (int i = 0; i < HorseMenuTextures.Length; i += 5)
			Inset((string)HorseMenuTextures[i], (float)HorseMenuTextures[i + 1], (float)HorseMenuTextures[i + 2], (int)HorseMenuTextures[i + 3], (int)HorseMenuTextures[i + 4]);
		// Must follow the loop: GameObject.Find sees only objects already made, so soundOn has to
		// exist before its mute component is added.
		Add<mute>(GameObject.Find("soundOn"), "Mute", Tex("SoundOff"), "Unmute", Tex("SoundOn"));

		// Six horses at one shared position, each with an Animator; HorseSelectionTween gets them
		// singly as horse1 to horse6 and again as one array.
		GameObject[] horses = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			horses[i] = Obj("Horse" + (i + 1), new Vector3(75f, -2.2f, 200f));
			horses[i].AddComponent<Animator>();
		}
		Add<HorseSelectionTween>(Obj("HorseSelection"), "horse1", horses[0], "horse2", horses[1], "horse3", horses[2],
			"horse4", horses[3], "horse5", horses[4], "horse6", horses[5], "horsesArray", horses);

		// The swipe strip: six parts, three in view.
		GameObject strip = Obj("SwipeStrip");
		// Parts are children of the strip, all placed at one world position; SwipeManager receives
		// them through its obj field.
		Transform[] parts = new Transform[6];
		for (int i = 0; i < 6; i++)
			parts[i] = Obj("Part" + (i + 1), new Vector3(0f, 10f, 40f), strip).transform;
		strip.AddComponent<SwipeHandler>();
		Add<SwipeManager>(strip, "obj", parts);
	}
}
