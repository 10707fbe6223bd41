/*
 * Drives the main menu's page flow. A first-run intro moves itself through two splash pages to the
 * main page, and from there the player can open an options page with eight-step music and sound
 * settings, or a credits page. The current page is kept in the static activePage, so it outlives
 * this component. Every navigation method sets activePage and then starts the UpdatePage
 * coroutine, which shows and hides the page GameObjects to match. IncrementPage sets the deadline
 * that LateUpdate checks to advance the intro, and the options page reads and writes the Audio_SFX
 * and Audio_BGM PlayerPrefs keys.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class fc_ui_menu_main : MonoBehaviour
{
	/// <summary>
	/// Page number read by UpdatePage: 1 and 2 are intro pages, 3 is the main page, 5 is options
	/// and 6 is credits. Because it is static, every instance shares it, and it keeps its value
	/// when the menu is enabled again.
	/// </summary>
	[NonSerialized]
    public static  int activePage = 0;
	/// <summary>
	/// Set once the intro has started. After that, Awake no longer tries to log in, and Intro shows
	/// the stored activePage instead of restarting the intro.
	/// </summary>
	[NonSerialized]
    public static  bool introShown = false;
	/// <summary>
	/// Time.time deadline after which LateUpdate advances an intro page. Only IncrementPage sets
	/// it.
	/// </summary>
	private  float switchTime = 0F;
	/// <summary>
	/// Seconds each intro page stays up before LateUpdate moves on.
	/// </summary>
	public  float timeOut = 2F;
	public  GameObject page01IntroGO;
	public  GameObject page02IntroGO;
	/// <summary>
	/// Replacement for the second intro page, shown when the graphics device name matches one of
	/// the two names checked in UpdatePage, or when running in the editor.
	/// </summary>
	public  GameObject page02IntroTegraGO;
	public  GameObject page03MainGO;
	public  GameObject page03MainIconsGO;
	public  fc_ui_sprite_control page03IconBGScript;
	public  GameObject page03TextPlay;
	public  GameObject page03TextStore;
	public  GameObject page03TextStoreDisabled;
	public  GameObject page03TextLeaderboards;
	public  GameObject page03TextOptions;
	public  GameObject page04LeaderboardGO;
	public  GameObject page05OptionsGO;
	public  fc_ui_sprite_control page05OptionBGScript;
	public  Animation page05OptionsWaveTopAnim;
	public  Animation page05OptionsWaveBottomAnim;
	public  GameObject page05OptionsInfoGroupGO;
	public  GameObject page05OptionsBGM01;
	public  GameObject page05OptionsBGM02;
	public  GameObject page05OptionsBGM03;
	public  GameObject page05OptionsBGM04;
	public  GameObject page05OptionsBGM05;
	public  GameObject page05OptionsBGM06;
	public  GameObject page05OptionsBGM07;
	public  GameObject page05OptionsBGM08;
	public  GameObject page05OptionsSFX01;
	public  GameObject page05OptionsSFX02;
	public  GameObject page05OptionsSFX03;
	public  GameObject page05OptionsSFX04;
	public  GameObject page05OptionsSFX05;
	public  GameObject page05OptionsSFX06;
	public  GameObject page05OptionsSFX07;
	public  GameObject page05OptionsSFX08;
	public  GameObject page05Options_ResetButton;
	public  GameObject page05Options_UnlockButton;
	public  GameObject page06Loading;
	public  GameObject page07CreditsGO;
	public  string id;
	public  string userName;
	private  Gree.User localUser;
	public  EZScreenPlacement greePlacementCopyright;
	public  Camera gameCamera;
	
	/// <summary>
	/// Sets the same 2 second value as the field initializer.
	/// </summary>
	public fc_ui_menu_main() => this.timeOut = 2f;
	
	/// <summary>
	/// Runs once per type load, not once per scene, so later instances keep whatever page was last
	/// set.
	/// </summary>
	static fc_ui_menu_main() => activePage = 0;
	
	/// <summary>
	/// Clears greeActive on every Awake; only a successful login callback sets it back to true.
	/// </summary>
	public virtual void Awake()
	{
		@global.greeActive = false;
		// Login is attempted only before the first intro, so a returning menu does not log in
		// again.
		if (!introShown)
		{
			// With no network, no login is started and greeActive stays false.
			if (UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable)
			{
				Gree.Authorizer.Login(new System.Action<Gree.User>(this.GreeLoginResponse));
			}
		}
	}
	
	public virtual void GreeLoginResponse(Gree.User user)
	{
		@global.DebugLog("Login OK : User ID = " + user.id, 11);
		@global.greeActive = true;
		// Portrait (aspect below 1) compares the aspect itself; landscape compares height over
		// width. Either ratio at or below 0.6 gives y 30, otherwise y 20. For example, 720x1280
		// portrait has aspect 0.5625, which gives 30, and 1024x768 landscape gives 0.75, which
		// gives 20.
		if (!(gameCamera.aspect >= 1f))
		{
			if (!(gameCamera.aspect > 0.6f))
			{
				greePlacementCopyright.PositionOnScreen(new Vector3(0f,30f,40f));
			}
			else
			{
				greePlacementCopyright.PositionOnScreen(new Vector3(0f,20f,40f));
			}
		}
		else if (!((float)gameCamera.pixelHeight / gameCamera.pixelWidth > 0.6f))
		{
			greePlacementCopyright.PositionOnScreen(new Vector3(0f,30f,40f));
		}
		else
		{
			greePlacementCopyright.PositionOnScreen(new Vector3(0f,20f,40f));
		}
	}
	
	public virtual void GreeAuthResponse()
	{
	}
	
	/// <summary>
	/// Hides the loading renderer before any page is shown, then lets Intro choose between starting
	/// the intro and restoring the stored page.
	/// </summary>
	public virtual void OnEnable()
	{
		page06Loading.renderer.enabled = false;
		Intro();
	}
	
	/// <summary>
	/// On the first run this starts the intro timer; on later enables it only redraws the page in
	/// activePage.
	/// </summary>
	public virtual void Intro()
	{
		if (!introShown)
		{
			// Moves activePage from 0 to 1 and sets switchTime two seconds ahead. introShown is
			// set afterwards, so this branch runs just once.
			IncrementPage();
			introShown = true;
		}
		else
		{
			// Restores whatever page was last stored, for example the options page.
			StartCoroutine_Auto(UpdatePage());
		}
	}

	/// <summary>
	/// Coroutine that makes the visible GameObjects match activePage. Pages 3 and 5 yield part-way,
	/// so their later steps run one or more frames after the call. Any value other than 1, 2, 3, 5
	/// or 6 changes nothing.
	/// </summary>
	public virtual IEnumerator UpdatePage()
	{
		if (activePage == 1)
		{
			page01IntroGO.SetActiveRecursively(true);
			page02IntroGO.SetActiveRecursively(false);
			page02IntroTegraGO.SetActiveRecursively(false);
			page03MainGO.SetActiveRecursively(false);
			page05OptionsGO.SetActiveRecursively(false);
			page07CreditsGO.SetActiveRecursively(false);
		}
		else if (activePage == 2)
		{
			page01IntroGO.SetActiveRecursively(false);
			// The alternate intro object is chosen by exact graphics device name, or always in the
			// editor. The ordinary intro object is left as it was.
			if (UnityEngine.SystemInfo.graphicsDeviceName == "NVIDIA Tegra 3" || UnityEngine.SystemInfo.graphicsDeviceName == "NVIDIA Tegra"  || UnityEngine.Application.isEditor)
			{
				page02IntroTegraGO.SetActiveRecursively(true);
			}
			else
			{
				page02IntroGO.SetActiveRecursively(true);
			}
			page03MainGO.SetActiveRecursively(false);
			page05OptionsGO.SetActiveRecursively(false);
			page07CreditsGO.SetActiveRecursively(false);
		}
		else if (activePage == 3)
		{
			page01IntroGO.SetActiveRecursively(false);
			page02IntroGO.SetActiveRecursively(false);
			page02IntroTegraGO.SetActiveRecursively(false);
			page03MainGO.SetActiveRecursively(true);
			page05OptionsGO.SetActiveRecursively(false);
			page07CreditsGO.SetActiveRecursively(false);
			// The icons are switched on here, and their sprite animations are started only after
			// the end of the current frame.
			page03MainIconsGO.SetActiveRecursively(true);
			yield return new WaitForEndOfFrame();
			page03IconBGScript.KickoffSpriteAnimations();
			if (Gree.Authorizer.IsAuthorized())
			{
				if (!(gameCamera.aspect >= 1f))
				{
					if (!(gameCamera.aspect > 0.6f))
					{
						greePlacementCopyright.PositionOnScreen(new Vector3(0f,50f,40f));
					}
					else
					{
						greePlacementCopyright.PositionOnScreen(new Vector3(0f,40f,40f));
					}
				}
				else if (!((float)gameCamera.pixelHeight / gameCamera.pixelWidth > 0.6f))
				{
					greePlacementCopyright.PositionOnScreen(new Vector3(0f,50f,40f));
				}
				else
				{
					greePlacementCopyright.PositionOnScreen(new Vector3(0f,40f,40f));
				}

				Gree.Widget.Show(Gree.WidgetPosition.BottomLeft,true,false);
			}
		}
		else if (activePage == 5)
		{
			// page03MainGO is not hidden here, so the main page stays visible behind the options
			// while the waves slide in; its parts are hidden after the wait below.
			page01IntroGO.SetActiveRecursively(false);
			page02IntroGO.SetActiveRecursively(false);
			page02IntroTegraGO.SetActiveRecursively(false);
			page07CreditsGO.SetActiveRecursively(false);
			page05OptionsGO.SetActiveRecursively(true);
			// With the testing flag set, the unlock and reset buttons are hidden.
			if (@global.SKIP_TESTING_OPTIONS)
			{
				page05Options_UnlockButton.SetActiveRecursively(false);
				page05Options_ResetButton.SetActiveRecursively(false);
			}
			// PlayerPrefs.GetFloat returns 0 for a missing key, so a fresh install shows step 1.
			// The exact comparisons match the same literals that SFXUpdate stores. Calling SFXnn
			// also writes the value back to the prefs.
			float sfxLevel = PlayerPrefs.GetFloat("Audio_SFX");
			if (sfxLevel == 0f)
			{
				SFX01();
			}
			else if (sfxLevel == .15f)
			{
				SFX02();
			}
			else if (sfxLevel == .30f)
			{
				SFX03();
			}
			else if (sfxLevel == .45f)
			{
				SFX04();
			}
			else if (sfxLevel == .6f)
			{
				SFX05();
			}
			else if (sfxLevel == .75f)
			{
				SFX06();
			}
			else if (sfxLevel == .9f)
			{
				SFX07();
			}
			else if (sfxLevel == 1f)
			{
				SFX08();
			}
			else
			{
				// Any stored value that matches no step selects step 4, which then stores 0.45.
				SFX04();
			}

			// Same mapping for music. Besides the indicator bars, BGMUpdate also sets the live
			// music volume.
			float bgmLevel = PlayerPrefs.GetFloat("Audio_BGM");
			if (bgmLevel == 0f)
			{
				BGM01();
			}
			else if (bgmLevel == .15f)
			{
				BGM02();
			}
			else if (bgmLevel == .30f)
			{
				BGM03();
			}
			else if (bgmLevel == .45f)
			{
				BGM04();
			}
			else if (bgmLevel == .6f)
			{
				BGM05();
			}
			else if (bgmLevel == .75f)
			{
				BGM06();
			}
			else if (bgmLevel == .9f)
			{
				BGM07();
			}
			else if (bgmLevel == 1f)
			{
				BGM08();
			}
			else
			{
				// An unmatched music value falls back to step 8, which means full volume 1.
				BGM08();
			}

			// Speed is reset to 1 because OnClickExitOptions leaves both wave clips set to play
			// backwards.
			page05OptionsWaveTopAnim["ui_menu_optionscreen_wave_slidein_top"].speed = 1f;
			page05OptionsWaveTopAnim.Play("ui_menu_optionscreen_wave_slidein_top");
			page05OptionsWaveBottomAnim["ui_menu_optionscreen_wave_slidein_bottom"].speed = 1f;
			page05OptionsWaveBottomAnim.Play("ui_menu_optionscreen_wave_slidein_bottom");
			// Waits for the bottom wave's length, then hides the main page's icon background,
			// labels and icons, which stayed visible under the incoming waves.
			yield return new WaitForSeconds(page05OptionsWaveBottomAnim["ui_menu_optionscreen_wave_slidein_bottom"].length);
			page03IconBGScript.gameObject.active = false;
			page03TextPlay.gameObject.active = false;
			page03TextStore.gameObject.active = false;
			// The disabled-store label is switched off only if it is currently active.
			if (page03TextStoreDisabled.gameObject.active)
			{
				page03TextStoreDisabled.gameObject.active = false;
			}
			page03TextLeaderboards.gameObject.active = false;
			page03TextOptions.gameObject.active = false;
			page03MainIconsGO.SetActiveRecursively(false);
		}
		else if (activePage == 6)
		{
			page01IntroGO.SetActiveRecursively(false);
			page02IntroGO.SetActiveRecursively(false);
			page02IntroTegraGO.SetActiveRecursively(false);
			page03MainGO.SetActiveRecursively(false);
			page05OptionsGO.SetActiveRecursively(false);
			page07CreditsGO.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Shows credits as page 6. The options objects are hidden by UpdatePage.
	/// </summary>
	public virtual void OnCLickedCredits()
	{
		activePage = 6;
		StartCoroutine_Auto(UpdatePage());
	}
	
	/// <summary>
	/// Leaving credits goes back to page 5, which plays the options slide-in and restores the audio
	/// indicators again.
	/// </summary>
	public virtual void OnExitCredits()
	{
		activePage = 5;
		StartCoroutine_Auto(UpdatePage());
	}
	
	/// <summary>
	/// Advances one page and sets the next auto-advance deadline to timeOut seconds from now. For
	/// example, at Time.time 10 the deadline becomes 12.
	/// </summary>
	public virtual void IncrementPage()
	{
		activePage += 1;
		switchTime = Time.time + timeOut;
		StartCoroutine_Auto(UpdatePage());
	}
	
	/// <summary>
	/// A click skips ahead only while on the intro pages (activePage below 3); on page 3 and after,
	/// it does nothing.
	/// </summary>
	public virtual void OnClick()
	{
		if (activePage < 3)
		{
			IncrementPage();
		}
	}
	
	/// <summary>
	/// Opens options as page 5.
	/// </summary>
	public virtual void OnClickOptions()
	{
		activePage = 5;
		StartCoroutine_Auto(UpdatePage());
	}
	
	/// <summary>
	/// Returns to page 3, which turns the main icons back on and restarts their sprite animations.
	/// </summary>
	public virtual void OnClickMain()
	{
		activePage = 3;
		StartCoroutine_Auto(UpdatePage());
	}
	
	/// <summary>
	/// Plays the options exit by running both wave clips in reverse and reversing the background
	/// sprites, then moves to the main page after the delay.
	/// </summary>
	public virtual void OnClickExitOptions()
	{
		page05OptionsInfoGroupGO.SetActiveRecursively(false);
		// Speed -1 with time set to the clip length makes the clip play from its end back to its
		// start.
		page05OptionsWaveTopAnim["ui_menu_optionscreen_wave_slidein_top"].speed = -1f;
		page05OptionsWaveTopAnim["ui_menu_optionscreen_wave_slidein_top"].time = page05OptionsWaveTopAnim["ui_menu_optionscreen_wave_slidein_top"].length;
		page05OptionsWaveTopAnim.Play("ui_menu_optionscreen_wave_slidein_top");
		page05OptionsWaveBottomAnim["ui_menu_optionscreen_wave_slidein_bottom"].speed = -1f;
		page05OptionsWaveBottomAnim["ui_menu_optionscreen_wave_slidein_bottom"].time = page05OptionsWaveBottomAnim["ui_menu_optionscreen_wave_slidein_bottom"].length;
		page05OptionsWaveBottomAnim.Play("ui_menu_optionscreen_wave_slidein_bottom");
		page05OptionBGScript.ReverseSpriteAnimations();
		// The page switch waits in TmpDelay so the reverse waves can finish before UpdatePage
		// shows page 3.
		StartCoroutine_Auto(TmpDelay());
	}
	
	/// <summary>
	/// Waits the bottom wave's length, the same wait used on entry, then switches to page 3.
	/// </summary>
	public virtual IEnumerator TmpDelay()
	{
		yield return new WaitForSeconds(page05OptionsWaveBottomAnim["ui_menu_optionscreen_wave_slidein_bottom"].length);
		OnClickMain();
	}
	
	/// <summary>
	/// Auto-advance for the intro only. Once activePage reaches 3, switchTime is never checked
	/// again. For example, after page 1 shows at 0s, page 2 appears at about 2s and page 3 at about
	/// 4s.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (switchTime < Time.time && activePage < 3)
		{
			IncrementPage();
		}
	}
	
	/// <summary>
	/// Button n from 1 to 8 stores the music level 0, 0.15, 0.3, 0.45, 0.6, 0.75, 0.9 or 1, applies
	/// it to the active music source, and shows the first n indicator bars. For example, 4 stores
	/// 0.45 and shows bars 1 to 4. Any other number changes nothing.
	/// </summary>
	public virtual void BGMUpdate(int buttonInt)
	{
		if ((buttonInt == ((int)1)) )
		{
			PlayerPrefs.SetFloat("Audio_BGM", (float)0);
			// Volume is changed on fc_audioMusic.ActiveInstance right away, so the change can be
			// heard without leaving the menu.
			fc_audioMusic.ActiveInstance.audio.volume = (float)0;
			((fc_ui_menu_main)this).@page05OptionsBGM01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM02.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM03.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM04.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM05.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)2)) )
		{
			PlayerPrefs.SetFloat("Audio_BGM", (float).15f);
			fc_audioMusic.ActiveInstance.audio.volume = (float).15f;
			((fc_ui_menu_main)this).@page05OptionsBGM01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM03.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM04.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM05.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)3)) )
		{
			PlayerPrefs.SetFloat("Audio_BGM", (float).3f);
			fc_audioMusic.ActiveInstance.audio.volume = (float).3f;
			((fc_ui_menu_main)this).@page05OptionsBGM01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM04.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM05.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)4)) )
		{
			PlayerPrefs.SetFloat("Audio_BGM", (float).45f);
			fc_audioMusic.ActiveInstance.audio.volume = (float).45f;
			((fc_ui_menu_main)this).@page05OptionsBGM01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM05.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)5)) )
		{
			PlayerPrefs.SetFloat("Audio_BGM", (float).6f);
			fc_audioMusic.ActiveInstance.audio.volume = (float).6f;
			((fc_ui_menu_main)this).@page05OptionsBGM01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM05.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)6)) )
		{
			PlayerPrefs.SetFloat("Audio_BGM", (float).75f);
			fc_audioMusic.ActiveInstance.audio.volume = (float).75f;
			((fc_ui_menu_main)this).@page05OptionsBGM01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM05.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM06.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsBGM08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)7)) )
		{
			PlayerPrefs.SetFloat("Audio_BGM", (float).9f);
			fc_audioMusic.ActiveInstance.audio.volume = (float).9f;
			((fc_ui_menu_main)this).@page05OptionsBGM01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM05.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM06.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM07.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)8)) )
		{
			PlayerPrefs.SetFloat("Audio_BGM", (float)1);
			fc_audioMusic.ActiveInstance.audio.volume = (float)1;
			((fc_ui_menu_main)this).@page05OptionsBGM01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM05.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM06.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM07.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsBGM08.renderer.enabled = (bool)true;
		}
	}
	
	/// <summary>
	/// The parameterless BGMnn wrappers give UpdatePage a fixed entry point for each step.
	/// </summary>
	public virtual void BGM01()
	{
		BGMUpdate(1);
	}
	
	public virtual void BGM02()
	{
		BGMUpdate(2);
	}
	
	public virtual void BGM03()
	{
		BGMUpdate(3);
	}
	
	public virtual void BGM04()
	{
		BGMUpdate(4);
	}
	
	public virtual void BGM05()
	{
		BGMUpdate(5);
	}
	
	public virtual void BGM06()
	{
		BGMUpdate(6);
	}
	
	public virtual void BGM07()
	{
		BGMUpdate(7);
	}
	
	public virtual void BGM08()
	{
		BGMUpdate(8);
	}
	
	/// <summary>
	/// Same eight-step mapping as BGMUpdate, stored under Audio_SFX. Only the pref and the
	/// indicator bars change; no audio source is touched here.
	/// </summary>
	public virtual void SFXUpdate(int buttonInt)
	{
		if ((buttonInt == ((int)1)) )
		{
			PlayerPrefs.SetFloat("Audio_SFX", (float)0);
			((fc_ui_menu_main)this).@page05OptionsSFX01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX02.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX03.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX04.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX05.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)2)) )
		{
			PlayerPrefs.SetFloat("Audio_SFX", (float).15f);
			((fc_ui_menu_main)this).@page05OptionsSFX01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX03.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX04.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX05.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)3)) )
		{
			PlayerPrefs.SetFloat("Audio_SFX", (float).3f);
			((fc_ui_menu_main)this).@page05OptionsSFX01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX04.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX05.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)4)) )
		{
			PlayerPrefs.SetFloat("Audio_SFX", (float).45f);
			((fc_ui_menu_main)this).@page05OptionsSFX01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX05.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)5)) )
		{
			PlayerPrefs.SetFloat("Audio_SFX", (float).6f);
			((fc_ui_menu_main)this).@page05OptionsSFX01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX05.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX06.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)6)) )
		{
			PlayerPrefs.SetFloat("Audio_SFX", (float).75f);
			((fc_ui_menu_main)this).@page05OptionsSFX01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX05.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX06.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX07.renderer.enabled = (bool)false;
			((fc_ui_menu_main)this).@page05OptionsSFX08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)7)) )
		{
			PlayerPrefs.SetFloat("Audio_SFX", (float).9f);
			((fc_ui_menu_main)this).@page05OptionsSFX01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX05.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX06.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX07.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX08.renderer.enabled = (bool)false;
		}
		else if ((buttonInt == ((int)8)) )
		{
			PlayerPrefs.SetFloat("Audio_SFX", (float)1);
			((fc_ui_menu_main)this).@page05OptionsSFX01.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX02.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX03.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX04.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX05.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX06.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX07.renderer.enabled = (bool)true;
			((fc_ui_menu_main)this).@page05OptionsSFX08.renderer.enabled = (bool)true;
		}
	}
	
	/// <summary>
	/// The parameterless SFXnn wrappers give UpdatePage a fixed entry point for each step.
	/// </summary>
	public virtual void SFX01()
	{
		SFXUpdate(1);
	}
	
	public virtual void SFX02()
	{
		SFXUpdate(2);
	}
	
	public virtual void SFX03()
	{
		SFXUpdate(3);
	}
	
	public virtual void SFX04()
	{
		SFXUpdate(4);
	}
	
	public virtual void SFX05()
	{
		SFXUpdate(5);
	}
	
	public virtual void SFX06()
	{
		SFXUpdate(6);
	}
	
	public virtual void SFX07()
	{
		SFXUpdate(7);
	}
	
	public virtual void SFX08()
	{
		SFXUpdate(8);
	}
	
	public virtual void UnlockAll()
	{
		@global.UnlockAll();
		OnClickExitOptions();
	}
	
	public virtual void ResetPlayerPrefs()
	{
		PlayerPrefs.DeleteAll();
		@global.SetInitialPlayerPrefs();
		OnClickExitOptions();
	}
	
	/// <summary>
	/// Builds a table of string parameters and passes it to Gree.Dashboard.Launch.
	/// </summary>
	public virtual void LaunchOpenfeintLeaderboard()
	{
		System.Collections.Hashtable hash = new System.Collections.Hashtable();
		hash.Add("KeyMode", "3");
		hash.Add("app_id", "YOUR_OPENFEINT_APP_ID");      //open feint app id
		hash.Add("leaderboard_id", "10001260");
		Gree.Dashboard.Launch(hash);
	}
	
	public virtual void Main()
	{
	}
}
