/*
 * Each test starts a round through RoundTest, drives the goat with held keys, taps, the mouse or
 * direct calls, and then checks the objects, animations, scores and PlayerPrefs values that the
 * round's scripts leave. PlayerPrefs written before StartRound choose the task or seed achievement
 * counts, so they must come first. The timed holds and waits depend on the layout the Round
 * builder makes: the fruit shop 5 ahead, the villager to the left, the enemy goat to the right and
 * the car far off.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The goat in a round: control, props, people and cars, achievements, camera views, scene effects.
/// </summary>
public class GoatTests : RoundTest
{
	static int Saved(string key)
	{
		// GetInt returns 0 for a key that was never set.
		return PlayerPrefs.GetInt(key);
	}

	[Fact]
	public void KeysAndJoystickMoveAndTurnTheGoatAndTheJumpButtonJumps()
	{
		StartRound();
		Transform goat = CharacterController1.Instance.transform;
		Animation animation = goat.GetComponent<Animation>();
		Program.Hold("RightArrow", 0.5f);
		// Half a second of right arrow gives 35 to 40 degrees, a turn rate of about 70 to 80
		// degrees a second, which the other tests' holds rely on.
		Assert.InRange(goat.eulerAngles.y, 35f, 40f);
		EngineHost.KeyDown(KeyCode.UpArrow);
		Wait(0.2f);
		// horse_trot is the goat's run clip, and Dust1 is its dust.
		Assert.True(animation.IsPlaying("horse_trot"));
		Assert.True(Find("Dust1") != null);
		Assert.InRange(goat.position.x, 4f, 6f);
		EngineHost.KeyUp(KeyCode.UpArrow);
		Wait(0.1f);
		Assert.Contains(new[] { "Idle1", "Idle2", "Idle3", "Surprised" }, animation.IsPlaying);

		Rect stick = Find("MobileJoystick").GetComponent<GUITexture>().GetScreenRect();
		// Pressing 15% of the stick's height above its centre gives a walk rather than a run, and
		// the walk covers 1.2 to 1.8 in a second.
		EngineHost.MousePosition = stick.center + new Vector2(0f, stick.height * 0.15f);
		EngineHost.MouseDown(0);
		Vector3 from = goat.position;
		Wait(1);
		Assert.True(animation.IsPlaying("horse_walk"));
		Assert.InRange(Vector3.Distance(from, goat.position), 1.2f, 1.8f);
		EngineHost.MouseUp(0);

		Tap("Jump Button");
		Assert.True(animation.IsPlaying("Attack1"));
		from = goat.position;
		Program.Hold("UpArrow", 0.2f);
		// While Attack1 plays, the up arrow does not move the goat.
		Assert.InRange(Vector3.Distance(from, goat.position), 0f, 0.01f);
	}

	[Fact]
	public void RunningIntoAPropBreaksItAndScoresIt()
	{
		// taskIndex is written before StartRound so that the round reads it.
		PlayerPrefs.SetInt("taskIndex", 3);
		StartRound();
		Program.Hold("UpArrow", 0.1f);
		ObjectID shop = Find("FruitShopProp").GetComponent<ObjectID>();
		// Breaking the prop adds a Rigidbody to each piece and activates the particle.
		Assert.True(shop.objChildren.All(piece => piece.GetComponent<Rigidbody>() != null));
		Assert.True(shop.mg_Particle.activeSelf);
		Assert.Equal("+20", Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal("20", Text("DisplayScore"));
	}

	[Fact]
	public void HittingAHumanKnocksItDownAndScoresAndAnEnemyGoatFallsAsARagdoll()
	{
		StartRound();
		GameObject man = Find("Villager"), enemy = Find("EnemyGoat");
		man.GetComponent<CharacterAnimator>().run = true;
		Wait(0.1f);
		Assert.True(man.GetComponent<Animator>().GetBool("run"));
		// At 70 to 80 degrees a second, 1.25 s turns the goat about 90 degrees to face the
		// villager at x -5.
		Program.Hold("LeftArrow", 1.25f);
		Program.Hold("UpArrow", 0.2f);
		Assert.False(man.GetComponent<Animator>().enabled);
		Assert.False(man.GetComponentsInChildren<Rigidbody>()[0].isKinematic);
		Assert.NotNull(Find("BloodParticle(Clone)"));
		Assert.Equal(20, Saved(GlobalVariables.g_sCurrentScore));
		Wait(2);
		// The struck villager is destroyed within 2 s.
		Assert.True(man == null);

		Assert.True(enemy.GetComponentsInChildren<Rigidbody>()[0].isKinematic);
		// A further 2.55 s turns about 180 degrees, toward the enemy goat at x 5.
		Program.Hold("RightArrow", 2.55f);
		Program.Hold("UpArrow", 0.4f);
		Assert.True(enemy.GetComponent<EnemyGoatCharacter>().mb_IsCollided);
		Assert.False(enemy.GetComponentsInChildren<Rigidbody>()[0].isKinematic);
		Assert.False(enemy.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TheCarDrivesItsPathWhileTheGoatIsWithinFiftyButNotTen()
	{
		StartRound();
		Transform car = Find("Car").transform, goat = CharacterController1.Instance.transform;
		Vector3 at = car.position;
		Wait(1);
		Assert.NotEqual(at, car.position);
		foreach (float away in new[] { 8f, 60f, 30f })
		{
			// The goat is placed straight behind the car; of 8, 60 and 30, only 30 is within 50
			// and not within 10.
			goat.position = car.position - new Vector3(0f, 0f, away);
			// The first wait gives the car time to react before its position is sampled.
			Wait(0.2f);
			at = car.position;
			Wait(0.5f);
			Assert.Equal(away == 30f, at != car.position);
		}
	}

	[Fact]
	public void TheCameraButtonCyclesThreeViewsAndTheArrowPointsAtTheNearestTaskObject()
	{
		StartRound();
		SmooothCamera view = Camera.main.GetComponent<SmooothCamera>();
		var views = new List<(float, float, float)>();
		for (int i = 0; i < 4; i++)
		{
			views.Add((view.distance, view.height, Find("CamLookAt").transform.localEulerAngles.y));
			Tap("CameraButton");
		}
		// The fourth sample equals the first, so three taps cycle through every view, and the
		// third view turns the look-at point to 350 degrees.
		Assert.Equal(new[] { (3f, 1.5f, 0f), (2f, 0.7f, 0f), (4f, 1.25f, 350f), (3f, 1.5f, 0f) }, views);

		Transform arrow = Find("Arrow").transform;
		Vector3 toShop = (Find("FruitShop").transform.position - arrow.position).normalized;
		// A dot product near 1 means the arrow faces the FruitShop piece, the nearest task object.
		Assert.InRange(Vector3.Dot(arrow.forward, toShop), 0.999f, 1.001f);
	}

	[Fact]
	public void SceneEffectsRunAndTheBellAnswersATap()
	{
		PlayerPrefs.SetInt("taskIndex_Jungle", 1);
		StartRound("Jungle_Theme");
		Wait(2);
		Assert.Null(Find("Hippo"));
		Assert.True(Find("Fountain").GetComponent<ParticleSystem>().isPlaying);
		Assert.NotEqual(0f, Find("Windmill").transform.eulerAngles.y);
		Assert.Equal(0.35f, Find("Lantern").GetComponent<Light>().color.b);
		Assert.NotNull(Find("Sun").GetComponent<Light>().cookie);
		GameObject bell = Find("Bell");
		Assert.False(bell.GetComponent<AudioSource>().isPlaying);
		// The tap lands on the bell's large collider.
		Program.Tap(new Vector2(640f, 700f));
		Assert.True(bell.GetComponent<AudioSource>().isPlaying);
		Assert.True(bell.GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void APropScoresOnlyItsFirstHit()
	{
		PlayerPrefs.SetInt("taskIndex", 3);
		StartRound();
		for (int i = 0; i < 3; i++)
		{
			Program.Hold("UpArrow", 0.1f);
			Program.Hold("DownArrow", 0.2f);
		}
		// The type name is logged once, although the goat runs into the shop three times.
		Assert.Single(output, line => line == "FRUIT_SHOP");
		Assert.Equal(20, Saved(GlobalVariables.g_sCurrentScore));
	}

	[Fact]
	public void EachObjectTypeScoresItsPoints()
	{
		PlayerPrefs.SetInt("taskIndex", 3);
		StartRound();
		GameplayManager game = GameplayManager.Instance;
		int score = 0;
		void Scores(int points, System.Action hit)
		{
			hit();
			Assert.Equal(score += points, Saved(GlobalVariables.g_sCurrentScore));
		}
		// true scores 25 and false 20, the same amount the villager hit saved in the human test.
		Scores(25, () => game.ScoringForCarAndHumanHit(true));
		Scores(20, () => game.ScoringForCarAndHumanHit(false));
		Scores(20, game.ScoringForGoatCollsion);
		var points = new Dictionary<eOBJECT_TYPE, int> {
			{ eOBJECT_TYPE.FRUIT_SHOP, 20 }, { eOBJECT_TYPE.CART, 10 }, { eOBJECT_TYPE.CART_WHEEL, 15 }, { eOBJECT_TYPE.BANANA_TREE, 10 },
			{ eOBJECT_TYPE.SUNFLOWER, 5 }, { eOBJECT_TYPE.REDFLOWER, 10 }, { eOBJECT_TYPE.WOODENBOX, 5 }, { eOBJECT_TYPE.WOODEN_BOX_2, 5 },
			{ eOBJECT_TYPE.WATERMELON_BOX, 10 }, { eOBJECT_TYPE.MANGO_BOX, 5 }, { eOBJECT_TYPE.FENCE, 10 }, { eOBJECT_TYPE.GRAPES, 10 },
			{ eOBJECT_TYPE.PUMPKIN, 5 }, { eOBJECT_TYPE.WOOD, 10 }, { eOBJECT_TYPE.BARREL, 5 }, { eOBJECT_TYPE.POT, 10 },
			{ eOBJECT_TYPE.JUNGLE_SMALLPLANT, 10 }, { eOBJECT_TYPE.JUNGLE_GREENPLANT, 5 }, { eOBJECT_TYPE.CITY_MAILBOX, 15 } };
		foreach (var type in points)
		{
			Scores(type.Value, () => game.onObjectCollided(type.Key, Vector3.zero));
			// The newest TextMesh shows each score.
			Assert.Equal("+" + type.Value, Object.FindObjectsOfType<TextMesh>().Last().text);
		}
		// Once the round is over, people and cars no longer score; objects still do.
		Scores(0, () => game.ScoringForCarAndHumanHit(true));
		Scores(5, () => game.onObjectCollided(eOBJECT_TYPE.CABBAGE, Vector3.zero));
	}

	[Fact]
	public void ABrokenPropComesBackWholeOnlyWhenTheGoatIsFarAndItIsOutOfView()
	{
		PlayerPrefs.SetInt("taskIndex", 3);
		StartRound();
		Program.Hold("UpArrow", 0.1f);
		GameObject shop = Find("FruitShopProp");
		Transform goat = CharacterController1.Instance.transform;
		foreach (float z in new[] { 30f, -40f, 50f })
		{
			goat.position = new Vector3(0f, 0f, z);
			Wait(0.5f);
			// The prop is at z 5, so the goat is 25 away at z 30 and 45 away at both -40 and 50,
			// yet only at 50, with the prop behind the goat and camera, is it replaced.
			Assert.Equal(z == 50f, shop == null);
			Assert.Equal(z == 50f, Find("FruitShopProp(Clone)") != null);
		}
		ObjectID fresh = Find("FruitShopProp(Clone)").GetComponent<ObjectID>();
		// The clone returns to the prop's place at z 5, whole and not collided.
		Assert.Equal(new Vector3(0f, 0f, 5f), fresh.transform.position);
		Assert.False(fresh.mb_ISCollided);
		Assert.True(fresh.objChildren.All(piece => piece.GetComponent<Rigidbody>() == null));
	}

	[Fact]
	public void AchievementsUnlockAtTheirTargetsAndThenStopCounting()
	{
		int[] targets = { 100, 500, 50, 5, 10, 5, 10, 5, 5, 10 };
		for (int i = 0; i < targets.Length; i++)
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + (i + 1), targets[i] - (i % 2));
		PlayerPrefs.SetInt("taskIndex", 3);
		StartRound();
		for (int i = 0; i < targets.Length; i++)
			Assert.Equal(1 - i % 2, Saved(GlobalVariables.g_sAchievementBool + (i + 1)));
		// Slot 9, the last one unlocked at the start, is the one shown.
		Assert.Equal("Achievement9", Find("AchievementUnlock").GetComponent<GUITexture>().texture.name);
		Program.Hold("UpArrow", 0.1f);
		// One prop hit raises slot 4 from 4 to its target of 5 and unlocks it.
		Assert.Equal(targets[3], Saved(GlobalVariables.g_sAchievementCurVal + "4"));
		Assert.Equal(1, Saved(GlobalVariables.g_sAchievementBool + "4"));
		Assert.Equal("Achievement4", Find("AchievementUnlock").GetComponent<GUITexture>().texture.name);
		// Slot 1 stays at 100 once it is unlocked.
		Assert.Equal(100, Saved(GlobalVariables.g_sAchievementCurVal + "1"));
		Wait(3);
		Assert.Null(Find("AchievementUnlock"));
	}
}
