/*
 * Builds each scene's objects when the engine's build callback passes a scene name. An unknown
 * name builds nothing. Splash creates the achievement banner, the back-button controller and the
 * instantiated sound manager. The three play modes share Mode<T>: cameras, HUD, manager, ball
 * thrower, power-ups, dialogue, help screen, trail and idle collider. Each mode then adds six
 * targets in the same zigzag row. Every component that gets a prefab reads it from the Prefabs
 * fields or Engine.prefabs, so Prefabs.Create must have run first.
 */
using UnityEngine;

/// <summary>Each scene's objects: only what its scripts look up, reference or sit on.</summary>
public static class Scenes
{
	public static void Build(string name)
	{
		switch (name)
		{
		case "Splash": Splash(); break;
		case "MainMenu": MainMenu(); break;
		case "SmashMode": SmashMode(); break;
		case "KnockMode": KnockMode(); break;
		case "Century": Century(); break;
		case "Social": Social(); break;
		case "Spheres": Spheres(); break;
		}
	}

	/// <summary>The splash, and what lives for the whole run.</summary>
	static void Splash()
	{
		// An orthographic size of 100 fits the 300×200 quads used by the pages.
		Make.Camera("Main Camera", 0, 0, -100, true, 100);
		Make.Quad("Splash", null, 0, 0, 0, 300, 200, "splash1").AddComponent<SplashScript>();

		GameObject ach = Make.Obj("AchievementController", null, 0, 0, 0);
		ach.tag = "AchievementsController";
		AchievementController a = ach.AddComponent<AchievementController>();
		// The banner sits at y 216 with its two texts 8 units above and below its centre.
		// SetActiveRecursively(false) keeps it and both texts hidden until the controller shows
		// them.
		a.Achievement = Make.Quad("Achievement", ach.transform, 0, 216, -5, 200, 40, "AchievementBanner");
		a.AchText = Make.Text("AchText", a.Achievement.transform, 0, 8, -1, string.Empty);
		a.AchDescription = Make.Text("AchDescription", a.Achievement.transform, 0, -8, -1, string.Empty);
		a.stayTimer = 3f;
		a.Achievement.SetActiveRecursively(false);

		Make.Obj("BackButtonController", null, 0, 0, 0).AddComponent<BackButtonController>();
		Make.Obj("GSOpenFeintManager", null, 0, 0, 0).AddComponent<GSOpenFeintManager>();
		// This reads the prefab by name, so it throws if Prefabs.Create hasn't registered
		// SoundManager.
		Object.Instantiate(Engine.prefabs["SoundManager"]);
	}

	static PageController Pages(string state, GameObject mainGame)
	{
		GameObject g = Make.Obj("PageController", null, 0, 0, 0);
		g.tag = "PageController";
		PageController p = g.AddComponent<PageController>();
		p.settingsPrefab = Prefabs.Settings;
		p.RewardsPrefab = Prefabs.Rewards;
		p.helpPref = Prefabs.Help;
		p.creditPref = Prefabs.Credits;
		p.loadPref = Prefabs.Loading;
		p.mainGame = mainGame;
		// Pages takes a state and a root. The main menu passes "MainMenu" and its own root; the
		// play modes pass an empty state and null.
		p.currentState = state;
		return p;
	}

	static void MainMenu()
	{
		Make.Camera("Main Camera", 0, 0, -100, true, 100);
		GameObject menu = Make.Obj("MainMenu", null, 0, 0, 0);
		Transform t = menu.transform;
		Make.Page("MainMenuBG", t, 0, 0, 300, 200, "MainMenuBG", false).transform.localPosition = new Vector3(0, 0, 1);
		Make.Page("SmashButton", t, -90, 40, 60, 30, "SmashButton", true);
		Make.Page("KnockButton", t, 0, 40, 60, 30, "KnockButton", true);
		Make.Page("CentuaryButton", t, 90, 40, 60, 30, "CentuaryButton", true);
		Make.Page("SettingsButton", t, -90, -20, 60, 30, "SettingsButton", true);
		Make.Page("OpenfeintButton", t, 0, -20, 60, 30, "OpenfeintButton", true);
		Make.Page("BuyButton", t, 90, -20, 60, 30, "BuyButton", true);
		Make.Page("Facebook", t, -120, -80, 30, 20, "Facebook", true);
		Make.Page("Twitter", t, -70, -80, 30, 20, "Twitter", true);
		Make.Page("MoreGames", t, 0, -80, 30, 20, "MoreGames", true);
		Make.Page("Don2", t, 60, -80, 30, 20, "Don2", true);
		Make.Page("Route66", t, 120, -80, 30, 20, "Route66", true);
		Pages("MainMenu", menu);
		Make.Sounds();
	}

	/// <summary>What the three modes share: both cameras, the HUD, the manager, the thrower, power-ups,
	/// the remarks, the first-play help, the trail and the idle collider.</summary>
	static void Mode<T>(string help, string timerText) where T : MonoBehaviour
	{
		// The perspective game camera is at (0, 3, -10). The pause camera looks at the PauseMenu
		// prefab at x 500 and starts inactive, so Camera.main finds the game camera even though
		// both carry the MainCamera tag.
		GameObject main = Make.Camera("MainCam", 0, 3, -10, false, 0);
		GameObject pause = Make.Camera("PauseMenuCam", 500, 0, -100, true, 100);
		pause.active = false;

		GameObject hud = Make.Obj("HUD", null, 0, 0, 0);
		Make.Text("ScoreNumber", hud.transform, 6, 8, 5, "0");
		Make.Text("Timer", hud.transform, -6, 8, 5, timerText).gameObject.AddComponent<TimerCentury>();

		GameObject manager = Make.Obj("GameManager", null, 0, 0, 0);
		T m = manager.AddComponent<T>();
		Texture pauseTexture = Make.Tex("pause");
		// T is only constrained to MonoBehaviour, so each known manager type is tested and filled
		// in separately. Any other T would get no cameras and no pause texture.
		if (m is GameManager) { GameManager g = m as GameManager; g.MainCam = main; g.PauseMenuCam = pause; g.pauseTexture = pauseTexture; }
		if (m is GameManager_Knock) { GameManager_Knock g = m as GameManager_Knock; g.MainCam = main; g.PauseMenuCam = pause; g.pauseTexture = pauseTexture; }
		if (m is GameManager_CenturyLatest) { GameManager_CenturyLatest g = m as GameManager_CenturyLatest; g.MainCam = main; g.PauseMenuCam = pause; g.pauseTexture = pauseTexture; }

		BallGenerator b = Make.Obj("BallGenerator", null, 0, 0, 0).AddComponent<BallGenerator>();
		b.ballPref = Prefabs.Ball;
		b.eggPref = Prefabs.Egg;
		b.tomatoPref = Prefabs.Tomato;
		b.orangePref = Prefabs.Orange;
		// Balls start their trigger at y -4 and use depth -3.
		b.triggerPos = new Vector3(0, -4, 0);
		b.zPos = -3;

		PowerUps();

		GameObject dialog = Make.Obj("DialogManager", null, 0.1984163f, 9.954412f, -7.890817f);
		dialog.tag = "DialogManager";
		DialogueController d = dialog.AddComponent<DialogueController>();
		d.character = Make.Quad("Character", dialog.transform, -1, 0, 0, 1, 1, "Happy");
		d.DialogGO = Make.Quad("Dialog", dialog.transform, 1, 0, 0, 2, 1, "greatShot");

		GameBootHelpScreen h = Make.Obj("GameBootHelpScreen", null, 0, 0, 0).AddComponent<GameBootHelpScreen>();
		h.centuryHelp = Make.Tex("help_1");
		h.knockHelp = Make.Tex("help_2");
		h.smashHelp = Make.Tex("help_3");
		h.skip = Make.Tex("skip");
		h.tutor = Make.Obj("Tutor", null, 0, 0, 0);
		// The tutor overlay shows the mode's own help texture and starts inactive.
		h.tutor.AddComponent<GUITexture>().texture = Make.Tex(help);
		h.tutor.active = false;

		GameObject trail = Make.Obj("Trail", null, 0, 0, 0);
		trail.AddComponent<TrailRenderer>();
		trail.AddComponent<MoveWithMouse>();

		// The idle trigger, 40×2×20 at y -7, lies below the thrower's trigger point at y -4.
		Make.Box(Make.Obj("IdleBallCollider", null, 0, -7, 3), 40, 2, 20, true).gameObject.AddComponent<IdleBallCollider>();
		Pages(string.Empty, null);
		Make.Sounds();
	}

	static void SmashMode()
	{
		Mode<GameManager>("help_3", "59");
		GameObject boards = Make.Obj("Boards", null, 0, 4, 25);
		for (int i = 1; i <= 6; i++)
		{
			// For i from 1 to 6, x runs -10, -6, -2, 2, 6, 10, and y alternates between 3 for odd
			// i and 0 for even i, all at the Boards depth of 25.
			GameObject g = Make.Obj("Board" + i, boards.transform, -10 + 4 * (i - 1), (i % 2) * 3, 0);
			g.tag = "TargetBall";
			g.transform.localScale = new Vector3(3, 3, 1);
			g.AddComponent<Renderer>();
			Make.Box(g, 1, 1, 1, false);
			g.AddComponent<SmashBoard>().boardNumber = i;
			AnimationComponent a = g.AddComponent<AnimationComponent>();
			// The texture name, Cball_1 to Cball_6, is set on the TextureComponent found on the
			// same object.
			a.GetComponent<TextureComponent>()._texture = "Cball_" + i;
			// A sheet of 4 columns by 2 rows holds 8 frames. The "hit" clip plays frames 1 to 8
			// and doesn't start on its own.
			a.totalColumns = 4;
			a.totalRows = 2;
			a.totalFrames = 8;
			a.playAutomatically = false;
			a.animations = new _Animation[] { new _Animation { _name = "hit", _startFrame = 1, _endFrame = 8 } };
		}
		GameObject wall = Make.Obj("BackWall", null, 0, 0, 45);
		// The back wall is a trigger at z 45, 100 by 100 units, behind the boards at z 25.
		Make.Box(wall, 100, 100, 2, true);
		wall.AddComponent<TargetManager>();
		Backdrop();
	}

	/// <summary>The breakable backdrop behind the boards.</summary>
	static void Backdrop()
	{
		GameObject back = Make.Obj("Backdrop", null, 0, 0, 38);
		ChangeWinMaterial c = back.AddComponent<ChangeWinMaterial>();
		c.windowsMaterial = new Material("windows");
		// All four particle fields share the one Particle prefab.
		c.potParticle = c.glassParticle = c.catParticle = c.birdParticle = Prefabs.Particle;
		string[] names = { "win1", "winL2", "plant1", "bucket1", "cat1", "bird1", "scooter1", "cat2", "bird2", "cat3", "bird3" };
		for (int i = 0; i < names.Length; i++)
			Make.Quad(names[i], back.transform, -20 + 4 * i, (i % 3) * 3 - 2, 0, 2, 2, names[i].TrimEnd('1', '2', '3'));
		// Only the bucket gets a collision sound, named Ball_hit.
		back.transform.FindChild("bucket1").gameObject.AddComponent<ColliderSoundHandler>().soundName = "Ball_hit";
	}

	static void KnockMode()
	{
		Mode<GameManager_Knock>("help_2", string.Empty);
		GameObject piggies = Make.Obj("Piggies", null, 0, 4, 25);
		Gratification g = piggies.AddComponent<Gratification>();
		g.gratificationPref = Prefabs.Picture;
		g.textureArray = Make.Texs("gratification_", 6);
		for (int i = 1; i <= 6; i++)
		{
			// The piggies follow the board layout. Their textures run piggy_1 to piggy_6, and
			// their boxes are triggers, unlike the solid smash boards.
			GameObject p = Make.Quad("Piggy" + i, piggies.transform, -10 + 4 * (i - 1), (i % 2) * 3, 0, 3, 3, "piggy_" + i);
			p.tag = "TargetBall";
			Make.Box(p, 1, 1, 1, true);
			TargetBoardScript t = p.AddComponent<TargetBoardScript>();
			t.boardNumber = i;
			t.piggyBlastPref = Prefabs.Blast;
			t.coinPref = Prefabs.Coin;
		}
	}

	static void Century()
	{
		Mode<GameManager_CenturyLatest>("help_1", "00:00");
		GameObject level = Make.Obj("LevelBalls", null, 0, 4, 20);
		Gratification g = level.AddComponent<Gratification>();
		g.gratificationPref = Prefabs.Picture;
		g.textureArray = Make.Texs("gratification_", 6);
		for (int i = 1; i <= 6; i++)
		{
			GameObject b = Make.Obj("LevelBall" + i, level.transform, -10 + 4 * (i - 1), (i % 2) * 3, 0);
			b.tag = "TargetBall";
			b.transform.localScale = new Vector3(3, 3, 3);
			Rigidbody r = b.AddComponent<Rigidbody>();
			// With gravity off and position frozen, the level balls stay in place while still
			// having a rigidbody for contacts.
			r.useGravity = false;
			r.constraints = RigidbodyConstraints.FreezePosition;
			b.AddComponent<SphereCollider>();
			// The number quad at local z -1 sits in front of its ball.
			Make.Quad("Number", b.transform, 0, 0, -1, 2, 2, "ball_" + i);
			ScoreLevelBallMovement s = b.AddComponent<ScoreLevelBallMovement>();
			s.ballNumber = i;
			s.blastPref = Prefabs.Blast;
		}
		// Both banners share one spot and start with their renderer off, so neither shows until
		// its script turns it on.
		Make.Quad("HalfCenturyBanner", null, 0, 6, 10, 8, 3, "halfcentury").AddComponent<ShowHalfCentury>().renderer.enabled = false;
		Make.Quad("CenturyBanner", null, 0, 6, 10, 8, 3, "century").AddComponent<ShowCentury>().renderer.enabled = false;
	}

	static void PowerUps()
	{
		PowerUpGenerator p = Make.Obj("PowerUpGenerator", null, 0, 0, 0).AddComponent<PowerUpGenerator>();
		p.powerUpPref = Prefabs.PowerUp;
		// The power-up textures, in order, are life, time, freeze and split.
		p.powerUpTexture = new Texture[] { Make.Tex("power_life"), Make.Tex("power_time"), Make.Tex("power_freeze"), Make.Tex("power_split") };
	}

	static void Social()
	{
		Make.Camera("Main Camera", 0, 0, -100, true, 100);
		Make.Obj("SocialSample", null, 0, 0, 0).AddComponent<SocialSample>().guiSkin = new GUISkin();
	}

	static void Spheres()
	{
		Make.Camera("Main Camera", 0, 3, -10, false, 0);
		SphereGenerator s = Make.Obj("SphereGenerator", null, 0, 0, 0).AddComponent<SphereGenerator>();
		s.ballPref = Prefabs.Ball;
		s.triggerPos = new Vector3(0, -4, 0);
		// Spheres throws at depth 2, where the modes use -3.
		s.zPos = 2;
		PowerUps();
		// A 30×30 trigger at z 30 catches what reaches the test zone.
		Make.Box(Make.Obj("TestZone", null, 0, 5, 30), 30, 30, 4, true).gameObject.AddComponent<Test>();
		Make.Sounds();
	}
}
