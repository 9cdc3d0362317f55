using UnityEngine;

/// <summary>The prefabs the inspector hands in and the three Resources.Load names, made once at the start.</summary>
public static class Prefabs
{
	public static GameObject Settings, Rewards, Help, Credits, Loading, Ball, Egg, Tomato, Orange, Splat,
		PowerUp, Blast, Coin, Picture, Particle;

	public static void Make()
	{
		Engine.prefabs["SoundManager"] = SoundManager();
		Engine.prefabs["PauseMenu"] = PauseMenu();
		Engine.prefabs["GameOver"] = GameOver();
		Settings = Engine.Asset(MakeSettings());
		Rewards = Engine.Asset(MakeRewards());
		Help = Engine.Asset(MakeHelp());
		Credits = Engine.Asset(MakeCredits());
		Loading = Engine.Asset(global::Make.Quad("Loading", null, 0, 0, -1, 300, 200, "loading"));
		Blast = Engine.Asset(global::Make.Quad("Blast", null, 0, 0, 0, 2, 2, "blast"));
		Coin = Engine.Asset(global::Make.Quad("Coin", null, 0, 0, 0, 1, 1, "coin"));
		Particle = Engine.Asset(global::Make.Quad("Particle", null, 0, 0, 0, 1, 1, "particle"));
		Picture = Engine.Asset(global::Make.Quad("Picture", null, 0, 0, 0, 3, 3, "gratification_1"));
		Picture.AddComponent<Gratifications>();
		GameObject splat = global::Make.Obj("Splat", null, 0, 0, 0);
		GUITexture t = splat.AddComponent<GUITexture>();
		t.texture = global::Make.Tex("splat");
		t.color = new Color(1, 1, 1, 1);
		splat.AddComponent<OnScreenEfect>();
		Splat = Engine.Asset(splat);
		Ball = Engine.Asset(Thrown("Ball", "ball", 8, "PlayerBall"));
		Egg = Engine.Asset(Thrown("Egg", "egg", 10, "Untagged"));
		Tomato = Engine.Asset(Thrown("Tomato", "tomato", 10, "Untagged"));
		Orange = Engine.Asset(Thrown("Orange", "orange", 10, "Untagged"));
		GameObject power = global::Make.Quad("PowerUp", null, 0, 0, 0, 2, 2, "power_life");
		global::Make.Box(power, 1, 1, 1, true);
		PowerUpManager pm = power.AddComponent<PowerUpManager>();
		pm.startPos = new Vector3(-15, 4, 30);
		pm.endPos = new Vector3(15, 4, 30);
		pm.powerUpExplosion = Blast;
		PowerUp = Engine.Asset(power);
	}

	static GameObject Thrown(string name, string texture, int layer, string tag)
	{
		GameObject g = global::Make.Quad(name, null, 0, 0, 0, 1, 1, texture);
		g.layer = layer;
		g.tag = tag;
		g.AddComponent<Rigidbody>();
		g.AddComponent<SphereCollider>();
		g.AddComponent<BallManager>().onScreenEffectPref = Splat;
		return g;
	}

	static GameObject SoundManager()
	{
		GameObject g = global::Make.Obj("SoundManager", null, 0, 0, 0);
		g.tag = "SoundManager";
		g.AddComponent<AudioSource>();
		g.AddComponent<SoundManager>().NumOfTracks = 3;
		return Engine.Asset(g);
	}

	static GameObject PauseMenu()
	{
		GameObject root = global::Make.Obj("PauseMenu", null, 500, 0, 0);
		root.tag = "PauseMenu";
		global::Make.Page("PauseBG", root.transform, 0, 0, 300, 200, "PauseBG", false).transform.localPosition = new Vector3(0, 0, 1);
		global::Make.Page("PauseResumeButton", root.transform, 0, 60, 60, 30, "PauseResumeButton", true);
		global::Make.Page("PauseRestartButton", root.transform, 0, 20, 60, 30, "PauseRestartButton", true);
		global::Make.Page("PauseSettingsButton", root.transform, 0, -20, 60, 30, "PauseSettingsButton", true);
		global::Make.Page("PauseQuitButton", root.transform, 0, -60, 60, 30, "PauseQuitButton", true);
		return Engine.Asset(root);
	}

	static GameObject GameOver()
	{
		GameObject root = global::Make.Obj("GameOver", null, 500, 0, 0);
		Transform t = root.transform;
		global::Make.Quad("GameOverBG", t, 0, 0, 1, 300, 200, "GameOverBG");
		global::Make.Text("Score", t, 40, 20, 0, "0");
		global::Make.Quad("GameOver", t, 0, 70, 0, 120, 30, "GameOverTitle");
		global::Make.Quad("Century", t, 0, 70, 0, 120, 30, "CenturyTitle");
		global::Make.Quad("Smash", t, 0, 70, 0, 120, 30, "SmashTitle");
		global::Make.Quad("GGScore", t, -40, 20, 0, 60, 20, "GGScore");
		global::Make.Quad("GGMoney", t, -40, 20, 0, 60, 20, "GGMoney");
		global::Make.Quad("GGTime", t, -40, 20, 0, 60, 20, "GGTime");
		global::Make.Page("GGRetryButton", t, -50, -60, 60, 30, "GGRetryButton", true);
		global::Make.Page("GGQuitButton", t, 50, -60, 60, 30, "GGQuitButton", true);
		root.AddComponent<AddScoreGOScreen>();
		return Engine.Asset(root);
	}

	static GameObject MakeSettings()
	{
		GameObject root = global::Make.Obj("Settings", null, 0, 0, 0);
		Transform t = root.transform;
		global::Make.Page("SettingsBG", t, 0, 0, 300, 200, "SettingsBG", false).transform.localPosition = new Vector3(0, 0, 1);
		global::Make.Page("CancelButton", t, 120, 80, 30, 20, "CancelButton", true);
		global::Make.Page("RewardButton", t, -90, -75, 60, 30, "RewardButton", true);
		global::Make.Page("HelpButton", t, 0, -75, 60, 30, "HelpButton", true);
		global::Make.Page("CreditButton", t, 90, -75, 60, 30, "CreditButton", true);
		Handle("BailsButtonLeft", t, -60).AddComponent<BailsSFXScript>();
		Handle("BailsButtonRight", t, 60).AddComponent<BailsMusicScript>();
		GameObject sw = global::Make.Quad("SwitchButton", t, 0, 60, 0, 64, 48, "SwitchButton");
		sw.AddComponent<SwitchButton>()._texture = "SwitchButton";
		return root;
	}

	/// <summary>A volume handle sliding from local y -64 (silent) to 36 (full).</summary>
	static GameObject Handle(string name, Transform parent, float x)
	{
		GameObject g = global::Make.Quad(name, parent, x, 0, 0, 20, 20, "BailsButton");
		SlideButton s = g.AddComponent<SlideButton>();
		s._texture = "BailsButton";
		s.slideType = SlideType.VerticalSlide;
		s.Min = -64;
		s.Max = 36;
		return g;
	}

	static GameObject MakeRewards()
	{
		GameObject root = global::Make.Obj("Rewards", null, 0, 0, -2);
		root.tag = "Rewards";
		Transform t = root.transform;
		global::Make.Quad("RewardsBG", t, 0, 0, 1, 300, 200, "RewardsBG");
		RewardsLinker r = root.AddComponent<RewardsLinker>();
		r.Helmet = global::Make.Text("Helmet", t, -90, 70, 0, "Helmet");
		r.Gloves = global::Make.Text("Gloves", t, 0, 70, 0, "Gloves");
		r.Pad = global::Make.Text("Pad", t, 90, 70, 0, "Pad");
		r.Shoe = global::Make.Text("Shoe", t, -90, -70, 0, "Shoe");
		r.Ticket = global::Make.Text("Ticket", t, 0, -70, 0, "Ticket");
		r.Bat = global::Make.Text("Bat", t, 90, -70, 0, "Bat");
		r.HelmetGO = global::Make.Quad("HelmetGO", t, -90, 10, 0, 60, 60, "HelmetReward");
		r.GlovesGO = global::Make.Quad("GlovesGO", t, 0, 10, 0, 60, 60, "GlovesReward");
		r.PadGO = global::Make.Quad("PadGO", t, 90, 10, 0, 60, 60, "PadReward");
		r.ShoeGO = global::Make.Quad("ShoeGO", t, -90, 10, 0, 60, 60, "ShoeReward");
		r.TicketGO = global::Make.Quad("TicketGO", t, 0, 10, 0, 60, 60, "TicketReward");
		r.BatGO = global::Make.Quad("BatGO", t, 90, 10, 0, 60, 60, "BatReward");
		r.HelmetLock = global::Make.Quad("HelmetLock", t, -70, 50, -1, 15, 15, "Lock");
		r.GlovesLock = global::Make.Quad("GlovesLock", t, 20, 50, -1, 15, 15, "Lock");
		r.PadLock = global::Make.Quad("PadLock", t, 110, 50, -1, 15, 15, "Lock");
		r.ShoeLock = global::Make.Quad("ShoeLock", t, -70, -50, -1, 15, 15, "Lock");
		r.TicketLock = global::Make.Quad("TicketLock", t, 20, -50, -1, 15, 15, "Lock");
		r.BatLock = global::Make.Quad("BatLock", t, 110, -50, -1, 15, 15, "Lock");
		r.Button = global::Make.Page("Button", t, 130, 0, 30, 30, "Forward_active", true).gameObject;
		global::Make.Page("CarWin", t, -130, 0, 30, 30, "CarWin", true);
		global::Make.Page("RewardBackButton", t, 120, 85, 30, 20, "RewardBackButton", true);
		return root;
	}

	static GameObject MakeHelp()
	{
		GameObject root = global::Make.Obj("Help", null, 0, 0, -2);
		root.tag = "Help";
		Transform t = root.transform;
		HelpScreen h = root.AddComponent<HelpScreen>();
		h.helpBG = global::Make.Quad("HelpBG", t, 0, -10, 1, 260, 150, "Help_0");
		h.helpHead = global::Make.Quad("HelpHead", t, 0, 80, 0, 160, 30, "HelpHead_0");
		h.Forward = global::Make.Page("HelpForwardButton", t, 130, -85, 30, 20, "Forward_active", true).gameObject;
		h.Backward = global::Make.Page("HelpBackwardButton", t, -130, -85, 30, 20, "Back_normal", true).gameObject;
		h.Font32 = global::Make.GuiText("Font32", t, 0.5f, 0.1f, "Swipe across a ball to hit it");
		h.Font16 = global::Make.GuiText("Font16", t, 0.5f, 0.1f, "Swipe across a ball to hit it");
		global::Make.Page("HelpBackButton", t, 120, 85, 30, 20, "HelpBackButton", true);
		return root;
	}

	static GameObject MakeCredits()
	{
		GameObject root = global::Make.Obj("Credits", null, 0, 0, -2);
		Transform t = root.transform;
		global::Make.Quad("CreditsBG", t, 0, 0, 1, 300, 200, "CreditsBG");
		CreditsScreen c = root.AddComponent<CreditsScreen>();
		c.CreditsList = global::Make.Obj("CreditsList", t, 0, 0, 0);
		c.creditPref = Engine.Asset(global::Make.GuiText("CreditLine", null, 0, 0, string.Empty).gameObject).guiText;
		c.creditPrefSD = Engine.Asset(global::Make.GuiText("CreditLineSD", null, 0, 0, string.Empty).gameObject).guiText;
		global::Make.Text("CreditsTitle", t, 0, 60, 0, "Credits").gameObject.AddComponent<CreditsScroll>();
		global::Make.Page("CreditBackButton", t, 120, 85, 30, 20, "CreditBackButton", true);
		return root;
	}
}
