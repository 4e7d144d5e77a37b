// Game and GameJungle: the endless run of free roam, one builder for both themes, and the rider
// prefabs EndlessHorse1 to EndlessHorse6, one for each horse of the horse menu, that LoopTrackCs
// loads from Resources.
using UnityEngine;

public static partial class Scenes
{
	// LoopTrackCs.tempLength: a segment is centred on its position, so the one behind is moved
	// ahead while the rider is on the other.
	const float TrackLength = 4766f;
	// SmoothFollowCs counts round(startPoint + (z + 17760) / 10): 0 with the camera at z -1614.5.
	const float StartZ = -1613f;
	static readonly float[] Lanes = { 0f, 10f, -10f };

	static void Game()
	{
		Run("Village");
	}

	static void GameJungle()
	{
		Run("Jungle");
	}

	static void Run(string theme)
	{
		for (int n = 1; n <= 6; n++)
			if (Resources.Load("EndlessHorse" + n) == null)
				EngineHost.RegisterResource("EndlessHorse" + n, Rider("EndlessHorse" + n));
		Camera cam = MainCamera(new Vector3(8f, 5.5f, StartZ - 1.5f));
		GameObject light = Obj("Directional Light");
		light.AddComponent<Light>();
		GameObject sound = Obj("SoundHandler");
		Add<SoundHandler>(sound, "mAudioSource", sound.AddComponent<AudioSource>());

		GameObject hud = Obj("HUD");
		Inset("pauseButton", 0.95f, 0.92f, 80, 80, hud);
		Inset("coinsTexture", 0.04f, 0.93f, 60, 60, hud);
		Inset("distanceTexture", 0.3f, 0.93f, 60, 60, hud);
		Add<Gui_PlayArea>(Obj("PlayArea"), "coinsTxt", Text("CoinsText", 0.07f, 0.95f, "", hud));
		Add<SmoothFollowCs>(cam.gameObject, "_distance", Text("DistanceText", 0.33f, 0.95f, "", hud), "cam", cam, "myDirectionLight", light, "magnetIcon", Obj("MagnetIcon"));
		GUITexture[] help = { Inset("help1", 0.5f, 0.5f, 300, 150), Inset("help2", 0.2f, 0.5f, 300, 150), Inset("help3", 0.5f, 0.5f, 300, 150) };
		foreach (GUITexture h in help)
			h.color = new Color(0.5f, 0.5f, 0.5f, 0f);

		GameObject pause = Obj("PauseGUI");
		Inset("pauseBoard", 0.5f, 0.5f, 600, 400, pause);
		GameObject saveMe = Obj("SaveMeGUI");
		Inset("saveMeBoard", 0.25f, 0.3f, 640, 240, saveMe).pixelInset = new Rect(0, 0, 640, 240);
		GUIText timer = Text("TimerText", 0.6f, 0.54f, "", saveMe);
		Add<Timer1>(timer.gameObject, "MyTime", timer);
		Inset("saveMePlay", 0.5f, 0.4f, 160, 80, saveMe);

		// The try-again board starts hidden and slides in (Endless_TimeUpHandler) each time it shows.
		GameObject tryAgain = Obj("TryAgainGUI");
		GUITexture board = Inset("tryaAgainBoard", 0.5f, 0.5f, 900, 600, tryAgain);
		board.color = new Color(0.5f, 0.5f, 0.5f, 0f);
		GameObject[] slide = {
			Inset("tryagainTxt", 0.34f, 1.2f, 300, 80, tryAgain).gameObject, Inset("TitleStrip", 0.3f, 1.2f, 500, 40, tryAgain).gameObject,
			Inset("ScoreStrip", 0.5f, 0.53f, 700, 200, tryAgain).gameObject, Text("DistanceTravelled", 1.3f, 0.625f, "", tryAgain).gameObject,
			Text("CoinsCollected", 1.3f, 0.53f, "", tryAgain).gameObject, Text("BestDistance", 1.3f, 0.44f, "", tryAgain).gameObject,
			Inset("shareOnFb", 0.7f, -0.2f, 100, 100, tryAgain).gameObject, Inset("TryAgainHome", 0.34f, -0.2f, 100, 100, tryAgain).gameObject,
			Inset("TryAgainReset", 0.45f, -0.2f, 100, 100, tryAgain).gameObject, Inset("TryAgainMore", 0.58f, -0.2f, 100, 100, tryAgain).gameObject,
			Inset("WatchVideo500", 0.14f, -0.2f, 160, 100, tryAgain).gameObject };

		// Two segments, each with five themes, five key places, coins, obstacles and a Box005.
		GameObject[] segments = new GameObject[2];
		LoopTrackCs.Tracks[] tracks = new LoopTrackCs.Tracks[2];
		for (int s = 0; s < 2; s++)
		{
			float z = s * TrackLength;
			GameObject seg = segments[s] = Obj("Track" + (s + 1), new Vector3(0f, 0f, z));
			Block("Ground", "Ground", new Vector3(0f, -1f, z), new Vector3(60f, 2f, TrackLength), seg, false);
			tracks[s] = new LoopTrackCs.Tracks { themes = new GameObject[5], keyPlaces = new Transform[5] };
			for (int i = 0; i < 5; i++)
			{
				tracks[s].themes[i] = Obj(theme + (i + 1), seg);
				tracks[s].keyPlaces[i] = Obj("KeyPlace", new Vector3(Lanes[i % 3], 1.5f, z - 1800f + 900f * i), seg).transform;
			}
			for (int i = 0; i < 10; i++)
				Block("Coin", "Coin", new Vector3(0f, 1.5f, z - 1400f + 10f * (i % 5) + 1400f * (i / 5)), Vector3.one * 2f, seg, true);
			for (int i = 0; i < 8; i++)
				Block(i == 3 ? "SlideObstacle" : "Obstacle", i == 3 ? "SlideObstacle" : "Obstacle", new Vector3(Lanes[i % 3], 2f, z - 900f + 400f * i), new Vector3(6f, 4f, 2f), seg, true);
			Block("Box005", "Untagged", new Vector3(-10f, 2f, z + 2300f), new Vector3(6f, 4f, 2f), seg, false);
		}
		GameObject key = Block("Key", "lifeKey", new Vector3(10f, 1.5f, -1200f), Vector3.one * 2f, null, true);
		GameObject magnet = Block("Magnet", "Magnet", new Vector3(10f, 1.5f, -1000f), Vector3.one * 2f, null, true);
		Add<rotateKey1>(key);
		Add<rotateKey1>(Block("PowerKey", "powerKey", new Vector3(-10f, 1.5f, -1250f), Vector3.one * 2f, null, true));
		Obj("PlayerStartPos", new Vector3(0f, 1.5f, StartZ));
		Obj("PlayerPos2", new Vector3(0f, 1.5f, StartZ));
		GameObject water = Obj("WaterDrops");

		GameObject track = Obj("LoopTrack");
		track.AddComponent<AudioSource>();
		Add<LoopTrackCs>(track, "TryAgainGUI", tryAgain, "tryaAgainBoard", board, "tryagainTxt", slide[0].GetComponent<GUITexture>(),
			"distanceTravelled", slide[3].GetComponent<GUIText>(), "coinsCollected", slide[4].GetComponent<GUIText>(), "bestDistance", slide[5].GetComponent<GUIText>(),
			"shareOnFb", slide[6].GetComponent<GUITexture>(), "TryAgainHome", slide[7].GetComponent<GUITexture>(), "TryAgainReset", slide[8].GetComponent<GUITexture>(),
			"TryAgainMore", slide[9].GetComponent<GUITexture>(), "pauseGUI", pause, "pauseReset", Inset("pauseReset", 0.35f, 0.45f, 100, 100, pause),
			"pauseHome", Inset("pauseHome", 0.5f, 0.45f, 100, 100, pause), "pauseRetry", Inset("pauseRetry", 0.65f, 0.45f, 100, 100, pause),
			"pauseMore", Inset("pauseMore", 0.5f, 0.3f, 100, 100, pause), "saveMeGUI", saveMe, "saveLife", Inset("saveLife", 0.42f, 0.52f, 50, 50, saveMe),
			"totalKeysAva", Text("KeysText", 0.45f, 0.54f, "", saveMe), "track1", tracks[0], "track2", tracks[1], "TrackGroup2", segments,
			"waterDrops", water.AddComponent<ParticleEmitter>(), "magnet", magnet, "Key", key, "help1", help[0], "help2", help[1], "help3", help[2],
			"snowFall", Obj("SnowFall"), "rainFall", Obj("RainFall"));
		Add<Endless_TimeUpHandler>(tryAgain, "mg_BG", board.gameObject, "mg_Title", slide[0], "mg_TitleStrip", slide[1], "mg_ScoreStrip", slide[2],
			"mg_Distance", slide[3], "mg_CoinsCollected", slide[4], "mg_BestDistance", slide[5], "mg_FB", slide[6], "mg_Home", slide[7],
			"mg_Retry", slide[8], "mg_MG", slide[9], "lc_WatchVideo500", slide[10]);
		tryAgain.SetActive(false);
		LoopToys();
	}

	/// <summary>
	/// The rider: PlyerMStright and runAndJumpSound on the body, the horse with its animator and
	/// collider, AJ on it for the camera.
	/// </summary>
	static GameObject Rider(string name)
	{
		GameObject rider = Obj(name);
		Rigidbody rb = rider.AddComponent<Rigidbody>();
		rb.constraints = RigidbodyConstraints.FreezeRotation;
		// The Jump clip's push (EndlessAnim.ADDFORCE) lifts this mass about 10 units against the run's
		// gravity: over an obstacle, landing in about 0.6 s.
		rb.mass = 25f;
		rider.AddComponent<AudioSource>();
		GameObject horse = Obj("Horse", rider);
		CapsuleCollider body = horse.AddComponent<CapsuleCollider>();
		body.radius = 1.5f;
		body.height = 3f;
		Animator anim = horse.AddComponent<Animator>();
		// The Jump clip's events: the push at its start and the end of the jump, as the jump
		// sound's 0.9 s delay times it.
		EngineHost.AnimationEvent(anim, "Jump", 0f, "ADDFORCE");
		EngineHost.AnimationEvent(anim, "Jump", 0.9f, "JumpFalse");
		Obj("AJ", new Vector3(0f, 2f, 0f), horse);
		Add<runAndJumpSound>(rider);
		Add<PlyerMStright>(rider, "myplayer", horse, "anim", anim);
		Add<EndlessAnim>(horse, "Parent", rider, "animator", anim);
		return rider;
	}

	/// <summary>
	/// Scripts that act on their own object, beside the track: the keyboard lane mover circling
	/// the loop, the loop, the spinner and its hero.
	/// </summary>
	static void LoopToys()
	{
		GameObject loop = Obj("CircleLoop", new Vector3(200f, 0f, 0f));
		Add<TestCircleLoop>(loop);
		Block("Ground", "Ground", new Vector3(200f, -1f, 0f), new Vector3(60f, 2f, 60f), null, false);
		GameObject mover = Obj("LaneRider", new Vector3(200f, 1.5f, -20f));
		mover.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		mover.AddComponent<BoxCollider>().size = new Vector3(3f, 3f, 3f);
		Add<AnimationManager>(mover, "anim", mover.AddComponent<Animator>());
		Add<playerSetMovement>(mover, "center", loop.transform, "myplayer", Obj("LaneRiderModel", new Vector3(200f, 1.5f, -20f), mover));
		GameObject spin = Obj("Spinner", new Vector3(200f, 0f, 20f));
		GameObject hero = Obj("Hero", new Vector3(216f, 0f, 20f), spin);
		Add<spinner>(spin, "myHero", hero);
		Animation clips = hero.AddComponent<Animation>();
		foreach (string clip in new[] { "jump_2", "trot_1", "grazing_2", "rearing_1" })
			clips.AddClip(new AnimationClip { name = clip }, clip);
		Add<Animation_Controller>(hero);
		hero.AddComponent<Animator>();
		Add<charmoving>(hero);
	}

	static GameObject Block(string name, string tag, Vector3 position, Vector3 size, GameObject parent, bool trigger)
	{
		GameObject go = Obj(name, position, parent);
		go.tag = tag;
		go.transform.localScale = size;
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// A GUITexture sized by its pixel inset (w by h pixels centred on viewport x, y), as the
	/// scripts that tween its scale to 0 expect.
	/// </summary>
	static GUITexture Inset(string name, float x, float y, float w, float h, GameObject parent = null)
	{
		GUITexture g = Gui(name, x, y, 0f, 0f, parent);
		g.pixelInset = new Rect(-w / 2f, -h / 2f, w, h);
		return g;
	}
}
