/*
 * Creates every prefab once, at start. The SoundManager, PauseMenu and GameOver prefabs are
 * registered in Engine.prefabs by name; Scenes.Splash reads the first of these from there. Every
 * other prefab is kept in a static field that Scenes hands to its components. The order inside
 * Create matters because later prefabs copy earlier ones. Splat must exist before Thrown stores it
 * in each BallManager, and Blast before the PowerUp takes it as its explosion. The menu prefabs
 * are built from Make's builders, with tags set where needed and buttons made as PageElements.
 */
using UnityEngine;

/// <summary>The prefabs the inspector hands in and the three Resources.Load names, made once at the start.</summary>
public static class Prefabs
{
	/// <summary>
	/// These fields stay null until Create has run, so a scene built earlier would hand null
	/// prefabs to its components.
	/// </summary>
	public static GameObject Settings, Rewards, Help, Credits, Loading, Ball, Egg, Tomato, Orange, Splat,
		PowerUp, Blast, Coin, Picture, Particle;

	public static void Create()
	{
		Engine.prefabs["SoundManager"] = SoundManager();
		Engine.prefabs["PauseMenu"] = PauseMenu();
		Engine.prefabs["GameOver"] = GameOver();
		Settings = Engine.Asset(MakeSettings());
		Rewards = Engine.Asset(MakeRewards());
		Help = Engine.Asset(MakeHelp());
		Credits = Engine.Asset(MakeCredits());
		// At z -1 the loading quad sits nearer the orthographic cameras at z -100 than pages at 0.
		Loading = Engine.Asset(Make.Quad("Loading", null, 0, 0, -1, 300, 200, "loading"));
		Blast = Engine.Asset(Make.Quad("Blast", null, 0, 0, 0, 2, 2, "blast"));
		Coin = Engine.Asset(Make.Quad("Coin", null, 0, 0, 0, 1, 1, "coin"));
		Particle = Engine.Asset(Make.Quad("Particle", null, 0, 0, 0, 1, 1, "particle"));
		// The picture starts on the first gratification texture. The Knock and Century scenes pass
		// the full set of six to their Gratification.
		Picture = Engine.Asset(Make.Quad("Picture", null, 0, 0, 0, 3, 3, "gratification_1"));
		Picture.AddComponent<Gratifications>();
		GameObject splat = Make.Obj("Splat", null, 0, 0, 0);
		GUITexture t = splat.AddComponent<GUITexture>();
		t.texture = Make.Tex("splat");
		t.color = new Color(1, 1, 1, 1);
		splat.AddComponent<OnScreenEfect>();
		// Splat is assigned here, before the Thrown calls below copy it into each thrown object's
		// BallManager.
		Splat = Engine.Asset(splat);
		// Only the Ball gets layer 8 and the PlayerBall tag. Host.Across's layer mask,
		// InteractiveProps and the hit command all depend on these. Egg, Tomato and Orange use
		// layer 10 and are left untagged.
		Ball = Engine.Asset(Thrown("Ball", "ball", 8, "PlayerBall"));
		Egg = Engine.Asset(Thrown("Egg", "egg", 10, "Untagged"));
		Tomato = Engine.Asset(Thrown("Tomato", "tomato", 10, "Untagged"));
		Orange = Engine.Asset(Thrown("Orange", "orange", 10, "Untagged"));
		GameObject power = Make.Quad("PowerUp", null, 0, 0, 0, 2, 2, "power_life");
		// The unit box is a trigger, so the power-up is touched rather than bounced off.
		Make.Box(power, 1, 1, 1, true);
		PowerUpManager pm = power.AddComponent<PowerUpManager>();
		// The power-up runs from x -15 to 15 at a height of 4 and depth 30.
		pm.startPos = new Vector3(-15, 4, 30);
		pm.endPos = new Vector3(15, 4, 30);
		pm.powerUpExplosion = Blast;
		PowerUp = Engine.Asset(power);
	}

	static GameObject Thrown(string name, string texture, int layer, string tag)
	{
		GameObject g = Make.Quad(name, null, 0, 0, 0, 1, 1, texture);
		g.layer = layer;
		g.tag = tag;
		g.AddComponent<Rigidbody>();
		g.AddComponent<SphereCollider>();
		g.AddComponent<BallManager>().onScreenEffectPref = Splat;
		return g;
	}

	static GameObject SoundManager()
	{
		GameObject g = Make.Obj("SoundManager", null, 0, 0, 0);
		g.tag = "SoundManager";
		g.AddComponent<AudioSource>();
		g.AddComponent<SoundManager>().NumOfTracks = 3;
		return Engine.Asset(g);
	}

	static GameObject PauseMenu()
	{
		// The menu root sits at x 500, the spot that each mode's PauseMenuCam, also at x 500,
		// looks at, well away from the game view around x 0.
		GameObject root = Make.Obj("PauseMenu", null, 500, 0, 0);
		root.tag = "PauseMenu";
		// The background is pushed to local z 1, behind the buttons at 0 as seen by a camera at z
		// -100.
		Make.Page("PauseBG", root.transform, 0, 0, 300, 200, "PauseBG", false).transform.localPosition = new Vector3(0, 0, 1);
		Make.Page("PauseResumeButton", root.transform, 0, 60, 60, 30, "PauseResumeButton", true);
		Make.Page("PauseRestartButton", root.transform, 0, 20, 60, 30, "PauseRestartButton", true);
		Make.Page("PauseSettingsButton", root.transform, 0, -20, 60, 30, "PauseSettingsButton", true);
		Make.Page("PauseQuitButton", root.transform, 0, -60, 60, 30, "PauseQuitButton", true);
		return Engine.Asset(root);
	}

	static GameObject GameOver()
	{
		GameObject root = Make.Obj("GameOver", null, 500, 0, 0);
		Transform t = root.transform;
		Make.Quad("GameOverBG", t, 0, 0, 1, 300, 200, "GameOverBG");
		Make.Text("Score", t, 40, 20, 0, "0");
		// The three titles share one spot and size, so whichever is rendered alone decides the
		// heading.
		Make.Quad("GameOver", t, 0, 70, 0, 120, 30, "GameOverTitle");
		Make.Quad("Century", t, 0, 70, 0, 120, 30, "CenturyTitle");
		Make.Quad("Smash", t, 0, 70, 0, 120, 30, "SmashTitle");
		// The three labels also share one spot.
		Make.Quad("GGScore", t, -40, 20, 0, 60, 20, "GGScore");
		Make.Quad("GGMoney", t, -40, 20, 0, 60, 20, "GGMoney");
		Make.Quad("GGTime", t, -40, 20, 0, 60, 20, "GGTime");
		Make.Page("GGRetryButton", t, -50, -60, 60, 30, "GGRetryButton", true);
		Make.Page("GGQuitButton", t, 50, -60, 60, 30, "GGQuitButton", true);
		root.AddComponent<AddScoreGOScreen>();
		return Engine.Asset(root);
	}

	static GameObject MakeSettings()
	{
		GameObject root = Make.Obj("Settings", null, 0, 0, 0);
		Transform t = root.transform;
		Make.Page("SettingsBG", t, 0, 0, 300, 200, "SettingsBG", false).transform.localPosition = new Vector3(0, 0, 1);
		Make.Page("CancelButton", t, 120, 80, 30, 20, "CancelButton", true);
		Make.Page("RewardButton", t, -90, -75, 60, 30, "RewardButton", true);
		Make.Page("HelpButton", t, 0, -75, 60, 30, "HelpButton", true);
		Make.Page("CreditButton", t, 90, -75, 60, 30, "CreditButton", true);
		// The two volume handles stand at x -60 and 60 and get different scripts.
		Handle("BailsButtonLeft", t, -60).AddComponent<BailsSFXScript>();
		Handle("BailsButtonRight", t, 60).AddComponent<BailsMusicScript>();
		GameObject sw = Make.Quad("SwitchButton", t, 0, 60, 0, 64, 48, "SwitchButton");
		// The switch's _texture names the same resource that the quad loaded.
		sw.AddComponent<SwitchButton>()._texture = "SwitchButton";
		return root;
	}

	/// <summary>A volume handle sliding from local y -64 (silent) to 36 (full).</summary>
	static GameObject Handle(string name, Transform parent, float x)
	{
		GameObject g = Make.Quad(name, parent, x, 0, 0, 20, 20, "BailsButton");
		SlideButton s = g.AddComponent<SlideButton>();
		s._texture = "BailsButton";
		s.slideType = SlideType.VerticalSlide;
		s.Min = -64;
		s.Max = 36;
		return g;
	}

	static GameObject MakeRewards()
	{
		// At z -2 this root sits in front of page roots at 0, and its background at local 1 ends
		// up at world z -1.
		GameObject root = Make.Obj("Rewards", null, 0, 0, -2);
		root.tag = "Rewards";
		Transform t = root.transform;
		Make.Quad("RewardsBG", t, 0, 0, 1, 300, 200, "RewardsBG");
		RewardsLinker r = root.AddComponent<RewardsLinker>();
		r.Helmet = Make.Text("Helmet", t, -90, 70, 0, "Helmet");
		r.Gloves = Make.Text("Gloves", t, 0, 70, 0, "Gloves");
		r.Pad = Make.Text("Pad", t, 90, 70, 0, "Pad");
		r.Shoe = Make.Text("Shoe", t, -90, -70, 0, "Shoe");
		r.Ticket = Make.Text("Ticket", t, 0, -70, 0, "Ticket");
		r.Bat = Make.Text("Bat", t, 90, -70, 0, "Bat");
		r.HelmetGO = Make.Quad("HelmetGO", t, -90, 10, 0, 60, 60, "HelmetReward");
		r.GlovesGO = Make.Quad("GlovesGO", t, 0, 10, 0, 60, 60, "GlovesReward");
		r.PadGO = Make.Quad("PadGO", t, 90, 10, 0, 60, 60, "PadReward");
		r.ShoeGO = Make.Quad("ShoeGO", t, -90, 10, 0, 60, 60, "ShoeReward");
		r.TicketGO = Make.Quad("TicketGO", t, 0, 10, 0, 60, 60, "TicketReward");
		r.BatGO = Make.Quad("BatGO", t, 90, 10, 0, 60, 60, "BatReward");
		// The lock icons are at local z -1, in front of the reward pictures at 0.
		r.HelmetLock = Make.Quad("HelmetLock", t, -70, 50, -1, 15, 15, "Lock");
		r.GlovesLock = Make.Quad("GlovesLock", t, 20, 50, -1, 15, 15, "Lock");
		r.PadLock = Make.Quad("PadLock", t, 110, 50, -1, 15, 15, "Lock");
		r.ShoeLock = Make.Quad("ShoeLock", t, -70, -50, -1, 15, 15, "Lock");
		r.TicketLock = Make.Quad("TicketLock", t, 20, -50, -1, 15, 15, "Lock");
		r.BatLock = Make.Quad("BatLock", t, 110, -50, -1, 15, 15, "Lock");
		r.Button = Make.Page("Button", t, 130, 0, 30, 30, "Forward_active", true).gameObject;
		Make.Page("CarWin", t, -130, 0, 30, 30, "CarWin", true);
		Make.Page("RewardBackButton", t, 120, 85, 30, 20, "RewardBackButton", true);
		return root;
	}

	static GameObject MakeHelp()
	{
		GameObject root = Make.Obj("Help", null, 0, 0, -2);
		root.tag = "Help";
		Transform t = root.transform;
		HelpScreen h = root.AddComponent<HelpScreen>();
		h.helpBG = Make.Quad("HelpBG", t, 0, -10, 1, 260, 150, "Help_0");
		h.helpHead = Make.Quad("HelpHead", t, 0, 80, 0, 160, 30, "HelpHead_0");
		h.Forward = Make.Page("HelpForwardButton", t, 130, -85, 30, 20, "Forward_active", true).gameObject;
		h.Backward = Make.Page("HelpBackwardButton", t, -130, -85, 30, 20, "Back_normal", true).gameObject;
		// Both GUIText lines use 0.5 and 0.1, read as screen fractions, unlike the pixel-sized
		// quads. With the root at x 0, the world position keeps these values.
		h.Font32 = Make.GuiText("Font32", t, 0.5f, 0.1f, "Swipe across a ball to hit it");
		h.Font16 = Make.GuiText("Font16", t, 0.5f, 0.1f, "Swipe across a ball to hit it");
		Make.Page("HelpBackButton", t, 120, 85, 30, 20, "HelpBackButton", true);
		return root;
	}

	static GameObject MakeCredits()
	{
		GameObject root = Make.Obj("Credits", null, 0, 0, -2);
		Transform t = root.transform;
		Make.Quad("CreditsBG", t, 0, 0, 1, 300, 200, "CreditsBG");
		CreditsScreen c = root.AddComponent<CreditsScreen>();
		c.CreditsList = Make.Obj("CreditsList", t, 0, 0, 0);
		// The two credit-line prefabs are made without a parent and registered as assets on their
		// own. Their GUIText is then taken from the object that Engine.Asset returns.
		c.creditPref = Engine.Asset(Make.GuiText("CreditLine", null, 0, 0, string.Empty).gameObject).guiText;
		c.creditPrefSD = Engine.Asset(Make.GuiText("CreditLineSD", null, 0, 0, string.Empty).gameObject).guiText;
		Make.Text("CreditsTitle", t, 0, 60, 0, "Credits").gameObject.AddComponent<CreditsScroll>();
		Make.Page("CreditBackButton", t, 120, 85, 30, 20, "CreditBackButton", true);
		return root;
	}
}
