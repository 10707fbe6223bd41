/*
 * Exercises the in-game store and the gold shop. Each test seeds saved preferences through Start,
 * clicks store items by object name and HUD methods through Do, then reads the results back from
 * PlayerPrefs, HUD text and the logged FlurryAndroid events. Buying spends total_gold and adds to
 * a per-kind spending total, and weapons are also equipped into numbered slots. A seeded item
 * level of 1 shows "Buy", higher levels show "Upgrade" or "Max", and an unseeded cannon shows
 * "Locked". Gold purchases go through Gree sign-in, a network check and a wallet payment id before
 * any gold is added.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for an unset key, which the tests rely on for totals and levels
	/// nothing touched.
	/// </summary>
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	[Fact]
	public void SelectingAnItemOpensItsPanel()
	{
		// A crossbow at level 1 shows Buy at 100, while a cannon at level 2 shows Upgrade at 600
		// and an ammo panel reading 10 of a maximum of 20.
		Start(("crossbow_level", 1), ("cannon_level", 2), ("cannon_ammo", 10));
		Do("crossbow OnClick");
		Assert.True(Shows(hud.storeItemDescGO));
		Assert.Equal(("Crossbow", "Buy", "100"), (hud.storeItemDescTitleText.Text, hud.storeItemDescButtonText.Text, hud.storeItemDescCost.Text));
		// The highlight is reparented under the selected item.
		Assert.Same(Scene.crossbow.transform, hud.highlightbuttonGO.transform.parent);
		Assert.False(hud.storeItemAmmoGO.active);

		Do("cannon OnClick");
		Assert.Equal(("Upgrade", "600"), (hud.storeItemDescButtonText.Text, hud.storeItemDescCost.Text));
		Assert.True(hud.storeItemAmmoGO.active);
		Assert.Equal("10 / 20", hud.ammoInfoText.Text);

		// The powerup panel replaces the description and ammo panels, and supercharges start at 0
		// of a maximum of 5.
		Do("supercharges OnClick");
		Assert.True(hud.storeItemPowerupGO.active);
		Assert.False(hud.storeItemDescGO.active);
		Assert.False(hud.storeItemAmmoGO.active);
		Assert.Equal("0 / 5", hud.powerupCountText.Text);

		// A skin opens the character panel, whose preview wears skin 1 for the ninja.
		Do("skin_ninja OnClick");
		Assert.True(hud.characterItemDescGO.active);
		Assert.False(hud.storeItemPowerupGO.active);
		Assert.Equal(("Ninja", "500"), (hud.characterItemDescTitleText.Text, hud.characterItemDescCostText.Text));
		Assert.Equal((skinType)1, ((fc_character_ui)hud.characterItemDescPlayerGO.GetComponent(typeof(fc_character_ui))).currentSkin);
	}

	[Fact]
	public void BuyingThenUpgradingAWeaponSpendsItsPricesAndEquipsIt()
	{
		// With 1000 gold, buying the level-1 crossbow costs 100, raises it to level 2, counts as
		// weapon spending and equips it into slot P101.
		Start(("crossbow_level", 1), ("total_gold", 1000));
		Do("crossbow OnClick", "HUD BuyCurrentItem");
		Assert.Equal((900, 2, 100), (Pref("total_gold"), Pref("crossbow_level"), Pref("totalSpent_weapons")));
		Assert.Equal((true, "crossbow"), (hud.weaponDroppedInP101, hud.weaponDroppedInP101Mtx));
		Assert.True(mainloop.uiSounds[(int)uiSound.EQUIP].isPlaying);
		// The panel refreshes to the next step: Upgrade at 200, with the HUD gold showing 900.
		Assert.Equal(("Upgrade", "200", "900"), (hud.storeItemDescButtonText.Text, hud.storeItemDescCost.Text, hud.totalGoldString.Text));

		// The upgrade costs 200 (900 to 700, level 3), and because the crossbow is already
		// equipped, P102 stays empty.
		Do("HUD BuyCurrentItem");
		Assert.Equal((700, 3), (Pref("total_gold"), Pref("crossbow_level")));
		Assert.False(hud.weaponDroppedInP102);
		// First reads the earliest BuyItemGlobal entry, the one logged by the first purchase.
		Assert.Equal("crossbow_OWNED_LEVEL_0", FlurryAndroid.events.First(e => e.Key == "BuyItemGlobal").Value["Item_Level"]);
	}

	[Fact]
	public void BuyingAPowerupLevelCountsAsPowerupSpendingAndEquipsNothing()
	{
		Start(("fortwall_level", 1), ("total_gold", 1000));
		// The fortwall's 150 counts as powerup spending, not weapon spending, and fills no weapon
		// slot.
		Do("fortwall OnClick", "HUD BuyCurrentItem");
		Assert.Equal((850, 150, 0), (Pref("total_gold"), Pref("totalSpent_powerups"), Pref("totalSpent_weapons")));
		Assert.False(hud.weaponDroppedInP101 || hud.weaponDroppedInP201);
	}

	[Fact]
	public void LockedAndMaxedItemsCannotBeBought()
	{
		// The crossbow at level 4 reads Max and the unseeded cannon reads Locked, and pressing buy
		// on either changes no gold or level.
		Start(("crossbow_level", 4), ("total_gold", 1000));
		Do("cannon OnClick", "HUD BuyCurrentItem");
		Assert.Equal("Locked", hud.storeItemDescButtonText.Text);
		Do("crossbow OnClick", "HUD BuyCurrentItem");
		Assert.Equal("Max", hud.storeItemDescButtonText.Text);
		Assert.Equal((1000, 4, 0), (Pref("total_gold"), Pref("crossbow_level"), Pref("cannon_level")));
	}

	[Fact]
	public void EquippingKeepsAnEquippedWeaponElseFillsTheFirstEmptySlotElseSlotOne()
	{
		Start(("cannon_level", 2));
		// The owned cannon goes into P201.
		Do("cannon OnClick", "HUD EquipWeaponMainButton");
		Assert.Equal((true, "cannon", false), (hud.weaponDroppedInP201, hud.weaponDroppedInP201Mtx, hud.weaponDroppedInP202));
		// The sound flag is cleared by hand so the second press can be checked to play nothing.
		mainloop.uiSounds[(int)uiSound.EQUIP].isPlaying = false;
		Do("HUD EquipWeaponMainButton");
		Assert.False(hud.weaponDroppedInP202);
		Assert.False(mainloop.uiSounds[(int)uiSound.EQUIP].isPlaying);

		// With P201 holding another weapon, the cannon goes to the empty P202.
		hud.weaponDroppedInP201Mtx = "mortar";
		Do("HUD EquipWeaponMainButton");
		Assert.Equal((true, "cannon"), (hud.weaponDroppedInP202, hud.weaponDroppedInP202Mtx));
		// With both slots holding other weapons, the cannon replaces slot P201.
		hud.weaponDroppedInP202Mtx = "rockets";
		Do("HUD EquipWeaponMainButton");
		Assert.Equal(("cannon", "rockets"), (hud.weaponDroppedInP201Mtx, hud.weaponDroppedInP202Mtx));
	}

	[Fact]
	public void BuyingAmmoAddsAPackUpToFullAndShowsOnTheHud()
	{
		Start(("cannon_level", 2), ("cannon_ammo", 10), ("total_gold", 100));
		// Equipping first lets the HUD slot P201 show the ammo count, and one pack adds 5 rounds
		// for 50 gold (10 to 15).
		Do("cannon OnClick", "HUD EquipWeaponMainButton", "HUD BuyCurrentItem_AmmoOne");
		Assert.Equal((15, 50, 50), (Pref("cannon_ammo"), Pref("total_gold"), Pref("totalSpent_ammo")));
		Assert.Equal(("15", "15 / 20"), (hud.inGameWeaponSlotP201Ammo.Text, hud.ammoInfoText.Text));
		Assert.True(hud.ammoBuyOneGO.active);
		// The second pack reaches the cap of 20 and spends the last 50 gold, and both ammo buy
		// buttons are then hidden.
		Do("HUD BuyCurrentItem_AmmoOne");
		Assert.Equal((20, 0), (Pref("cannon_ammo"), Pref("total_gold")));
		Assert.False(hud.ammoBuyOneGO.active || hud.ammoBuyFullGO.active);
		// At full ammo a buy press takes no gold and opens no gold panel.
		PlayerPrefs.SetInt("total_gold", 100);
		Do("HUD BuyCurrentItem_AmmoOne");
		Assert.Equal((20, 100), (Pref("cannon_ammo"), Pref("total_gold")));
		Assert.False(hud.storeGoldGO.active);
	}

	[Fact]
	public void BuyingAWeaponWithAmmoStartsItHalfFull()
	{
		Start(("cannon_level", 1), ("total_gold", 300));
		// Buying the cannon costs all 300 gold and starts it at 10 of 20 rounds.
		Do("cannon OnClick", "HUD BuyCurrentItem");
		Assert.Equal((10, 0), (Pref("cannon_ammo"), Pref("total_gold")));
		Assert.Equal("10 / 20", hud.ammoInfoText.Text);
	}

	[Fact]
	public void BuyingAPowerupOneOrAsAPackCountsUpToItsMaximum()
	{
		Start(("total_gold", 1000));
		// A single boost costs 50 and counts as one-shot spending, and the three-pack then costs
		// 120 (950 to 830), shown against a maximum of 10.
		Do("attackboost OnClick", "HUD BuyCurrentItem_PowerupOne");
		Assert.Equal((1, 950, 50), (Pref("attackboost_quantity"), Pref("total_gold"), Pref("totalSpent_oneshots")));
		Do("HUD BuyCurrentItem_PowerupThree");
		Assert.Equal((4, 830), (Pref("attackboost_quantity"), Pref("total_gold")));
		Assert.Equal("4 / 10", hud.powerupCountText.Text);

		// Supercharges cap at 5: the two packs spend 500 (830 to 330) while the count stops at 5,
		// mainloop.superCharges matches the saved quantity, and both buy buttons are hidden.
		Do("supercharges OnClick", "HUD BuyCurrentItem_PowerupThree", "HUD BuyCurrentItem_PowerupThree");
		Assert.Equal((5, 5, 330), (Pref("supercharges_quantity"), mainloop.superCharges, Pref("total_gold")));
		Assert.False(hud.powerupOneButton.active || hud.powerupThreeButton.active);
		// At the maximum with no gold, a press changes nothing and shows neither the message nor
		// the gold panel, so the maximum is checked before the gold.
		PlayerPrefs.SetInt("total_gold", 0);
		Do("HUD BuyCurrentItem_PowerupOne");
		Assert.Equal(5, Pref("supercharges_quantity"));
		Assert.False(hud.waveStringRootGameObject.active || hud.storeGoldGO.active);
	}

	[Fact]
	public void BuyingASkinEquipsItAndTheOtherPlayerTakesItOver()
	{
		// Player two starts with skin 3 so that the handover can be seen.
		Start(("total_gold", 1000), ("player2_skin", 3));
		fc_character p1 = (fc_character)mainloop.character1.GetComponent(typeof(fc_character));
		fc_character p2 = (fc_character)mainloop.character2.GetComponent(typeof(fc_character));
		// The ninja costs 500, its saved level ends at 2, the cost counts as skin spending and
		// player one wears skin 1, and the cost text is emptied once the skin is owned.
		Do("skin_ninja OnClick", "HUD StoreItemCharacterEquipP1");
		Assert.Equal((500, 2, 500), (Pref("total_gold"), Pref("skin_ninja_level"), Pref("totalSpent_skins")));
		Assert.Equal(((skinType)1, 1), (p1.currentSkin, Pref("player1_skin")));
		Assert.Equal("", hud.characterItemDescCostText.Text);

		// Equipping the ninja on player two gives player one player two's old skin 3, in both the
		// character and the saved preference, with no further charge.
		Do("HUD StoreItemCharacterEquipP2");
		Assert.Equal(((skinType)1, 1), (p2.currentSkin, Pref("player2_skin")));
		Assert.Equal(((skinType)3, 3), (p1.currentSkin, Pref("player1_skin")));
		Assert.Equal(500, Pref("total_gold"));
	}

	[Fact]
	public void NotEnoughGoldShowsTheGoldPanelUntilCancelled()
	{
		Start(("crossbow_level", 1), ("total_gold", 50));
		// 50 gold is below the price of 100, and even after ten seconds the message and the gold
		// panel are still up.
		Do("crossbow OnClick", "HUD BuyCurrentItem", "wait 10");
		Assert.Equal((50, 1), (Pref("total_gold"), Pref("crossbow_level")));
		Assert.Equal("Not enough gold", ((SpriteText)hud.waveStringGameObject.GetComponent(typeof(SpriteText))).Text);
		Assert.True(Shows(hud.waveStringExclGameObject) && Shows(hud.waveStringXGameObject));
		Assert.Equal(new Color(1f, 0.83f, 0f), ((UIButton)hud.waveStringExclGameObject.GetComponent(typeof(UIButton))).color);
		Assert.True(hud.storeGoldGO.active);
		// The exact prices of the first and sixth gold packs are pinned.
		Assert.Equal(("80", "3000", "4000", "335000"), (hud.goldPurchaseDollarText01.Text, hud.goldPurchaseGoldText01.Text, hud.goldPurchaseDollarText06.Text, hud.goldPurchaseGoldText06.Text));

		// Cancelling closes the message and the gold panel and leaves the item panel showing.
		Do("HUD CancelBuyGold", "wait 0.1");
		Assert.False(hud.waveStringRootGameObject.active);
		Assert.False(hud.storeGoldGO.active);
		Assert.True(hud.storeItemDescGO.active);
	}

	[Fact]
	public void QuantityItemsAskForGoldWhenItIsShort()
	{
		Start(("total_gold", 10));
		// 10 gold is below the price of a three-pack, so nothing is bought and the gold panel and
		// message open.
		Do("attackboost OnClick", "HUD BuyCurrentItem_PowerupThree");
		Assert.Equal((0, 10), (Pref("attackboost_quantity"), Pref("total_gold")));
		Assert.True(hud.storeGoldGO.active && hud.waveStringRootGameObject.active);
	}

	[Fact]
	public void BuyingGoldNeedsNetworkAndSignInAndAPaidWallet()
	{
		Start(("total_gold", 100));
		// With no signed-in user, the first BuyGold01 press only signs in and adds no gold.
		Gree.Authorizer.user = null;
		Do("HUD BuyGold01");
		Assert.True(Gree.Authorizer.IsAuthorized());
		Assert.Equal(100, Pref("total_gold"));

		// With no payment id from the wallet, the purchase callbacks add no gold, and the UI is
		// restored with the message closed.
		Do("HUD BuyGold01", "HUD Buy_Gold 3000", "HUD myRequestSucess01 x");
		Assert.Equal(100, Pref("total_gold"));
		Assert.True(hud.UIManagerGO.active);
		Assert.False(hud.waveStringRootGameObject.active);

		// Without a network, the press only shows the network message.
		Application.internetReachability = NetworkReachability.NotReachable;
		Do("HUD BuyGold01");
		Assert.StartsWith("Please check your network", ((SpriteText)hud.waveStringGameObject.GetComponent(typeof(SpriteText))).Text);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// With a network and a payment id, pack 01 adds 3000 gold (100 to 3100), records 3000 as
		// all-time purchased and keeps the payment id.
		Gree.Wallet.nextPaymentId = "pay-1";
		Do("HUD BuyGold01");
		Assert.Equal((3100, 3000), (Pref("total_gold"), Pref("alltime_gold_purchased")));
		Assert.Equal(("pay-1", "3100"), (hud._lastPaymentId, hud.totalGoldString.Text));
		Assert.True(hud.UIManagerGO.active);
	}

	[Fact]
	public void GoldPurchasesAreLoggedWithTheirInvestmentTier()
	{
		Start();
		Gree.Wallet.nextPaymentId = "pay-1";
		// One BuyGold02 sets totalInvested to 5 and marks tiers 1 and 2, and outside a stage the
		// event reports NO_STAGE and NONE.
		Do("HUD BuyGold02");
		Assert.Equal((5, 1, 1, 0), (Pref("totalInvested"), Pref("purchaseTierReached_1"), Pref("purchaseTierReached_2"), Pref("purchaseTierReached_3")));
		var buy = FlurryAndroid.events.Single(e => e.Key == "BuyGold_17000").Value;
		Assert.Equal(("NO_STAGE", "NONE", "17000"), (buy["Active Game Progression"], buy["Game Progression Max Monster"], buy["Total Gold Purchased"]));

		Gree.Wallet.nextPaymentId = "pay-2";
		// A second purchase adds another 5 (for 10) and a second TotalInvested event, and the
		// third purchase, pack 01, marks tier 3.
		Do("HUD BuyGold02");
		Assert.Equal((10, 2), (Pref("totalInvested"), FlurryAndroid.events.Count(e => e.Key == "TotalInvested")));
		Gree.Wallet.nextPaymentId = "pay-3";
		Do("HUD BuyGold01");
		Assert.Equal(1, Pref("purchaseTierReached_3"));
	}

	[Fact]
	public void ItemPurchasesInAStageAreLoggedWithThatStage()
	{
		// The stage is created in the setup action before the scene starts, so the purchase logs
		// JUNGLE, its tag, and the saved progression 3 as STAGE_03.
		StartWith(() =>
		{
			fc_stage stage = new GameObject("Stage").AddComponent<fc_stage>();
			stage.locationType = location.JUNGLE;
			stage.stageTag = "jungle_03";
			mainloop.currentStage = stage.gameObject;
		}, ("crossbow_level", 1), ("total_gold", 100), ("jungle_progression", 3));
		Do("crossbow OnClick", "HUD BuyCurrentItem");
		var buy = FlurryAndroid.events.Single(e => e.Key == "BuyItem_crossbow").Value;
		Assert.Equal(("JUNGLE", "jungle_03", "STAGE_03"), (buy["Active Game Level"], buy["Active Game Progression"], buy["Game Progression Max Jungle"]));
	}
}
