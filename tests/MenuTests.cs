/*
 * Drives the main menu and its settings, help, rewards and credits screens through Play, asserting
 * on the text each command printed, on scene objects found by name and on saved PlayerPrefs. Menu
 * restarts the game through Play.Start and loads MainMenu, so each test begins from the state
 * Start resets. Press pairs a click with a one-second wait so a screen has settled before it is
 * checked. Shown, BackToSettings, Locked and Page bundle checks that several tests share.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void Menu()
	{
		Play.Start();
		Play.Run("load MainMenu", "wait 0.1");
	}

	/// <summary>
	/// Returns only this click's and wait's output, because Play.Run slices the log from where it
	/// stood before the commands; callers search it for sounds, addresses and scene loads.
	/// </summary>
	static string Press(string name) { return Play.Run("click " + name, "wait 1"); }

	/// <summary>
	/// Find returns null for an absent or inactive object, so false means hidden or gone, without
	/// telling the two apart.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>
	/// Closes a sub-screen with its back button, then checks that the sub-screen is gone and the
	/// settings background is back; the rewards, help and credits tests each end with it.
	/// </summary>
	static void BackToSettings(string button, string screen)
	{
		Press(button);
		Assert.False(Shown(screen));
		Assert.True(Shown("SettingsBG"));
	}

	static string Url(string pressed)
	{
		// Single throws unless exactly one printed line opens an http address, so each press must
		// print one such line and no more.
		return pressed.Split('\n').Single(l => l.StartsWith("open url: http"));
	}

	[Fact]
	public void MainMenuButtonsLoadModesOpenAddressesAndCallTheStore()
	{
		Menu();
		// Before paid is set, the Knock and Centuary buttons print no Selectingoptions sound and
		// MainMenu stays loaded, while the store button does print that sound.
		Assert.DoesNotContain("Selectingoptions", Press("KnockButton") + Press("CentuaryButton"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		string buy = Press("BuyButton");
		// \w+ lets any run of word characters follow fullversion in the purchase line.
		Assert.Matches(@"store: purchase fullversion\w+ - not paid", buy);
		Assert.Contains("sound: Selectingoptions", buy);
		Assert.Contains("dashboard", Press("OpenfeintButton"));
		// The array keeps the order of the names, so index 0 is Facebook, 1 is Twitter and 2 to 4
		// are the three buttons that must share one address.
		string[] urls = new[] { "Facebook", "Twitter", "MoreGames", "Don2", "Route66" }.Select(n => Url(Press(n))).ToArray();
		Assert.NotEqual(urls[0], urls[1]);
		Assert.Equal(urls[2], urls[3]);
		Assert.Equal(urls[2], urls[4]);
		Assert.Contains("scene SmashMode", Press("SmashButton"));

		// A fresh start with paid set to 1: the store is no longer called and both mode buttons
		// load their scenes.
		Menu();
		PlayerPrefs.SetInt("paid", 1);
		Assert.DoesNotContain("store:", Press("BuyButton"));
		Assert.Contains("scene KnockMode", Press("KnockButton"));
		// The Knock press leaves MainMenu, so the menu is reloaded before the second mode button
		// is pressed.
		Play.Run("load MainMenu", "wait 0.1");
		Assert.Contains("scene Century", Press("CentuaryButton"));
	}

	[Fact]
	public void SettingsHandlesSaveVolumesWithinLimitsAndSwitchSlides()
	{
		Menu();
		Press("SettingsButton");
		Assert.False(Shown("SmashButton"));
		// Dragging the left handle down 100 lowers SFXVolume to 0.59, checked to three decimals.
		Play.Run("drag BailsButtonLeft 0 -100", "wait 0.1");
		Assert.Equal(0.59f, PlayerPrefs.GetFloat("SFXVolume"), 3);
		// A far larger drag pins the volume at 0 and holds the handle at y −64 instead of
		// following the pointer.
		Play.Run("drag BailsButtonLeft 0 -1000", "wait 0.1");
		Assert.Equal(0f, PlayerPrefs.GetFloat("SFXVolume"));
		Assert.Equal(-64f, GameObject.Find("BailsButtonLeft").transform.localPosition.y);
		// The right handle pushed far up pins MusicVolume at 1 at y 36, and the tagged
		// SoundManager's audio volume follows it.
		Play.Run("drag BailsButtonRight 0 1000", "wait 0.1");
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(36f, GameObject.Find("BailsButtonRight").transform.localPosition.y);
		Assert.Equal(1f, GameObject.FindGameObjectWithTag("SoundManager").audio.volume);

		SwitchButton s = GameObject.Find("SwitchButton").GetComponent<SwitchButton>();
		Material m = s.renderer.material;
		Assert.Equal(0.5f, m.mainTextureOffset.x);
		// At rest the offset is 0.5; a click sets _state to 0 and slides the offset toward 0 over
		// time, so a read 0.1 s later lands strictly between the two ends, and a second later it
		// has reached 0.
		Play.Run("click SwitchButton", "wait 0.1");
		Assert.Equal(0, s._state);
		Assert.InRange(m.mainTextureOffset.x, 0.01f, 0.49f);
		Play.Run("wait 1");
		Assert.Equal(0f, m.mainTextureOffset.x);
		// A second click slides the offset back to 0.5 within a second.
		Play.Run("click SwitchButton", "wait 1");
		Assert.Equal(0.5f, m.mainTextureOffset.x);

		// Cancel closes settings and brings back the menu buttons.
		Press("CancelButton");
		Assert.False(Shown("SettingsBG"));
		Assert.True(Shown("SmashButton"));
	}

	/// <summary>
	/// A locked reward has a gray material and its Lock overlay's renderer enabled; an unlocked one
	/// is white with the overlay off.
	/// </summary>
	static void Locked(string reward, bool locked)
	{
		Assert.Equal(locked ? Color.gray : Color.white, GameObject.Find(reward + "GO").renderer.material.color);
		Assert.Equal(locked, GameObject.Find(reward + "Lock").renderer.enabled);
	}

	[Fact]
	public void RewardsShowSavedUnlocksFlipPagesAndAlertWhileUnpaid()
	{
		// The two achieved flags are set after Start but before MainMenu loads, so they are in
		// place when the rewards screen opens.
		Play.Start();
		PlayerPrefs.SetInt("GlovesAchieved", 1);
		PlayerPrefs.SetInt("ShoeAchieved", 1);
		Play.Run("load MainMenu", "wait 0.1");
		Press("SettingsButton");
		Press("RewardButton");
		Assert.False(Shown("SettingsBG"));
		Locked("Gloves", false);
		Locked("Helmet", true);
		Assert.False(Shown("ShoeGO"));
		// Each press of Button turns a page: page one shows Gloves and Helmet but not Shoe, page
		// two Shoe and Bat but not Helmet, page three Pad but not Ticket.
		Press("Button");
		Locked("Shoe", false);
		Locked("Bat", true);
		Assert.False(Shown("HelmetGO"));
		Press("Button");
		Assert.True(Shown("PadGO"));
		Assert.False(Shown("TicketGO"));
		// CarWin pressed while unpaid prints the special-reward alert.
		Assert.Contains("alert: Special Reward! | Buy the full version", Press("CarWin"));
		BackToSettings("RewardBackButton", "RewardsBG");
	}

	/// <summary>
	/// Checks help page k's textures: the head image is 0 on page 0, 1 on pages 1 to 3 and 2 from
	/// page 4; the backward button is inactive only at 0 and the forward button only at 7. For k =
	/// 5 it expects Help_5, HelpHead_2, Back_active and Forward_active.
	/// </summary>
	static void Page(int k)
	{
		Assert.Equal("Help_" + k, Play.Texture("HelpBG"));
		Assert.Equal("HelpHead_" + (k == 0 ? 0 : k <= 3 ? 1 : 2), Play.Texture("HelpHead"));
		Assert.Equal(k == 0 ? "Back_normal" : "Back_active", Play.Texture("HelpBackwardButton"));
		Assert.Equal(k == 7 ? "Forward_normal" : "Forward_active", Play.Texture("HelpForwardButton"));
	}

	[Fact]
	public void HelpStepsThroughPagesZeroToSeven()
	{
		Menu();
		Press("SettingsButton");
		Press("HelpButton");
		Assert.False(Shown("SettingsBG"));
		Page(0);
		// Eight forward presses from page 0: the eighth must leave page 7 in place, which Math.Min
		// expresses by mapping p = 8 to 7.
		for (int p = 1; p <= 8; p++)
		{
			Press("HelpForwardButton");
			Page(Math.Min(p, 7));
		}
		// Eight backward presses from 7: seven reach page 0 and the last must stay there, as
		// Math.Max maps p = −1 to 0.
		for (int p = 6; p >= -1; p--)
		{
			Press("HelpBackwardButton");
			Page(Math.Max(p, 0));
		}
		BackToSettings("HelpBackButton", "HelpBG");
	}

	[Fact]
	public void CreditsLinesRiseShowHideAndStartAgain()
	{
		Menu();
		Press("SettingsButton");
		Play.Run("click CreditButton", "wait 0.1");
		Transform list = GameObject.Find("CreditsList").transform;
		// The expected lines are the string attributes of the root's children in the XML file
		// under the test binaries, in document order, compared with the CreditsList children in
		// child order.
		string[] lines = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "CreditsFile.xml"))
			.Root.Elements().Select(e => (string)e.Attribute("string")).ToArray();
		Assert.Equal(lines, Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).guiText.text));
		GameObject first = list.GetChild(0).gameObject, last = list.GetChild(list.childCount - 1).gameObject;
		// Every line starts inactive; a second later only the first of them is on.
		Assert.All(Enumerable.Range(0, list.childCount), i => Assert.False(list.GetChild(i).gameObject.active));
		Play.Run("wait 1");
		Assert.True(first.active);
		Assert.False(last.active);
		// By 15 s the first line has risen to y 0.7 or more and is hidden, while the last one
		// shows.
		Play.Run("wait 14");
		Assert.True(first.transform.position.y >= 0.7f);
		Assert.False(first.active);
		Assert.True(last.active);
		// By 24 s the list is back near y 0 with the last line off, and one second later the first
		// line shows again.
		Play.Run("wait 9");
		Assert.True(list.localPosition.y < 0.05f);
		Assert.False(last.active);
		Play.Run("wait 1");
		Assert.True(first.active);
		BackToSettings("CreditBackButton", "CreditsBG");
	}

	[Fact]
	public void BackKeyActsAsEachScreensBackButton()
	{
		Menu();
		Press("SettingsButton");
		// Escape from each sub-screen returns to settings; afterwards no sub-screen background may
		// remain.
		foreach (string screen in new[] { "Help", "Reward", "Credit" })
		{
			Press(screen + "Button");
			Assert.False(Shown("SettingsBG"));
			Play.Run("key escape", "wait 1");
			Assert.True(Shown("SettingsBG"));
		}
		Assert.False(Shown("HelpBG") || Shown("RewardsBG") || Shown("CreditsBG"));
		// Escape from settings returns to the menu, and escape on the menu prints a quit alert.
		Play.Run("key escape", "wait 1");
		Assert.False(Shown("SettingsBG"));
		Assert.True(Shown("SmashButton"));
		Assert.Contains("alert: Quit? |", Play.Run("key escape", "wait 1"));
	}

	[Fact]
	public void SecondPressWithinHalfSecondIsDroppedUnlessPaused()
	{
		Menu();
		// Of three presses spaced 0.3 s and 0.1 s apart, exactly two open an address and play the
		// selection sound, and the output holds 2 clicks.
		string run = Play.Run("click Facebook", "wait 0.3", "click Twitter", "wait 0.1", "click MoreGames", "wait 1");
		Assert.Contains("2 clicks", run);
		Assert.Equal(2, run.Split('\n').Count(l => l.StartsWith("open url:")));
		Assert.Equal(2, run.Split('\n').Count(l => l.Contains("Selectingoptions")));

		// With time stopped by the pause click at (40, 30), two presses in one Run are both
		// accepted: settings opens and cancel brings the pause menu back.
		Play.To("SmashMode");
		Play.Run("click 40 30", "wait 0.1");
		Assert.Equal(0f, Time.timeScale);
		run = Play.Run("click PauseSettingsButton", "click CancelButton");
		Assert.DoesNotContain("2 clicks", run);
		Assert.True(Shown("PauseBG"));
		Assert.False(Shown("SettingsBG"));
	}

	[Fact]
	public void HelpScreenClampsPageToZeroThroughSeven()
	{
		Menu();
		Press("SettingsButton");
		Press("HelpButton");
		// SetIndex clamps to 0..7, so 9 reads back as 7 and −2 as 0, and the page textures follow
		// the clamped index.
		HelpScreen help = GameObject.FindGameObjectWithTag("Help").GetComponent<HelpScreen>();
		help.SetIndex(9);
		Assert.Equal(7, help.GetIndex());
		Page(7);
		help.SetIndex(-2);
		Assert.Equal(0, help.GetIndex());
		Page(0);
	}

	[Fact]
	public void LoadCreditsFailsForMissingOrUnparsableResource()
	{
		Menu();
		Press("SettingsButton");
		Press("CreditButton");
		// A missing resource and an unparsable one both return false and add no lines, so the
		// child count stays at what the first load made; the real file still loads.
		CreditsScreen credits = GameObject.Find("Credits(Clone)").GetComponent<CreditsScreen>();
		int made = credits.CreditsList.transform.childCount;
		Assert.False(credits.loadCredits("NoSuchCredits"));
		Assert.False(credits.loadCredits("CreditsBroken"));
		Assert.Equal(made, credits.CreditsList.transform.childCount);
		Assert.True(credits.loadCredits("CreditsFile"));
	}
}
