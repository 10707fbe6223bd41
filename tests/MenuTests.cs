/*
 * Drives the main menu scene through scripted steps and timed waits, then checks the active page
 * number, which page objects show, the saved audio preferences and the Gree sign-in, widget and
 * dashboard state. Each test starts the scene, optionally with preset preferences or a setup
 * action, and puts "wait" steps in seconds between clicks because page changes run on timers. The
 * options tests share OpenOptions, and read volume rows back through Bars as eight-character
 * strings. Bars builds field names as page05Options, the row, a zero and an index from 1 to 8, so
 * it only holds while indices stay single digits.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	// lit bars of a volume row, "11100000" for step 3
	string Bars(string row) => string.Concat(Enumerable.Range(1, 8).Select(i =>
		((GameObject)typeof(fc_ui_menu_main).GetField("page05Options" + row + "0" + i).GetValue(menu)).renderer.enabled ? '1' : '0'));

	/// <summary>
	/// The five-second wait lets the intro pages run out before the click, and the trailing 1.1
	/// seconds covers the slide-in, after which the main menu pieces are hidden.
	/// </summary>
	void OpenOptions() => Do("wait 5", "Menu OnClickOptions", "wait 1.1");

	[Fact]
	public void IntroPagesAdvanceOnTimeoutOrTapAndStopAtMainMenu()
	{
		Start();
		Assert.Equal(1, fc_ui_menu_main.activePage);
		Assert.True(Shows(menu.page01IntroGO));
		// Page one is still up at 1.9 seconds and page two is showing by 2.1, so the intro timeout
		// falls between the two.
		Do("wait 1.9");
		Assert.Equal(1, fc_ui_menu_main.activePage);
		Do("wait 0.2");
		Assert.Equal(2, fc_ui_menu_main.activePage);
		Assert.False(menu.page01IntroGO.active);
		Assert.True(Shows(menu.page02IntroGO));
		// On page two a tap skips straight to the main menu.
		Do("Menu OnClick");
		Assert.Equal(3, fc_ui_menu_main.activePage);
		Assert.False(menu.page02IntroGO.active);
		Assert.True(Shows(menu.page03MainGO));
		// Taps and waits on the main menu leave it on page 3, since the intro sequence ends there.
		Do("wait 3", "Menu OnClick", "wait 3");
		Assert.Equal(3, fc_ui_menu_main.activePage);
		Assert.True(Shows(menu.page03MainGO));
	}

	[Fact]
	public void SignsInOnFirstVisitWhenReachableAndShowsWidgetOnMainPage()
	{
		// The widget flag is cleared before each start so that the later assertions see only what
		// that start did.
		Gree.Widget.shown = false;
		Start();
		Assert.True(@global.greeActive);
		Assert.True(Gree.Authorizer.IsAuthorized());
		// Sign-in happens at start, but the widget only appears once the main menu is reached, at
		// the bottom left.
		Assert.False(Gree.Widget.shown);
		Do("wait 5");
		Assert.True(Gree.Widget.shown);
		Assert.Equal(Gree.WidgetPosition.BottomLeft, Gree.Widget.position);

		Gree.Widget.shown = false;
		// With no network, neither sign-in nor the widget happens.
		StartWith(() => Application.internetReachability = NetworkReachability.NotReachable);
		Assert.False(@global.greeActive);
		Assert.False(Gree.Authorizer.IsAuthorized());
		Do("wait 5");
		Assert.False(Gree.Widget.shown);
	}

	[Fact]
	public void OptionsPageRestoresBothBarsAndHidesMainMenuAfterSlideIn()
	{
		Start(("Audio_SFX", .3f), ("Audio_BGM", .6f));
		Do("wait 5", "Menu OnClickOptions");
		Assert.Equal(5, fc_ui_menu_main.activePage);
		Assert.True(Shows(menu.page05OptionsGO));
		// A saved .3 lights three bars and a saved .6 lights five.
		Assert.Equal("11100000", Bars("SFX"));
		Assert.Equal("11111000", Bars("BGM"));
		Assert.Equal(.3f, PlayerPrefs.GetFloat("Audio_SFX"));
		Assert.Equal(.6f, fc_audioMusic.ActiveInstance.audio.volume);
		Assert.True(Shows(menu.page03TextPlay));
		// Until the slide-in ends, the main menu text still shows under the options page.
		Do("wait 1.1");
		Assert.False(menu.page03TextPlay.active);
		Assert.False(menu.page03TextOptions.active);
		Assert.False(menu.page03MainIconsGO.active);
		Assert.False(menu.page03IconBGScript.gameObject.active);
	}

	[Fact]
	public void MusicBarsSaveAndSetThePlayingVolume()
	{
		Start();
		OpenOptions();
		// Step one stores 0 yet still lights one bar, and step eight stores 1 with all bars lit.
		Do("Menu BGM01");
		Assert.Equal(0f, PlayerPrefs.GetFloat("Audio_BGM"));
		Assert.Equal(0f, fc_audioMusic.ActiveInstance.audio.volume);
		Assert.Equal("10000000", Bars("BGM"));
		Do("Menu BGM08");
		Assert.Equal(1f, PlayerPrefs.GetFloat("Audio_BGM"));
		Assert.Equal(1f, fc_audioMusic.ActiveInstance.audio.volume);
		Assert.Equal("11111111", Bars("BGM"));
	}

	[Fact]
	public void EffectsBarsSaveTheEffectsLevel()
	{
		Start();
		OpenOptions();
		Do("Menu SFX01");
		Assert.Equal(0f, PlayerPrefs.GetFloat("Audio_SFX"));
		Assert.Equal("10000000", Bars("SFX"));
		// Step six stores .75, six eighths, while step one stores 0.
		Do("Menu SFX06");
		Assert.Equal(.75f, PlayerPrefs.GetFloat("Audio_SFX"));
		Assert.Equal("11111100", Bars("SFX"));
	}

	[Fact]
	public void ExitOptionsReversesWavesThenReturnsToMainMenu()
	{
		Start();
		OpenOptions();
		Assert.True(menu.page05OptionsInfoGroupGO.active);
		Do("Menu OnClickExitOptions");
		Assert.False(menu.page05OptionsInfoGroupGO.active);
		// Exiting plays both wave clips backwards, with speed -1 and the time set to the clip
		// length so they run from their end.
		foreach (var (anim, clip) in new[] { (menu.page05OptionsWaveTopAnim, "ui_menu_optionscreen_wave_slidein_top"), (menu.page05OptionsWaveBottomAnim, "ui_menu_optionscreen_wave_slidein_bottom") })
		{
			Assert.Equal(-1f, anim[clip].speed);
			Assert.Equal(anim[clip].length, anim[clip].time);
			Assert.True(anim[clip].enabled);
		}
		var bg = (Animation)menu.page05OptionBGScript.GetComponent(typeof(Animation));
		// The background sprite clip is reversed the same way.
		Assert.Equal(-1f, bg[menu.page05OptionBGScript.spriteClip].speed);
		// The page stays at 5 for 0.9 seconds and is back to 3 by 1.1 seconds, when the options
		// page is hidden.
		Do("wait 0.9");
		Assert.Equal(5, fc_ui_menu_main.activePage);
		Do("wait 0.2");
		Assert.Equal(3, fc_ui_menu_main.activePage);
		Assert.False(menu.page05OptionsGO.active);
		Assert.True(Shows(menu.page03MainGO));
		Assert.True(Shows(menu.page03TextPlay));
	}

	[Fact]
	public void CreditsOpenFromOptionsAndGoBackToOptions()
	{
		Start();
		OpenOptions();
		Do("Menu OnCLickedCredits");
		// Credits use page number 6 even though the object's prefix is 07, so page numbers are not
		// read from field names.
		Assert.Equal(6, fc_ui_menu_main.activePage);
		Assert.True(Shows(menu.page07CreditsGO));
		Assert.False(menu.page05OptionsGO.active);
		Do("Menu OnExitCredits");
		Assert.Equal(5, fc_ui_menu_main.activePage);
		Assert.True(Shows(menu.page05OptionsGO));
		Assert.False(menu.page07CreditsGO.active);
	}

	[Fact]
	public void UnlockAllCompletesEveryLocationAndClosesOptions()
	{
		Start();
		OpenOptions();
		Do("Menu UnlockAll", "wait 1.1");
		// Every location's name, lowercased with "_progression" appended, must hold the COMPLETE
		// value.
		foreach (location l in Enum.GetValues(typeof(location)))
			Assert.Equal((int)locationProgression.COMPLETE, PlayerPrefs.GetInt(l.ToString().ToLower() + "_progression"));
		Assert.Equal(3, fc_ui_menu_main.activePage);
	}

	[Fact]
	public void ResetPlayerPrefsClearsSaveWritesAudioDefaultsAndClosesOptions()
	{
		Start(("total_gold", 500), ("Audio_SFX", .9f), ("Audio_BGM", .3f));
		OpenOptions();
		Do("Menu ResetPlayerPrefs");
		// Reset removes the other saved keys, then writes the same audio defaults a first launch
		// gets: .45 for effects and 1 for music.
		Assert.False(PlayerPrefs.HasKey("total_gold"));
		Assert.Equal(.45f, PlayerPrefs.GetFloat("Audio_SFX"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Audio_BGM"));
		Do("wait 1.1");
		Assert.Equal(3, fc_ui_menu_main.activePage);
	}

	[Fact]
	public void LeaderboardLaunchesDashboardWithLeaderboardId()
	{
		Start();
		// Cleared so that the lookup below only sees this launch.
		Gree.Dashboard.launched = null;
		Do("wait 5", "Menu LaunchOpenfeintLeaderboard");
		Assert.Equal("10001260", Gree.Dashboard.launched["leaderboard_id"]);
	}

	// rules

	[Fact]
	public void SavedEffectsStepEightSurvivesReopeningOptions()
	{
		Start();
		OpenOptions();
		// Step eight survives an exit and a reopen, so the bars are rebuilt from the saved value.
		Do("Menu SFX08", "Menu OnClickExitOptions", "wait 1.1", "Menu OnClickOptions");
		Assert.Equal(1f, PlayerPrefs.GetFloat("Audio_SFX"));
		Assert.Equal("11111111", Bars("SFX"));
	}

	[Fact]
	public void CopyrightOffsetFollowsLandscapeScreenRatio()
	{
		// Each row restarts the scene with the camera width set first: 1136 gives 30 at login and
		// 50 on the main menu, 960 gives 20 and 40.
		foreach (var (width, login, main) in new[] { (1136, 30f, 50f), (960, 20f, 40f) })
		{
			StartWith(() => GameObject.Find("Camera Main").camera.pixelWidth = width);
			Assert.Equal(login, menu.greePlacementCopyright.screenPos.y);
			Do("wait 5");
			Assert.Equal(main, menu.greePlacementCopyright.screenPos.y);
		}
	}

	[Fact]
	public void FirstLaunchGetsAudioDefaultsButASavedLevelIsKept()
	{
		Start();
		Assert.Equal(.45f, PlayerPrefs.GetFloat("Audio_SFX"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Audio_BGM"));
		Assert.Equal(1f, fc_audioMusic.ActiveInstance.audio.volume);
		// The second start has a saved music level of .3, which is kept rather than replaced by
		// the default.
		Start(("Audio_BGM", .3f));
		Assert.Equal(.3f, PlayerPrefs.GetFloat("Audio_BGM"));
		Assert.Equal(.3f, fc_audioMusic.ActiveInstance.audio.volume);
	}

	[Fact]
	public void UISoundsPlayAtTheSavedEffectsLevel()
	{
		Start(("Audio_SFX", .3f), ("Audio_BGM", 1f));
		// Cancelling the wave string plays the SELECT sound at the saved effects level of .3, not
		// at the music level.
		Do("HUD CancelWaveString");
		AudioSource select = mainloop.uiSounds[(int)uiSound.SELECT];
		Assert.True(select.isPlaying);
		Assert.Equal(.3f, select.volume);
	}
}
