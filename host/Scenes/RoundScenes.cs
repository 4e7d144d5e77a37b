// Village_Theme and Jungle_Theme: the time-trial rounds. One builder serves both themes: the pages and
// buttons that GameplayManager and its handlers reach, the five goats, the task props, a human, an
// enemy goat, an AI car and the scene effects.
using UnityEngine;

public static partial class Scenes
{
	static void Village_Theme()
	{
		// Both themes build the same scene; the jungle changes only the task order, the props and
		// the hippo.
		Round(false);
	}

	static void Jungle_Theme()
	{
		Round(true);
	}

	static void Round(bool jungle)
	{
		// The follow camera is made first and is later handed to GameplayManager as
		// CameraObjScript.
		SmooothCamera follow = MainCamera(new Vector3(0f, 2.5f, -3f)).gameObject.AddComponent<SmooothCamera>();
		// First, so that its Awake hides the pages before their own Awake and OnEnable run.
		GameObject game = Obj("GameplayManager");
		// These are ten achievement targets read by index; the tests seed the same ten values when
		// they check unlocking.
		Add<AchievementsHandler>(game, "mTargets", new[] { 100, 500, 50, 5, 10, 5, 10, 5, 5, 10 });
		// These are four rows of four flags. In the village, column k reading down from mFrist to
		// mFourth has k+1 ones from the top, so column 0 is 1,0,0,0; the jungle reverses the rows,
		// so its ones start at mFourth.
		int[] on = { 1, 1, 1, 1 }, to2 = { 0, 1, 1, 1 }, to3 = { 0, 0, 1, 1 }, to4 = { 0, 0, 0, 1 };
		// tasks is kept so that the done marks, which are built later, can be set on it.
		TaskHandler tasks = Add<TaskHandler>(game, "mTime", new[] { 60f, 90f, 120f, 150f }, "mFrist", jungle ? to4 : on,
			"mSecond", jungle ? to3 : to2, "mThird", jungle ? to2 : to3, "mFourth", jungle ? on : to4);
		GameObject sound = Obj("SoundHandler");
		// Unlike the menu's handler, this one gets only the three sources and no clips.
		Add<SoundHandler>(sound, "mAudioSource", sound.AddComponent<AudioSource>(), "mGoatWalkSource", sound.AddComponent<AudioSource>(),
			"mAchievementSound", sound.AddComponent<AudioSource>());
		// These are bare named objects, and nothing is added to them here.
		foreach (string name in new[] { "CharacterEnableButton", "CarEnableButton", "BikeEnableButton", "AchievementButton", "ScoreIndicator" })
			Obj(name);

		GameObject ui = Obj("InGameUI");
		Gui("ScoreImg", 0.5f, 0.93f, 0.16f, 0.1f, ui).gameObject.AddComponent<GUISizeHandler>();
		Text("DisplayScore", 0.5f, 0.93f, "0", ui);
		// The timer text hangs under its TimeImg background, both at (0.7, 0.93).
		GameObject timer = Text("Timer", 0.7f, 0.93f, "", Gui("TimeImg", 0.7f, 0.93f, 0.12f, 0.1f, ui).gameObject).gameObject;
		Add<GameTimerHandler>(timer, "BaseColor", Color.white, "AlertColor", Color.red);
		Button("PauseButton", 0.95f, 0.92f, 0.06f, 0.1f, ui).AddComponent<ButtonScalingAnimation>();
		Button("CameraButton", 0.87f, 0.92f, 0.06f, 0.1f, ui);
		// Button sizes are fractions of the current screen: on a 1280 by 800 screen the jump
		// button is 128 by 128 pixels.
		Button("Jump Button", 0.9f, 0.15f, 0.1f, 0.16f, ui);
		GameObject stick = Button("MobileJoystick", 0.1f, 0.2f, 0.16f, 0.28f, ui);
		stick.AddComponent<Joystick>();
		// Neither overlay has a parent, and both start inactive.
		GameObject fade = Gui("FadeBG", 0.5f, 0.5f, 1f, 1f).gameObject, hint = Gui("TutorialText", 0.5f, 0.5f, 0.3f, 0.15f).gameObject;
		fade.SetActive(false);
		hint.SetActive(false);

		// The task page (counts 0-3) and the in-game task list (counts 4-7) that slides down from the top.
		GameObject popup = Obj("TaskPopUp"), list = Obj("TaskPageInGame", new Vector3(0.27f, 0.99f, 0f));
		// The task background covers 0.6 by 0.7 at the middle of the screen.
		Gui("TaskBG", 0.5f, 0.5f, 0.6f, 0.7f, popup);
		GUIText[] counts = new GUIText[8];
		GUITexture[] done = new GUITexture[8];
		for (int i = 0; i < 8; i++)
		{
			// Slots 0 to 3 are Task1 to Task4 in the popup, and slots 4 to 7 are InGameTask1 to
			// InGameTask4 in the list.
			string name = (i < 4 ? "Task" : "InGameTask") + (i % 4 + 1);
			// Popup rows step down 0.08 from 0.7 (0.7, 0.62, 0.54, 0.46); list rows step down 0.04
			// from 1.14 to 1.02, above the top of the screen.
			float x = i < 4 ? 0.55f : 0.3f, y = i < 4 ? 0.7f - 0.08f * i : 1.14f - 0.04f * (i - 4);
			counts[i] = Text(name, x, y, "", i < 4 ? popup : list);
			// Each done mark sits 0.05 left of its count and starts disabled.
			done[i] = Gui(name + "Done", x - 0.05f, y, 0.03f, 0.05f, i < 4 ? popup : list);
			done[i].enabled = false;
		}
		// TaskHandler was added before this GUI existed, so its marks are set here, in the same
		// slot order as counts.
		Set(tasks, "targetHideTexture", done);
		GameObject press = Gui("PressOk", 0.5f, 0.1f, 0.2f, 0.06f, popup).gameObject;
		press.SetActive(false);
		Add<TaskPage>(popup, "g_pressOk", press, "g_Btn_ok", Button("TaskOk", 0.5f, 0.22f, 0.12f, 0.12f, popup));
		// The arrow textures go in this order: down at 0, up at 1.
		Add<TaskInGamePage>(list, "g_Btn_Arrow", Button("TaskArrow", 0.27f, 0.95f, 0.06f, 0.06f, list), "g_Arrow", new[] { Tex("ArrowDown"), Tex("ArrowUp") });

		GameObject pause = Obj("PausePage"), close = Button("pause_Close", 0.75f, 0.72f, 0.06f, 0.1f, pause);
		close.AddComponent<ButtonScalingAnimation>();
		// Page returns the pairs flat, so paused[13] holds the value of the seventh pair,
		// mg_Sound, which is the PauseSound object.
		object[] paused = Page(pause, "mg_BG", "PauseBG", "mg_Title", "PauseTitle", "mg_TitleStrip", "PauseStrip",
			"mg_TitleGamePaused", "GamePaused", "mg_Retry", "pause_Retry", "mg_Home", "pause_Home", "mg_Sound", "PauseSound", "mg_MG", "PauseMoreGames");
		// The close button is made by Button with a scaling animation rather than by Page, so it
		// is set on the handler that Add returns.
		Set(Add<PausePageHandler>(pause, paused), "mg_Close", close);
		Add<mute>((GameObject)paused[13], "Mute", Tex("SoundOff"), "Unmute", Tex("SoundOn"));
		GameObject complete = Obj("LevelComplete");
		// LC_Strip ends in neither BG nor ScoreStrip, so Page makes it a small object below the
		// screen, while LC_ScoreStrip becomes the centred strip.
		Add<LevelCompleteHandler>(complete, Page(complete, "lc_BG", "LC_BG", "lc_Title", "LC_Title", "lc_TitleStrip", "LC_Strip", "lc_WatchVideo500", "LC_Video",
			"lc_ScoreStrip", "LC_ScoreStrip", "lc_Next", "LC_Next", "lc_Home", "LC_Home", "lc_Share", "LC_Share", "lc_MoreGame", "LC_MoreGames",
			"lc_ScoreDisplay", "LC_ScoreDisplay", "lc_TotalScoreDisplay", "LC_TotalDisplay", "lc_TimeBonusDisplay", "LC_BonusDisplay"));
		GameObject timeUp = Obj("TimeOut");
		Add<TimeUpHandler>(timeUp, Page(timeUp, "mg_BG", "TU_BG", "mg_Title", "TU_Title", "mg_TitleStrip", "TU_Strip", "mg_ScoreStrip", "TU_ScoreStrip",
			"mg_FB", "FB", "mg_Home", "TU_Home", "mg_Retry", "TU_Retry", "mg_MG", "TU_Moregames", "lc_WatchVideo500", "TU_Video",
			"lc_ScoreDisplay", "TU_ScoreDisplay", "lc_TotalScoreDisplay", "TU_TotalDisplay", "lc_TimeBonusDisplay", "TU_BonusDisplay"));
		GameObject achievements = Obj("AchievementPopUp"), instructions = Obj("Instructions");
		GameObject unlock = Gui("AchievementUnlock", 0.5f, 0.8f, 0.3f, 0.1f).gameObject;
		// The ten textures are Achievement1 to Achievement10, one for each entry of mTargets.
		Add<AchievementAnimationScript>(unlock, "mAchievementTextures", Textures("Achievement", 10));

		// The TextMesh score is made into a prefab and handed to GameplayManager as
		// _3DScoringText.
		GameObject score = Obj("Score");
		score.AddComponent<TextMesh>();
		score.AddComponent<MeshRenderer>().material = new Material((Shader)null);
		EngineHost.MakePrefab(score);
		// GameplayManager is added to the object made first, after every page and button it is
		// given exists; A_Close and I_Close are built inline under their pop-ups.
		GameplayManager manager = Add<GameplayManager>(game, "fadeBG", fade, "TutorialTexture", Textures("Tutorial", 6), "TutorialText", hint,
			"MobileJoystick", stick, "UIGUIText", counts, "AchievementUnlockHandler", unlock, "dLoadingPage", Obj("GameLoading"), "InGameUI", ui,
			"LevelComplete", complete, "TaskPageInGame", list, "PausePage", pause, "TimeOut", timeUp, "Instructions", instructions, "TaskPopUp", popup,
			"A_closeBtn", Gui("A_Close", 0.7f, 0.7f, 0.05f, 0.08f, achievements).gameObject, "AchievementPopUp", achievements,
			"I_Close", Gui("I_Close", 0.7f, 0.7f, 0.05f, 0.08f, instructions).gameObject, "_3DScoringText", score, "CameraObjScript", follow);
		// The goats are set as _Goat1 to _GoatN on the manager once it exists.
		for (int i = 1; i <= GlobalVariables.g_iTotalGoatCharacters; i++)
			Set(manager, "_Goat" + i, Goat(i));

		World(jungle);
	}

	// A button sized in pixels with a zero scale, as the round's buttons are: the tutorial pulses the
	// scale with the button's Animation and then sets it back to zero.
	static GameObject Button(string name, float x, float y, float w, float h, GameObject parent)
	{
		GUITexture g = Gui(name, x, y, 0f, 0f, parent);
		// The inset is centred on the point: w 0.06 on a screen 1280 wide gives 76.8 pixels, from
		// -38.4 to 38.4. It uses the screen size at build time, not the fixed layout that MenuGui
		// uses.
		g.pixelInset = new Rect(-w * Screen.width / 2f, -h * Screen.height / 2f, w * Screen.width, h * Screen.height);
		g.gameObject.AddComponent<Animation>();
		return g.gameObject;
	}

	// The fields of a page handler and their objects under the page: a full-screen background and a
	// score strip, which the handler fades in, and labels (names ending in Display) and buttons below
	// the screen, which it slides in.
	static object[] Page(GameObject page, params string[] fieldsAndNames)
	{
		// Even slots take the field names and odd slots the objects; an odd count throws once
		// fieldsAndNames[i + 1] is read past the end.
		object[] set = new object[fieldsAndNames.Length];
		for (int i = 0; i < set.Length; i += 2)
		{
			string name = fieldsAndNames[i + 1];
			set[i] = fieldsAndNames[i];
			// The checks run in order, so Display wins first, then BG, then ScoreStrip, and any
			// other name becomes a small object below the screen.
			set[i + 1] = name.EndsWith("Display") ? Text(name, 0.55f, -1f, "", page).gameObject
				: name.EndsWith("BG") ? Gui(name, 0.5f, 0.5f, 1f, 1f, page).gameObject
				: name.EndsWith("ScoreStrip") ? Gui(name, 0.5f, 0.55f, 0.4f, 0.3f, page).gameObject : Gui(name, 0.5f, -1f, 0.08f, 0.12f, page).gameObject;
		}
		return set;
	}

	static Texture2D[] Textures(string name, int count)
	{
		// Names count from 1, so Textures("Tutorial", 6) gives Tutorial1 to Tutorial6.
		Texture2D[] t = new Texture2D[count];
		for (int i = 0; i < count; i++)
			t[i] = Tex(name + (i + 1));
		return t;
	}

	static AnimationClip[] Clips(Animation animation, params string[] names)
	{
		AnimationClip[] clips = new AnimationClip[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			clips[i] = new AnimationClip();
			clips[i].name = names[i];
			// Each clip is added under its own name, so Play and IsPlaying can use that name, and
			// the array keeps the order of names for the c[k] lookups.
			animation.AddClip(clips[i], names[i]);
		}
		return clips;
	}

	// Goat i, inactive until GameplayManager.Awake keeps the chosen one: its body, clips, dust, the
	// camera's look-at and angle points, and the arrow to the nearest task object.
	static GameObject Goat(int i)
	{
		GameObject goat = Obj("Goat" + i);
		goat.tag = "Player";
		// Frozen rotation stops collisions from tipping or spinning the goat's body.
		goat.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		BoxCollider body = goat.AddComponent<BoxCollider>();
		// The box runs from y 0 to 1 and 1.2 along z, so its base is at the goat's origin; it is
		// also the only entry of mc_Colliders.
		body.center = new Vector3(0f, 0.5f, 0f);
		body.size = new Vector3(0.6f, 1f, 1.2f);
		Animation animation = goat.AddComponent<Animation>();
		// The index order matters below: c[6] horse_walk becomes the walk, and c[8] horse_trot
		// becomes the run.
		AnimationClip[] c = Clips(animation, "Idle1", "Idle2", "Idle3", "Surprised", "Attack1", "Jump", "horse_walk", "WalkBack", "horse_trot", "TurnLeft", "TurnRight");
		GameObject[] dust = { Obj("Dust1", goat), Obj("Dust2", goat) };
		foreach (GameObject d in dust)
		{
			d.AddComponent<ParticleSystem>();
			d.SetActive(false);
		}
		Add<CharacterController1>(goat, "Idle1_Animation", c[0], "Idle2_Animation", c[1], "Idle3_Animation", c[2], "Surprised_Animation", c[3],
			"Attack1_Animation", c[4], "Jump_Animation", c[5], "Walk_Animation", c[6], "WalkBack_Animation", c[7], "Run_Animation", c[8],
			"TurnLeft_Animation", c[9], "TurnRight_Animation", c[10], "m_Animation", animation, "Particle1", dust[0], "Particle2", dust[1],
			"_GoatMat", new Material((Shader)null), "GoatTextures", new Texture[] { Tex("Goat" + i) }, "mc_Colliders", new Collider[] { body });
		goat.AddComponent<GoatCollisionController>();
		// CamLookAt is 1 above the goat, and carAngle is 3 behind it and 1.5 above it.
		Obj("CamLookAt", new Vector3(0f, 1f, 0f), goat);
		Obj("carAngle", new Vector3(0f, 1.5f, -3f), goat);
		Obj("Arrow", new Vector3(0f, 2.2f, 0f), goat).AddComponent<ArrowScript>();
		goat.SetActive(false);
		return goat;
	}

	// A breakable prop: ObjectID on the root, two pieces with the tag the goat's collisions look for
	// (the first also named as the tag, which the village's arrow looks for) and a break particle.
	static GameObject Prop(string tag, eOBJECT_TYPE type, Vector3 at, GameObject parent)
	{
		GameObject root = Obj(tag + "Prop", at, parent);
		// For the tag FruitShop, the root is FruitShopProp and the pieces are FruitShop and
		// FruitShopPiece, 0.3 to each side and 0.5 up.
		GameObject[] pieces = { Obj(tag, at + new Vector3(-0.3f, 0.5f, 0f), root), Obj(tag + "Piece", at + new Vector3(0.3f, 0.5f, 0f), root) };
		foreach (GameObject p in pieces)
		{
			p.tag = tag;
			p.transform.localScale = new Vector3(0.6f, 1f, 1f);
			// The pieces get colliders but no Rigidbody.
			p.AddComponent<BoxCollider>();
		}
		GameObject particle = Obj("BreakParticle", at, root);
		particle.AddComponent<ParticleSystem>();
		particle.SetActive(false);
		Add<ObjectID>(root, "mObjectType", type, "mg_Particle", particle, "objChildren", pieces);
		return root;
	}

	// The ground, the task props in a row ahead of the goat (the theme's first task first), a human to
	// its left, an enemy goat to its right, an AI car on its path and the scene effects.
	static void World(bool jungle)
	{
		GameObject ground = Obj("Ground", new Vector3(0f, -0.5f, 0f));
		// A unit box scaled to 400 by 1 by 400 and centred at y -0.5 puts the top of the ground at
		// y 0.
		ground.transform.localScale = new Vector3(400f, 1f, 400f);
		ground.AddComponent<BoxCollider>();
		// tags, types and prefabs are read by the same index, so each must hold five entries.
		string[] tags = jungle ? new[] { "Sunflower", "BananaTree", "RedFlower", "GreenPlant", "SmallPlants" } : new[] { "FruitShop", "Cart", "BananaTree", "Sunflower", "WoodenBox" };
		eOBJECT_TYPE[] types = jungle
			? new[] { eOBJECT_TYPE.JUNGLE_SUNFLOWER, eOBJECT_TYPE.JUNGLE_BANANA_TREE, eOBJECT_TYPE.JUNGLE_REDFLOWER, eOBJECT_TYPE.JUNGLE_GREENPLANT, eOBJECT_TYPE.JUNGLE_SMALLPLANT }
			: new[] { eOBJECT_TYPE.FRUIT_SHOP, eOBJECT_TYPE.CART, eOBJECT_TYPE.BANANA_TREE, eOBJECT_TYPE.SUNFLOWER, eOBJECT_TYPE.WOODENBOX };
		string[] prefabs = { "mp_FruitBox", "mp_Cart", "mp_BananaTree", "mp_SunFlower", "mp_WoodenBox" };
		GameObject handler = Obj("ObjectsHandler");
		ObjectsHandler objects = handler.AddComponent<ObjectsHandler>();
		for (int i = 0; i < tags.Length; i++)
		{
			// The row positions are z 5, 10, 15, 20 and 25, so the first tag's prop stands 5 ahead
			// of the origin.
			Prop(tags[i], types[i], new Vector3(0f, 0f, 5f + 5f * i), handler);
			// A second copy, at the origin with no parent, becomes the prefab set on
			// ObjectsHandler under the field with the same index.
			GameObject prefab = Prop(tags[i], types[i], Vector3.zero, null);
			EngineHost.MakePrefab(prefab);
			Set(objects, prefabs[i], prefab);
		}

		GameObject man = Obj("Villager", new Vector3(-5f, 1f, 0f)), blood = Obj("BloodParticle");
		man.tag = "Character";
		man.AddComponent<CapsuleCollider>();
		man.AddComponent<Animator>();
		// Hips holds the villager's only Rigidbody.
		Obj("Hips", man).AddComponent<Rigidbody>();
		blood.AddComponent<ParticleSystem>();
		// The blood particle is made into a prefab for HumoidCollision.
		EngineHost.MakePrefab(blood);
		Add<HumoidCollision>(man, "BloodParticle", blood);
		man.AddComponent<RagdollController>();
		man.AddComponent<CharacterAnimator>();

		GameObject enemy = Obj("EnemyGoat", new Vector3(5f, 0.5f, 0f));
		enemy.tag = "EnemyGoat";
		// Spine holds the enemy's only Rigidbody, at the enemy's own position.
		Obj("Spine", enemy.transform.position, enemy).AddComponent<Rigidbody>();
		Animation animation = enemy.AddComponent<Animation>();
		AnimationClip[] c = Clips(animation, "Idle1", "Idle2", "Idle3", "Idle4", "Idle5", "Eat", "Roar");
		Add<EnemyGoatCharacter>(enemy, "m_Animtion", animation, "_boxCollider", enemy.AddComponent<BoxCollider>(), "idleAnimation1", c[0], "idleAnimation2", c[1],
			"idleAnimation3", c[2], "idleAnimation4", c[3], "idleAnimation5", c[4], "eatAnimtion", c[5], "roarAniamtion", c[6]);

		GameObject car = Obj("Car", new Vector3(20f, 0.5f, 30f));
		car.tag = "Car";
		car.AddComponent<BoxCollider>();
		car.AddComponent<ObjectRotationScript>();
		// The waypoints trace a 10 by 10 square whose last corner, (20, 0.5, 30), is where the car
		// starts.
		Add<hoMove>(car, "waypoints", new[] { new Vector3(30f, 0.5f, 30f), new Vector3(30f, 0.5f, 40f), new Vector3(20f, 0.5f, 40f), new Vector3(20f, 0.5f, 30f) }, "speed", 6f);
		car.AddComponent<CarAIMovementController>();

		GameObject lantern = Obj("Lantern", new Vector3(-3f, 2f, 4f)), sun = Obj("Sun", new Vector3(0f, 50f, 0f));
		lantern.AddComponent<Light>();
		lantern.AddComponent<CandleLight>();
		sun.AddComponent<Light>();
		// The two cookies are empty cubemaps.
		Add<CycleCookiesTimer>(sun, "cookies", new Cubemap[] { new Cubemap(), new Cubemap() });
		GameObject fountain = Obj("Fountain", new Vector3(-6f, 0f, 12f)), bell = Obj("Bell", new Vector3(0f, 12f, 60f));
		foreach (GameObject go in new[] { fountain, bell })
		{
			go.AddComponent<ParticleSystem>();
			// The fountain and the bell get audio sources that do not play on awake.
			go.AddComponent<AudioSource>().playOnAwake = false;
		}
		Add<TriggerParticlesTimer>(fountain, "delay", 1f, "interval", 3f);
		// Scaling the bell's box to 20 by 10 gives a tap a large collider to hit.
		bell.transform.localScale = new Vector3(20f, 10f, 1f);
		bell.AddComponent<BoxCollider>();
		bell.AddComponent<TriggerParticlesTouch>();
		bell.AddComponent<TriggerSoundTouch>();
		Add<Rotate>(Obj("Windmill", new Vector3(8f, 3f, 20f)), "speed", 30f);
		if (jungle)
			Obj("Hippo", new Vector3(-8f, 0f, 20f)).AddComponent<hippoScript>();
	}
}
