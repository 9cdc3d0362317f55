/*
 * Checks single components in their scenes: the social GUI screen, SDK answer logging, sound,
 * thrown spheres and their powers, small scene effects and the sprite-sheet animator. GUI checks
 * read Engine.drawn, the list the GUI stub fills on Repaint, through Drawn, and At turns an
 * object's world position into the pixel string the drag command takes. Clicks and drags use
 * pointer pixels with y from the bottom, while the GUI measures y from the top of the 640-pixel
 * screen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	/// <summary>The quoted texts of what the GUI drew last, of one kind (button, field, window).</summary>
	static string[] Drawn(string kind)
	{
		// Entries look like button "Login" (10, 20, 100, 40); splitting on quotes keeps Login, the
		// text between the first pair.
		return Engine.drawn.Where(d => d.StartsWith(kind + " \"")).Select(d => d.Split('"')[1]).ToArray();
	}

	/// <summary>An object's pixel, y from the bottom.</summary>
	static string At(GameObject g)
	{
		Vector3 v = Camera.main.WorldToViewportPoint(g.transform.position);
		// Viewport values run from 0 to 1, so (0.5, 0.25) on the 960 by 640 screen gives "480
		// 160".
		return (int)(v.x * Screen.width) + " " + (int)(v.y * Screen.height);
	}

	/// <summary>
	/// Pointer y 510 is GUI y 130 (640 - 510), where the tab buttons sit; menu skips the first
	/// drawn button and keeps the three tabs.
	/// </summary>
	[Fact]
	public void SocialScreenListsSwitchAndEachButtonCallsItsDialog()
	{
		Play.To("Social");
		string[] menu = Drawn("button").Skip(1).Take(3).ToArray(), f = Drawn("field");
		string a = menu[0], b = menu[1];
		Assert.Equal(a, Drawn("window")[1]);
		// The 300-pixel upward drag scrolls the view down its content, so the click at 60 reaches
		// a button below the first view.
		string log = Play.Run("click 160 350", "click 160 260", "click 160 130", "drag 800 100 0 300", "click 160 60");
		Assert.Contains("social dialog: " + a + " login", log);
		Assert.Matches("notification: Is \\w+ connected\\?: False", log);
		Assert.Contains("social dialog: " + a + " app request \"" + f[0] + "\"", log);
		Assert.Contains("social dialog: " + a + " app invitation \"" + f[1] + "\"", log);

		Play.Run("click 470 510", "wait 0.1");
		Assert.Equal(b, Drawn("window")[1]);
		f = Drawn("field");
		log += Play.Run("click 160 350", "click 160 260", "click 160 130");
		Assert.Contains("social dialog: " + b + " login", log);
		Assert.Equal(2, Play.Count(log, "connected?: False"));
		Assert.Contains("social dialog: find " + b + " friends \"" + f[0] + "\"", log);

		Play.Run("click 780 510", "wait 0.1");
		Assert.Equal(menu[2], Drawn("window")[1]);
		f = Drawn("field");
		log += Play.Run("click 160 150", "drag 800 100 0 300", "click 160 60");
		Assert.Contains("social dialog: share on " + a + " \"" + string.Join("\" \"", f.Take(5)) + "\"", log);
		Assert.Contains("social dialog: share on " + b + " \"" + string.Join("\" \"", f.Skip(5)) + "\"", log);
		// Seven matches the dialogs opened: three on the first tab, two on the second and two on
		// the last.
		Assert.Equal(7, Play.Count(log, "SocialSample - OnCancel"));

		// The click at 875 610 closes the screen, so the next Repaint draws nothing.
		Play.Run("click 875 610", "wait 0.1");
		Assert.Empty(Engine.drawn);
	}

	[Fact]
	public void TextTypedIntoTheFriendSearchFieldReachesItsDialog()
	{
		Play.To("Social");
		// Pressing the field at 500 170 gives it focus, so the typed text goes into it and on to
		// the search dialog.
		string log = Play.Run("click 470 510", "click 500 170", "type hello there", "click 160 130");
		Assert.Contains("social dialog: find Twitter friends \"hello there\"", log);
	}

	[Fact]
	public void SdkAnswersAreLoggedUntilTheLoggerIsDisabledOrQuits()
	{
		// The last wait outlasts the clock with a time power that a swiped ball may hit.
		string[] game = { "wait 1", "drag Ball(Clone) 0 150", "hit Board6", "wait 1", "drag Ball(Clone) 0 150", "hit Board6",
			"wait 1", "drag Ball(Clone) 0 150", "hit Board6", "wait 1", "drag Ball(Clone) 0 150", "hit Board6", "wait 70" };
		// The second start destroys the first run's logger, which must let go of the SDK's events.
		for (int run = 0; run < 2; run++)
		{
			Play.To("SmashMode");
			// Each run loads SmashMode afresh, and every unlock sent must get one answer line.
			string log = Play.Run(game);
			// A swiped ball may also break a bird or cat on its way: one line for each unlock sent.
			Assert.Equal(Play.Count(log, "achievement unlocked: "), Play.Count(log, "Achievement has been unlocked for player."));
			Assert.Contains("achievement unlocked: 1681502", log);
			Assert.Equal(1, Play.Count(log, "High score was submitted"));
			// One answer is logged by the logger, one by the game-over screen (a swiped ball may score on its way too).
			Assert.Equal(2, Play.Count(log, "High score: " + BallGenerator.score + ", with formatted: " + BallGenerator.score + "\n"));
		}
		// After Host.Stop the retried game still logs its submit, but no answer reports it
		// submitted.
		Host.Stop();
		string after = Play.Run(new[] { "click GGRetryButton" }.Concat(game).ToArray());
		Assert.Contains("submit", after);
		Assert.DoesNotContain("High score was submitted", after);
		// The game-over screens of the earlier games no longer answer the fetch.
		Assert.Equal(1, Play.Count(after, "High score: "));
	}

	[Fact]
	public void EffectsAndEachModesMusicPlayAtTheSavedVolumes()
	{
		// With no saved volume the music plays at 0.4; the saved SFXVolume then applies to both
		// the flick and the hit sound.
		Assert.Contains("sound: BG_Smash (loop) volume 0.4", Play.To("SmashMode"));
		PlayerPrefs.SetFloat("SFXVolume", 0.5f);
		Assert.Contains("sound: Ball_hit volume 0.5", Play.Run("wait 1", "drag Ball(Clone) 0 150"));
		Assert.Contains("sound: Ball_hit volume 0.5", Play.Run("hit bucket1"));
		PlayerPrefs.SetFloat("MusicVolume", 0.7f);
		Assert.Contains("sound: BG_Knock (loop) volume 0.7", Play.Run("load KnockMode", "wait 0.1"));
		Assert.Contains("sound: BG_Century (loop) volume 0.7", Play.Run("load Century", "wait 0.1"));
		// The menu keeps playing Century's music rather than starting its own.
		Play.Run("load MainMenu", "wait 1");
		AudioSource music = GameObject.FindGameObjectWithTag("SoundManager").audio;
		Assert.True(music.isPlaying);
		Assert.Equal("BG_Century", music.clip.name);
	}

	[Fact]
	public void SoundHandlerDropsAFifthEffectAndStopsByClipName()
	{
		Play.To("MainMenu");
		PlayerPrefs.SetFloat("SFXVolume", 0.3f);
		SoundHandler s = GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>();
		AudioSource[] a = { s.audio1, s.audio2, s.audio3, s.audio4 };
		string[] clips = { "Ball_hit", "miss life", "crowd cheering", "crowd clapping", "hitting egg" };
		foreach (string c in clips) s.Play(c);
		s.Stop("hitting egg");
		Assert.Equal(clips.Take(4), a.Select(x => x.clip.name));
		Assert.All(a, x => Assert.True(x.isPlaying && x.volume == 0.3f));
		// Stopping by clip name frees audio2, which the next Play takes.
		s.Stop("miss life");
		Assert.Equal(new[] { true, false, true, true }, a.Select(x => x.isPlaying));
		s.Play("hitting egg");
		Assert.True(s.audio2.isPlaying);
		Assert.Equal("hitting egg", s.audio2.clip.name);
	}

	[Fact]
	public void SpheresAreThrownStaggeredFlickedOnceAndHeldByFreeze()
	{
		Play.To("Spheres");
		Play.Run("wait 0.4");
		GameObject first = Play.Balls()[0];
		BallManager state = first.GetComponent<BallManager>();
		// A ball already in flight is left alone; an idle one is flicked.
		state.SetState(1);
		// A ball in state 1 gets no velocity from the drag.
		Play.Run("drag Ball(Clone) 0 150");
		Assert.Equal(0, first.rigidbody.velocity.z);
		state.SetState(0);
		Play.Run("drag Ball(Clone) 0 150");
		Assert.Equal(1, state.GetState());
		Assert.True(first.rigidbody.velocity.z > 0);

		// Balls thrown after the first land at depths cycling 3.5, 5, 2, 3.5, however many of them
		// have come.
		Play.Run("wait 3.7");
		GameObject[] thrown = Play.Balls().Skip(1).ToArray();
		Assert.InRange(thrown.Length, 2, 4);
		Assert.Equal(new[] { 3.5f, 5f, 2f, 3.5f }.Take(thrown.Length), thrown.Select(g => g.transform.position.z));

		// Power 2 makes three held balls, which keep their place for 3.5 s until one is flicked
		// free; the power is over 0.5 s later.
		PowerUpManager.activePower = 2;
		Play.Run("wait 0.1");
		GameObject[] held = Play.Balls().Skip(1 + thrown.Length).ToArray();
		Assert.Equal(3, held.Length);
		Vector3 at = held[1].transform.position;
		Play.Run("wait 3.5");
		Assert.Equal(held, Play.Balls().Skip(Play.Balls().Length - 3));
		Assert.Equal(at, held[1].transform.position);
		Play.Run("drag " + At(held[1]) + " 0 150");
		Assert.Contains(held, g => g.rigidbody.constraints == RigidbodyConstraints.None && g.rigidbody.velocity.z > 0);
		Play.Run("wait 0.5");
		Assert.Equal(-1, PowerUpManager.activePower);
	}

	[Fact]
	public void SplitSpheresEndAfterFifteenSecondsAndAFlickLaunchesTwoMirroredBalls()
	{
		Play.To("Spheres");
		PowerUpManager.activePower = 3;
		// Power 3 is over by 15.1 s, and reset to -1.
		Play.Run("wait 15.1");
		Assert.Equal(-1, PowerUpManager.activePower);
		PowerUpManager.activePower = 3;
		Play.Mirrored(Play.Ball());
	}

	[Fact]
	public void SmallComponentsWorkInTheirScenes()
	{
		Play.To("SmashMode");
		Material board = GameObject.Find("Board3").renderer.material;
		// A hit on Board3 moves its texture offset off (0, 0.5) and puts it back within a second.
		Play.Run("wait 1", "drag Ball(Clone) 0 150", "hit Board3", "wait 0.1");
		Assert.NotEqual(new Vector2(0, 0.5f), board.mainTextureOffset);
		Play.Run("wait 1");
		Assert.Equal(new Vector2(0, 0.5f), board.mainTextureOffset);

		Vector3 wall = GameObject.Find("BackWall").transform.position;
		Play.Run("hit BackWall");
		// Hitting the back wall leaves no ball within a unit of it.
		Assert.DoesNotContain(Play.Balls(), g => (g.transform.position - wall).magnitude < 1);

		GameObject trail = GameObject.Find("Trail");
		Engine.pointer = new Vector3(700, 400, 0);
		Engine.down = true;
		// Two frames of pressing show the trail at the pointer 10 units in front of the camera,
		// and one frame of release hides it.
		Host.Frames(2);
		Assert.True(trail.renderer.enabled);
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(700, 400, 10)), trail.transform.position);
		Engine.down = false;
		Host.Frames(1);
		Assert.False(trail.renderer.enabled);
		// After the corner click, pressing no longer shows the trail.
		Play.Run("click 40 30");
		Engine.down = true;
		Host.Frames(2);
		Assert.False(trail.renderer.enabled);

		Play.To("Spheres");
		// The test zone's line is expected 10 to 15 times in half a second, and not at all after 2
		// more seconds.
		Assert.InRange(Play.Count(Play.Run("hit TestZone", "wait 0.5"), "enetetetetetetetetete"), 10, 15);
		Play.Run("wait 2");
		Assert.DoesNotContain("enetetete", Play.Run("wait 0.5"));

		Play.To("MainMenu");
		Play.Run("click SettingsButton", "wait 1", "click CreditButton", "wait 1");
		Transform title = GameObject.Find("CreditsTitle").transform;
		Vector3 scale = title.localScale, from = title.position;
		// Ten frames shrink the title's x scale by 0.1 and raise it by 1 unit, compared to three
		// decimals.
		Host.Frames(10);
		Assert.Equal(scale.x - 0.1f, title.localScale.x, 3);
		Assert.Equal(from.y + 1f, title.position.y, 3);

		foreach (string scene in new[] { "KnockMode", "Century" })
		{
			Play.To(scene);
			// In KnockMode the first piggy not showing piggy_6 is hit; in Century it is
			// LevelBall1.
			string target = scene == "Century" ? "LevelBall1" : Enumerable.Range(1, 6).Select(i => "Piggy" + i).First(n => Play.Texture(n) != "piggy_6");
			string number = scene == "Century" ? Play.Texture("Number") : Play.Texture(target);
			Play.Run("wait 1", "drag Ball(Clone) 0 150", "hit " + target, "wait 0.1");
			GameObject picture = GameObject.Find("Picture(Clone)");
			Vector3 start = picture.transform.position;
			// The picture's name ends with the last character of the number's texture; it moves
			// within 0.3 s and is destroyed by 0.8 s.
			Assert.Equal("gratification_" + number.Last(), Play.Texture("Picture(Clone)"));
			Play.Run("wait 0.3");
			Assert.NotEqual(start, picture.transform.position);
			Play.Run("wait 0.5");
			Assert.False(picture);
		}
	}

	/// <summary>
	/// With speed set to the frame step the animator moves one frame each frame. Frame n shows
	/// column ((n - 1) mod 4) times 0.25, in row 0.5 for frames 1 to 4 and row 0 for 5 to 8; frame
	/// 6 gives (0.25, 0). Playing clip 0 once ends back on frame 1.
	/// </summary>
	[Fact]
	public void AnimationFramesMapToSheetCellsAndPlayOnceStopsAtTheClipStart()
	{
		Play.To("SmashMode");
		AnimationComponent a = GameObject.Find("Board1").GetComponent<AnimationComponent>();
		Material m = a.renderer.material;
		a.ChangeAnimationSpeed(Engine.step);
		a.PlayOnce(0);
		List<Vector2> seen = new List<Vector2>();
		for (int i = 0; i < 9; i++)
		{
			Host.Frames(1);
			seen.Add(m.mainTextureOffset);
		}
		float[] x = { 0.25f, 0.5f, 0.75f, 0, 0.25f, 0.5f, 0.75f, 0, 0 }, y = { 0.5f, 0.5f, 0.5f, 0, 0, 0, 0, 0.5f, 0.5f };
		Assert.Equal(x.Select((v, i) => new Vector2(v, y[i])), seen);
		Assert.Equal(1, a.frameNumber);

		// From frame 1, three frames of the hit clip reach frame 4; Stop returns to frame 1.
		a.Play("hit");
		Host.Frames(3);
		Assert.Equal(4, a.frameNumber);
		a.Stop();
		Host.Frames(3);
		Assert.Equal(1, a.frameNumber);
		// Ten frames from frame 1 looping over eight frames end on 11 - 8 = 3.
		a.Play(0);
		Host.Frames(10);
		Assert.Equal(3, a.frameNumber);
		// A pause holds the frame, and a clip that is not there starts nothing.
		a.Pause();
		a.Play(1);
		a.PlayOnce(-1);
		a.Play("none");
		Host.Frames(3);
		Assert.Equal(3, a.frameNumber);
		// A clip that starts past the current frame begins at its first frame.
		a.animations = new[] { a.animations[0], new _Animation { _name = "late", _startFrame = 5, _endFrame = 8 } };
		a.Play("late");
		Host.Frames(1);
		Assert.Equal(5, a.frameNumber);
	}
}
