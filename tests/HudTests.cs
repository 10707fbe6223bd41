/*
 * Scenario tests for the in-game HUD on a scene built by the SceneTest base. Each test passes
 * strings naming HUD methods with their arguments, or wait steps, then checks object activity,
 * renderer visibility, text, tints and saved PlayerPrefs. Several tests reuse one scene across
 * loop passes or repeated calls, so state carries from case to case and case order matters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	/// <summary>
	/// Reads the SpriteText on an object; for an object without one, the cast gives null and .Text
	/// throws.
	/// </summary>
	static string Text(GameObject go) => ((SpriteText)go.GetComponent(typeof(SpriteText))).Text;
	/// <summary>
	/// The tracker lives on the mainloop object; tests set its scores and expect the HUD to display
	/// them.
	/// </summary>
	fc_statTracker Tracker => (fc_statTracker)mainloop.GetComponent(typeof(fc_statTracker));
	/// <summary>
	/// The fields are components, so each one is mapped to its game object.
	/// </summary>
	GameObject[] SuperUi => new Component[] { hud.inGameWeaponSlotSuper, hud.inGameWeaponSlotSuperFGGO, hud.inGameWeaponSlotSuperText, hud.inGameWeaponSlotSuperGreen, hud.inGameWeaponSlotSuperOrange, hud.inGameWeaponSlotSuperRed }.Select(c => c.gameObject).ToArray();
	/// <summary>
	/// Stage-over buttons, expected hidden while the bonus counts up and shown once it finishes.
	/// </summary>
	GameObject[] ResultButtons => new[] { hud.resultContinueButton, hud.resultRetryButton, hud.resultExitButton, hud.resultLeaderboardButton };

	[Fact]
	public void StartPricesGoldPacksZeroesGoldAndHidesEveryHudPart()
	{
		// Although total_gold is given as 5, the gold string is expected to read 0 after Start.
		Start(("total_gold", 5));
		var packs = new[] { hud._itemList01, hud._itemList02, hud._itemList03, hud._itemList04, hud._itemList05, hud._itemList06 };
		int[] prices = { hud.greeCoin01, hud.greeCoin02, hud.greeCoin03, hud.greeCoin04, hud.greeCoin05, hud.greeCoin06 };
		int[] gold = { hud.coinValue_01, hud.coinValue_02, hud.coinValue_03, hud.coinValue_04, hud.coinValue_05, hud.coinValue_06 };
		for (int i = 0; i < 6; i++)
		{
			// Each list holds exactly one item; for i = 0 the id must be Gold01 and the name
			// coinValue_01 followed by " Gold".
			var pack = Assert.Single(packs[i]);
			Assert.Equal("Gold0" + (i + 1), pack.itemId);
			Assert.Equal(gold[i] + " Gold", pack.itemName);
			Assert.Equal(prices[i], pack.unitPrice);
		}
		var banner = new[] { hud.waveStringGameObject, hud.waveStringBGCenterGameObject, hud.waveStringXGameObject, hud.waveStringExclGameObject };
		Assert.All(banner, go => Assert.False(go.renderer.enabled));
		// a scene saved with every part on, and a score already counted: Start hides them and shows the tracker's score
		var parts = new[] { hud.inGameHud, hud.inGameWeaponSlotsP1, hud.inGameWeaponSlotsP2, hud.menuButtonGO, hud.stageOverGO, hud.fortGuardianGO, hud.hudPowerupSplashSpriteGO, hud.arrowPointerGO, hud.arrowPointerTapGO, hud.waveStringRootGameObject }.Concat(SuperUi).ToArray();
		// Each part and, through the host's object list, its children are switched on, so
		// hud.Start() must switch them all off again.
		foreach (var go in parts) go.SetActiveRecursively(true);
		Tracker.currentScore = 7;
		hud.Start();
		Assert.All(parts.Concat(banner).Append(hud.inGameWeaponSlotP101).Append(hud.goldStringGameObject), go => Assert.False(go.active, go.name));
		Assert.Equal("0", Text(hud.goldStringGameObject));
		Assert.Equal("7", Text(hud.scoreStringGameObject));
	}

	[Fact]
	public void InGameHudOnShowsSavedGoldAndTotalsAndResetsPowerups()
	{
		Start(("total_gold", 250));
		var powerups = new[] { hud.hudPowerupAttackGO, hud.hudPowerupCoinBoostGO, hud.hudPowerupCooldownGO };
		// Powerup icons are forced on so the test can see InGameHUD_On switch them off.
		foreach (var go in powerups) go.active = true;
		Tracker.totalScore = 40;
		Do("HUD InGameHUD_On");
		Assert.True(Shows(hud.inGameHud) && Shows(hud.goldStringGameObject));
		Assert.Equal("250", Text(hud.goldStringGameObject));
		Assert.Equal("40", Text(hud.scoreStringGameObject));
		Assert.All(powerups, go => Assert.False(go.active));
		Do("HUD UpdateGoldString 12", "HUD UpdateScoreString 34");
		Assert.Equal("12", Text(hud.goldStringGameObject));
		Assert.Equal("34", Text(hud.scoreStringGameObject));
		Do("HUD InGameHUD_Off");
		Assert.False(hud.inGameHud.active || hud.goldStringGameObject.active);
	}

	[Fact]
	public void WeaponSlotsOnShowDroppedSlotsAndSuperChargesGreenOnlyWhenReady()
	{
		Start(("supercharges_quantity", 2));
		hud.weaponDroppedInP101 = hud.weaponDroppedInP201 = true;
		// Cases: available with 2 charges shows green; unavailable shows red although charges
		// remain; available with 0 charges shows red.
		foreach (var (available, charges, green) in new[] { (true, 2, true), (false, 2, false), (true, 0, false) })
		{
			mainloop.superAvailable = available;
			// Charges come from supercharges_quantity 2 in the first two cases and are zeroed only
			// in the third, so order matters.
			if (charges == 0) mainloop.superCharges = 0;
			Do("HUD InGameWeaponSlots_On");
			Assert.True(Shows(hud.inGameWeaponSlotP101) && Shows(hud.inGameWeaponSlotP201));
			Assert.False(hud.inGameWeaponSlotP102.active || hud.inGameWeaponSlotP202.active);
			Assert.True(Shows(hud.inGameWeaponSlotSuper.gameObject));
			Assert.Equal(charges.ToString(), hud.inGameWeaponSlotSuperText.Text);
			Assert.Equal(green, hud.inGameWeaponSlotSuperGreen.gameObject.active);
			Assert.Equal(!green, hud.inGameWeaponSlotSuperRed.gameObject.active);
		}
	}

	[Fact]
	public void WeaponSlotsOffHidesAllAndUpdateHidesPlayerWithHudOff()
	{
		Start();
		hud.weaponDroppedInP101 = hud.weaponDroppedInP201 = true;
		Do("HUD InGameWeaponSlots_On");
		// With player two's HUD off, InGameWeaponSlots_Update is expected to hide P2's slot but
		// keep P1's.
		hud.player2HudActive = false;
		Do("HUD InGameWeaponSlots_Update");
		Assert.True(Shows(hud.inGameWeaponSlotP101));
		Assert.False(hud.inGameWeaponSlotP201.active);
		Do("HUD InGameWeaponSlots_Off");
		Assert.All(SuperUi.Append(hud.inGameWeaponSlotP101), go => Assert.False(go.active, go.name));
	}

	[Fact]
	public void WaveBannerShowsTextXAndRedExclUntilItsTimeEnds()
	{
		Start();
		// Arguments: text hello, time 2, exclamation tint red, and True, which the assertions tie
		// to the X being shown.
		Do("HUD DisplayWaveString hello 2 red True");
		Assert.True(hud.waveStringRootGameObject.active);
		Assert.True(Shows(hud.waveStringGameObject) && Shows(hud.waveStringXGameObject) && Shows(hud.waveStringExclGameObject));
		Assert.Equal("hello", Text(hud.waveStringGameObject));
		Assert.Equal(new Color(1, 0.25f, 0.25f), ((UIButton)hud.waveStringExclGameObject.GetComponent(typeof(UIButton))).color);
		// After the 1.9 wait the banner still shows; after 0.2 more, 2.1 in all and past the 2
		// given, the root is off and the text cleared.
		Do("wait 1.9");
		Assert.True(Shows(hud.waveStringGameObject));
		Do("wait 0.2");
		Assert.False(hud.waveStringRootGameObject.active);
		Assert.Equal("", Text(hud.waveStringGameObject));
	}

	[Fact]
	public void CancelledWaveBannerEndsNextFrameAndTintsGoldOrBlue()
	{
		Start();
		foreach (var (excl, tint) in new[] { ("gold", new Color(1, 0.83f, 0)), ("blue", new Color(0.25f, 0.25f, 1)) })
		{
			// Time 10 outlasts the test, so the banner can end here only through CancelWaveString;
			// False hides the X renderer.
			Do("HUD DisplayWaveString hi 10 " + excl + " False");
			Assert.False(hud.waveStringXGameObject.renderer.enabled);
			Assert.Equal(tint, ((UIButton)hud.waveStringExclGameObject.GetComponent(typeof(UIButton))).color);
			Do("HUD CancelWaveString");
			// Cancelling does not hide the banner at once; it is expected to be gone after the
			// next short wait.
			Assert.True(Shows(hud.waveStringGameObject));
			Do("wait 0.01");
			Assert.False(hud.waveStringRootGameObject.active);
			Assert.Equal("", Text(hud.waveStringGameObject));
		}
	}

	[Fact]
	public void WidgetPlacementOffsetsBySignInAndScreenRatio()
	{
		Start();
		// Expected y offsets are 0 signed out, 20 signed in, and 30 once the main camera is 1136
		// pixels wide; only the store play placement keeps z = 10.
		var placements = new[] { hud.greePlacementInGameHudLeft, hud.greePlacementInGameHudRight, hud.greePlacementStoreHudLeft, hud.greePlacementStoreHudRight, hud.greePlacementStorePlay };
		void Placed(float y)
		{
			Do("HUD GreeWidgetScreenPlacement");
			for (int i = 0; i < 5; i++)
				Assert.Equal(new Vector3(0, y, i == 4 ? 10 : 0), placements[i].screenPos);
		}
		// Clearing the internal user signs out, and Login with an empty callback signs back in.
		Gree.Authorizer.user = null;
		Placed(0);
		Gree.Authorizer.Login(u => { });
		Placed(20);
		GameObject.Find("Camera Main").camera.pixelWidth = 1136;
		Placed(30);
	}

	[Fact]
	public void OpeningStoreWithChargesShowsStoreAndStaysOnTab()
	{
		Start(("supercharges_quantity", 2), ("total_gold", 300), ("new_store", 1));
		// Records each scroll list's activity so the test can check that opening the store does
		// not switch tabs.
		var lists = new[] { hud.scrollList01, hud.scrollList02, hud.scrollList03, hud.scrollList04 }.Select(l => l.gameObject).ToArray();
		var listsBefore = lists.Select(l => l.active).ToArray();
		Do("HUD InGameWeaponSlotsLock", "wait 1");
		Assert.All(new[] { hud.storeBackgrond, hud.weaponDropP1GO, hud.weaponDropP2GO, hud.button01GO, hud.button02GO, hud.button03GO, hud.button04GO, hud.playGameGO }, go => Assert.True(Shows(go), go.name));
		Assert.Equal("300", hud.totalGoldString.Text);
		Assert.Equal(0, PlayerPrefs.GetInt("new_store"));
		Assert.Equal(listsBefore, lists.Select(l => l.active));
		Assert.False(hud.storeItemPowerupGO.active);
	}

	[Fact]
	public void OpeningStoreWithoutChargesOpensSuperChargesAndBlinksSpecialButton()
	{
		Start();
		Do("HUD InGameWeaponSlotsLock");
		Assert.True(hud.scrollList01.gameObject.active);
		bool blinked = false;
		// Sixty short waits: orange must show at least once, and the 30th wait (frame 29) must
		// find list 03 alone active with the supercharges item shown.
		for (int frame = 0; frame < 60; frame++)
		{
			Do("wait 0.01");
			blinked |= hud.inGameWeaponSlotSuperOrange.gameObject.active;
			if (frame == 29)
			{
				Assert.True(hud.scrollList03.gameObject.active);
				Assert.False(hud.scrollList01.gameObject.active || hud.scrollList02.gameObject.active || hud.scrollList04.gameObject.active);
				Assert.True(Shows(hud.storeItemPowerupGO));
				Assert.Equal(Scene.supercharges.title, hud.powerupTitleText.Text);
			}
		}
		Assert.True(blinked);
		// At the end the blink has stopped on red with 0 charges, since no supercharges_quantity
		// was given to Start.
		Assert.False(hud.inGameWeaponSlotSuperOrange.gameObject.active || hud.inGameWeaponSlotSuperGreen.gameObject.active);
		Assert.True(hud.inGameWeaponSlotSuperRed.gameObject.active);
		Assert.Equal("0", hud.inGameWeaponSlotSuperText.Text);
	}

	[Fact]
	public void StageOverCountsUpTimeFortAndSpecialBonusesIntoSavedGold()
	{
		Start(("total_gold", 10), ("alltime_gold_earned", 5));
		// Numbers: 95 and 120 are shown as m:ss, 80 as fort health percent, then come 100, 50 and
		// True; the total should reach 155.
		Do("HUD StageOverScreen MONSTER STAGE_02 95 120 80 100 50 True");
		Assert.True(Shows(hud.stageOverGO));
		Assert.Equal("1:35", hud.soTimeBonusTimeText.Text);
		Assert.Equal("2:00", hud.soTimeBonusTimeToBeatText.Text);
		Assert.Equal("80%", hud.soFortHealthRemainingText.Text);
		// The total is below 155 right after the call and between 1 and 154 after one short wait,
		// so it counts up.
		Assert.True(int.Parse(hud.soTotalBonusBonusText.Text) < 155);
		Do("wait 0.01");
		Assert.InRange(int.Parse(hud.soTotalBonusBonusText.Text), 1, 154);
		Assert.All(ResultButtons, go => Assert.False(go.active));
		Do("wait 1");
		Assert.Equal("155", hud.soTotalBonusBonusText.Text);
		// Saved gold is 10 + 155 = 165, and all-time gold is 5 + 155 = 160.
		Assert.Equal(165, PlayerPrefs.GetInt("total_gold"));
		Assert.Equal(160, PlayerPrefs.GetInt("alltime_gold_earned"));
		Assert.Equal("165", hud.totalGoldString.Text);
		Assert.True(hud.stageSuccess);
		Assert.Equal(locationProgression.STAGE_02, hud.stageJustCompleted);
		Assert.All(ResultButtons, go => Assert.True(Shows(go)));
		// The boss icon shows with 50 as the fifth number; fort health 80 earns no perfect-fort
		// icon.
		Assert.True(hud.soBossWonIcon.gameObject.active);
		Assert.False(hud.soPerfectFortWonIcon.gameObject.active);
	}

	[Fact]
	public void StageOverPerfectFortPaysTwiceAndWithoutCompletionOnlySpecialCounts()
	{
		Start();
		string Total(string args)
		{
			Do("HUD StageOverScreen JUNGLE STAGE_01 " + args, "wait 1");
			return hud.soTotalBonusBonusText.Text;
		}
		// Fort health 100 with True totals 275 and marks the perfect fort won; the later calls
		// reuse this scene, so the icons must reset.
		Assert.Equal("275", Total("95 120 100 100 50 True"));
		Assert.Equal(soIconType.WON, hud.soPerfectFortWon);
		Assert.True(Shows(hud.soPerfectFortWonIcon.gameObject));
		// With False only the 50 counts; with 0 in its place the total is 0 and the boss icon goes
		// off.
		Assert.Equal("50", Total("95 120 100 100 50 False"));
		Assert.False(hud.soPerfectFortWonIcon.gameObject.active);
		Assert.True(hud.soBossWonIcon.gameObject.active);
		Assert.Equal("0", Total("95 120 100 100 0 False"));
		Assert.False(hud.soBossWonIcon.gameObject.active);
	}

	[Fact]
	public void BuildPanelGoldShowsSavedTotalOrZero()
	{
		Start(("total_gold", 420));
		Do("HUD BuildPanel_UpdateGold");
		Assert.Equal("420", hud.totalGoldString.Text);
		// Start can run again within one test; with no prefs given, the saved total reads 0.
		Start();
		Do("HUD BuildPanel_UpdateGold");
		Assert.Equal("0", hud.totalGoldString.Text);
	}
}
