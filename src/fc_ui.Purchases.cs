/*
 * Spends gold in the store and buys gold packs. Each spend reads total_gold and shows
 * NotEnoughGold when the cost would take it below zero. Otherwise it writes the new count, level
 * or ammo, the lower gold and a spending total through @global.SetAllPrefs. It then redraws the
 * gold, calls OnEnable and OnClick on the icon to reopen its panel with fresh numbers, and logs
 * the purchase. Everything acts on the selection the panel methods set: selectedStoreItem, the
 * item id, and selectedStoreItem_source, its icon. Gold packs go through a wallet payment request
 * whose success callback credits the gold and then logs it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class fc_ui : MonoBehaviour
{
	/// <summary>
	/// A skin is affordable when gold minus oneCost is zero or more: 500 gold buys a 500 skin and
	/// leaves 0, while 499 gets NotEnoughGold. The level is set to OWNED_LEVEL_0 in the save and on
	/// the icon before equipping, so StoreItemCharacterEquip takes its swap branch instead of
	/// buying again.
	/// </summary>
	public virtual void  BuySkinItem(fc_character character)
	{
		int playerCurrentGold = PlayerPrefs.GetInt("total_gold");
		if (playerCurrentGold - selectedStoreItem_source.oneCost >= 0)
		{
			// Save keys come from selectedStoreItem, so it must name the same item as
			// selectedStoreItem_source.
			@global.SetAllPrefs(selectedStoreItem + "_level", (int)unlocklevel.OWNED_LEVEL_0);
			selectedStoreItem_source.itemLevel = unlocklevel.OWNED_LEVEL_0;
			@global.SetAllPrefs("total_gold", playerCurrentGold - selectedStoreItem_source.oneCost);
			@global.SetAllPrefs(
				"totalSpent_skins",
				PlayerPrefs.GetInt("totalSpent_skins") + selectedStoreItem_source.oneCost
			);
			BuildPanel_UpdateGold(playerCurrentGold - selectedStoreItem_source.oneCost);
			// The buyer's characterNumber picks who wears the skin; any number other than 1 means
			// player 2.
			if (character.characterNumber == 1)
			{
				StoreItemCharacterEquipP1();
			}
			else
			{
				StoreItemCharacterEquipP2();
			}
			this.FlurryLog_BuyItem(selectedStoreItem, "skin", 0);
		}
		else
		{
			this.NotEnoughGold();
		}
	}
	
	/// <summary>
	/// Nothing happens when the saved skin already matches skinNum. The check reads the save, not
	/// currentSkin.
	/// </summary>
	public virtual void  SwapSkin(GameObject character , skinType  skinNum  )
	{
		fc_character characterScript = (fc_character)character.GetComponent(typeof(fc_character));
		fc_character otherCharacterScript = null;
		// Captured before SetLoadedSkin overwrites it, so it can be handed to the other player.
		skinType temp = characterScript.currentSkin;
		if (PlayerPrefs.GetInt(characterScript.characterID + "_skin") != (int)skinNum)
		{
			mainloopScript.PlayUISound(uiSound.EQUIP);
			characterScript.SetLoadedSkin(skinNum);
			if (characterScript.characterNumber == 1)
			{
				otherCharacterScript = (fc_character)mainloopScript.character2.GetComponent(typeof(fc_character));
			}
			else
			{
				otherCharacterScript = (fc_character)mainloopScript.character1.GetComponent(typeof(fc_character));
			}
			// No two players share a skin: if the other player now wears skinNum, it gets this
			// player's old skin. If P1 wears 0 and P2 wears 1, equipping 1 on P1 leaves P1 on 1
			// and P2 on 0, and both are saved.
			if (characterScript.currentSkin == otherCharacterScript.currentSkin)
			{
				otherCharacterScript.SetLoadedSkin(temp);
				// These skin writes go straight to PlayerPrefs rather than through
				// @global.SetAllPrefs.
				PlayerPrefs.SetInt(otherCharacterScript.characterID + "_skin", (int)temp);
			}
			PlayerPrefs.SetInt(characterScript.characterID + "_skin", (int)skinNum);
		}
	}
	
	/// <summary>
	/// Changes only the given preview object's fc_character_ui and saves nothing.
	/// </summary>
	public virtual void  SwapSkinUI(GameObject character , skinType  skinNum  )
	{
		fc_character_ui characterScript = (fc_character_ui)character.GetComponent(typeof(fc_character_ui));
		characterScript.SetLoadedSkin(skinNum);
	}
	
	/// <summary>
	/// Closes the other panels but, unlike StorePanel_On, leaves the banner and the highlight as
	/// they are. Prices print through float.ToString in the current culture, gold amounts as
	/// integers.
	/// </summary>
	public virtual void  StoreGoldGO_On(string  title , float  dollar01 , int  gold01 , float  dollar02 , int  gold02 , float  dollar03 , int  gold03 , float  dollar04 , int  gold04 , float  dollar05 , int  gold05 , float  dollar06 , int  gold06 , string  dollarString  )
	{
		StoreItemDescription_Off();
		StoreItemCharacterGO_Off();
		StoreItemAmmoGO_Off();
		StoreItemSuperGO_Off();
		StoreItemQuantityDescription_Off();
		storeGoldGO.SetActiveRecursively(true);
		goldTitleText.Text = title;
		goldPurchaseDollarText01.Text = dollar01.ToString();
		goldPurchaseGoldText01.Text = gold01.ToString();
		goldPurchaseDollarText02.Text = dollar02.ToString();
		goldPurchaseGoldText02.Text = gold02.ToString();
		goldPurchaseDollarText03.Text = dollar03.ToString();
		goldPurchaseGoldText03.Text = gold03.ToString();
		goldPurchaseDollarText04.Text = dollar04.ToString();
		goldPurchaseGoldText04.Text = gold04.ToString();
		goldPurchaseDollarText05.Text = dollar05.ToString();
		goldPurchaseGoldText05.Text = gold05.ToString();
		goldPurchaseDollarText06.Text = dollar06.ToString();
		goldPurchaseGoldText06.Text = gold06.ToString();
	}
	
	public virtual void  StoreGoldGO_Off()
	{
		storeGoldGO.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Closes the gold panel and the banner, then clicks the last active store item again so its
	/// own panel comes back. A missing object or icon is skipped.
	/// </summary>
	public virtual void  CancelBuyGold()
	{
		StoreGoldGO_Off();
		CancelWaveString();
		GameObject buttonGO = GetActiveStoreItemGO();
		if (buttonGO != null)
		{
			fc_ui_icon_prefab buttonScript = buttonGO.GetComponent("fc_ui_icon_prefab") as fc_ui_icon_prefab;
			if (buttonScript != null)
			{
				buttonScript.OnClick();
			}
		}
	}
	
	public virtual bool  SpendMoneyOnGold()
	{
		return true;
	}
	
	/// <summary>
	/// On success, adds gold to both total_gold and alltime_gold_purchased, redraws the gold and
	/// returns to the item through CancelBuyGold. For example, 250 gold plus a pack worth 1000
	/// saves 1250.
	/// </summary>
	public virtual void  Buy_Gold(int  gold )
	{
		bool bought;
		bought = default(bool);
		bought = SpendMoneyOnGold();
		if (bought)
		{
			mainloopScript.PlayUISound(uiSound.PURCHASE);
			int playerCurrentGold = PlayerPrefs.GetInt("total_gold");
			@global.SetAllPrefs("total_gold", playerCurrentGold + gold);
			@global.SetAllPrefs(
				"alltime_gold_purchased",
				PlayerPrefs.GetInt("alltime_gold_purchased") + gold
			);
			BuildPanel_UpdateGold(playerCurrentGold + gold);
			this.CancelBuyGold();
		}
	}
	
	/// <summary>
	/// Offline, this only shows the network banner. When signed in, it hides the UI manager, resets
	/// greeOpened and requests payment for _itemList01 with success, failure, open and close
	/// callbacks. When not signed in, it only starts a login; no payment is requested, so the pack
	/// must be tapped again.
	/// </summary>
	public virtual void  BuyGold01()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			CancelWaveString();
			if (Gree.Authorizer.IsAuthorized())
			{
				UIManagerGO.active = false;
				this.greeOpened = false;
				Gree.Wallet.RequestPayment(_itemList01, "Fort Courage Gold", null, new System.Action<string>(((fc_ui)this).myRequestSucess01), new System.Action<string>(((fc_ui)this).myRequestFailure), new System.Action(((fc_ui)this).myRequestOpened), new System.Action(((fc_ui)this).myRequestClosed));
			}
			else
			{
				Gree.Authorizer.Login(new System.Action<Gree.User>(((fc_ui)this).GreeLoginResponse));
			}
		}
		else
		{
			this.NetworkNotReachable();
		}
	}
	
	/// <summary>
	/// Only logs the user id; no payment follows from it.
	/// </summary>
	public virtual void  GreeLoginResponse(Gree.User  user )
	{
		UnityEngine.Debug.Log("Login OK : User ID = " + user.id);
	}
	
	/// <summary>
	/// Appends to the running _result log, keeps the payment id and brings the UI manager back.
	/// </summary>
	public virtual void  outPutRequestSuccess(string  paymentId )
	{
		_result = _result + "Request Success : Payment ID = " + paymentId + "\n";
		_lastPaymentId = paymentId;
		UnityEngine.Debug.Log(_result);
		UIManagerGO.active = true;
	}
	
	/// <summary>
	/// Maps a pack, by its gold amount, to a fixed spend of 1, 5, 10, 20, 30 or 50 in pack order.
	/// Any other amount gives 0. If two coinValue fields are equal, the first match wins.
	/// </summary>
	public virtual int  GetEstimatedInvestment(int  goldAmountPurchased )
	{
		int val = 0;
		if (goldAmountPurchased == coinValue_01)
		{
			val = 1;
		}
		else if (goldAmountPurchased == coinValue_02)
		{
			val = 5;
		}
		else if (goldAmountPurchased == coinValue_03)
		{
			val = 10;
		}
		else if (goldAmountPurchased == coinValue_04)
		{
			val = 20;
		}
		else if (goldAmountPurchased == coinValue_05)
		{
			val = 30;
		}
		else if (goldAmountPurchased == coinValue_06)
		{
			val = 50;
		}
		return val;
	}
	
	/// <summary>
	/// Fires at most once per tier: only when the total is strictly above the tier's minimum and
	/// the tier's saved flag is still 0. The flag is then set to 1.
	/// </summary>
	public virtual void  FlurryTrackSingleUserPurchase(int  totalInvested , int  tierMinInvestment , string  purchaseTier , string  valueRange )
	{
		if (totalInvested > tierMinInvestment && PlayerPrefs.GetInt(purchaseTier) == 0)
		{
			PlayerPrefs.SetInt(purchaseTier, 1);
			var purchaseEvent = new Dictionary<string,string>();
			purchaseEvent.Add("Purchase Tier", valueRange);
			FlurryAndroid.logEvent("TotalInvested", purchaseEvent, false);
		}
	}
	
	public virtual void  FlurryTrackSingleUserPurchases(int  goldAmountPurchased )
	{
		// A saved total of 8 plus pack 02's 5 gives 13. That passes the minimums 0, 1 and 10 but
		// not 20, so tiers 1 to 3 log if they never logged before.
		int currentPurchaseAmount = GetEstimatedInvestment(goldAmountPurchased);
		int totalInvested = PlayerPrefs.GetInt("totalInvested") + currentPurchaseAmount;
		PlayerPrefs.SetInt("totalInvested", totalInvested);
		FlurryTrackSingleUserPurchase(totalInvested, 0, "purchaseTierReached_1", "1");
		FlurryTrackSingleUserPurchase(totalInvested, 1, "purchaseTierReached_2", "2-10");
		FlurryTrackSingleUserPurchase(totalInvested, 10, "purchaseTierReached_3", "11-20");
		FlurryTrackSingleUserPurchase(totalInvested, 20, "purchaseTierReached_4", "21-30");
		FlurryTrackSingleUserPurchase(totalInvested, 30, "purchaseTierReached_5", "31-40");
		FlurryTrackSingleUserPurchase(totalInvested, 40, "purchaseTierReached_6", "41-50");
		FlurryTrackSingleUserPurchase(totalInvested, 50, "purchaseTierReached_7", "51-75");
		FlurryTrackSingleUserPurchase(totalInvested, 75, "purchaseTierReached_8", "76-100");
		FlurryTrackSingleUserPurchase(totalInvested, 100, "purchaseTierReached_9", "101-125");
		FlurryTrackSingleUserPurchase(totalInvested, 125, "purchaseTierReached_10", "126-150");
		FlurryTrackSingleUserPurchase(totalInvested, 150, "purchaseTierReached_11", "151-200");
		FlurryTrackSingleUserPurchase(totalInvested, 200, "purchaseTierReached_12", "200+");
	}
	
	/// <summary>
	/// Each success callback runs Buy_Gold first, so the all-time purchased total reported here
	/// already includes this pack. Tier tracking runs before the event and updates totalInvested.
	/// </summary>
	public virtual void  FlurryLog_BuyGold(int  goldAmountPurchased )
	{
		this.FlurryTrackSingleUserPurchases(goldAmountPurchased);
		string amt = goldAmountPurchased.ToString();
		var GemsPurchased = new Dictionary<string,string>();
		GemsPurchased.Add("Amount Purchased", amt);
		GemsPurchased.Add("Total Gold Purchased", PlayerPrefs.GetInt("alltime_gold_purchased").ToString());
		GemsPurchased.Add("Total Gold Earned", PlayerPrefs.GetInt("alltime_gold_earned").ToString());
		// With no current stage, the level type is reported and progression is given as NO_STAGE.
		// Otherwise the stage's location and myStage are reported.
		if (fc_mainloop.InstanceScript.currentStage == null)
		{
			GemsPurchased.Add("Active Game Level", fc_mainloop.InstanceScript.levelType.ToString());
			GemsPurchased.Add("Active Game Progression", "NO_STAGE");
		}
		else
		{
			GemsPurchased.Add("Active Game Level", fc_mainloop.InstanceScript.currentStageScript.locationType.ToString());
			GemsPurchased.Add("Active Game Progression", fc_mainloop.InstanceScript.currentStageScript.myStage.ToString());
		}
		// Adds the highest saved progression for each of six locations, normal and hard.
		locationProgression currentMysteryProgression;
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.MONSTER) + "_progression");
		GemsPurchased.Add("Game Progression Max Monster", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.MONSTER_HARD) + "_progression");
		GemsPurchased.Add("Game Progression Max Monster Hard", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.JUNGLE) + "_progression");
		GemsPurchased.Add("Game Progression Max Jungle", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.JUNGLE_HARD) + "_progression");
		GemsPurchased.Add("Game Progression Max Jungle Hard", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.ROBOT) + "_progression");
		GemsPurchased.Add("Game Progression Max Robot", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.ROBOT_HARD) + "_progression");
		GemsPurchased.Add("Game Progression Max Robot Hard", currentMysteryProgression.ToString());
		// Logs one event per pack size, named with the amount, and one global event across all
		// sizes.
		FlurryAndroid.logEvent("BuyGold_" + amt, GemsPurchased, false);
		var GemGlobalEvents = new Dictionary<string,string>();
		GemGlobalEvents.Add("GoldAmount", amt);
		FlurryAndroid.logEvent("BuyGoldGlobal", GemGlobalEvents, false);
	}
	
	/// <summary>
	/// ammoPurchased 0 logs an item level, 1 a single ammo buy and 2 a fill-up. Any value above 0
	/// goes to BuyAmmoGlobal, so values above 2 log Item_Level under BuyAmmoGlobal.
	/// </summary>
	public virtual void  FlurryLog_BuyItem(string  itemPurchased , string  itemLevel , int  ammoPurchased )
	{
		var ItemPurchased = new Dictionary<string,string>();
		ItemPurchased.Add("Item Level", itemLevel);
		if (fc_mainloop.InstanceScript.currentStage == null)
		{
			ItemPurchased.Add("Active Game Level", fc_mainloop.InstanceScript.levelType.ToString());
			ItemPurchased.Add("Active Game Progression", "NO_STAGE");
		}
		else
		{
			ItemPurchased.Add("Active Game Level", fc_mainloop.InstanceScript.currentStageScript.locationType.ToString());
			// Here progression comes from stageTag, where the gold log uses myStage.
			ItemPurchased.Add("Active Game Progression", fc_mainloop.InstanceScript.currentStageScript.stageTag);
		}
		locationProgression currentMysteryProgression;
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.MONSTER) + "_progression");
		ItemPurchased.Add("Game Progression Max Monster", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.MONSTER_HARD) + "_progression");
		ItemPurchased.Add("Game Progression Max Monster Hard", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.JUNGLE) + "_progression");
		ItemPurchased.Add("Game Progression Max Jungle", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.JUNGLE_HARD) + "_progression");
		ItemPurchased.Add("Game Progression Max Jungle Hard", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.ROBOT) + "_progression");
		ItemPurchased.Add("Game Progression Max Robot", currentMysteryProgression.ToString());
		currentMysteryProgression = (locationProgression)@global.GetHighestPrefInt(@global.GetLocationID(location.ROBOT_HARD) + "_progression");
		ItemPurchased.Add("Game Progression Max Robot Hard", currentMysteryProgression.ToString());
		FlurryAndroid.logEvent("BuyItem_" + itemPurchased, ItemPurchased, false);
		var ItemGlobalEvents = new Dictionary<string,string>();
		if (ammoPurchased == 1)
		{
			ItemGlobalEvents.Add("Ammo_Purchased", itemPurchased + "_single");
		}
		else if (ammoPurchased == 2)
		{
			ItemGlobalEvents.Add("Ammo_Purchased", itemPurchased + "_fillUp");
		}
		else
		{
			ItemGlobalEvents.Add("Item_Level", itemPurchased + "_" + itemLevel);
		}
		if (ammoPurchased > 0)
		{
			FlurryAndroid.logEvent("BuyAmmoGlobal", ItemGlobalEvents, false);
		}
		else
		{
			FlurryAndroid.logEvent("BuyItemGlobal", ItemGlobalEvents, false);
		}
	}
	
	/// <summary>
	/// The order matters: the UI is reopened and the payment logged, then the gold is credited,
	/// then analytics run so their totals include this pack. Callbacks 02 to 06 differ only in
	/// their coinValue.
	/// </summary>
	public virtual void  myRequestSucess01(string  paymentId )
	{
		this.outPutRequestSuccess(paymentId);
		Buy_Gold(coinValue_01);
		FlurryLog_BuyGold(coinValue_01);
	}
	
	public virtual void  myRequestSucess02(string  paymentId )
	{
		this.outPutRequestSuccess(paymentId);
		Buy_Gold(coinValue_02);
		FlurryLog_BuyGold(coinValue_02);
	}
	
	public virtual void  myRequestSucess03(string  paymentId )
	{
		this.outPutRequestSuccess(paymentId);
		Buy_Gold(coinValue_03);
		FlurryLog_BuyGold(coinValue_03);
	}
	
	public virtual void  myRequestSucess04(string  paymentId )
	{
		this.outPutRequestSuccess(paymentId);
		Buy_Gold(coinValue_04);
		FlurryLog_BuyGold(coinValue_04);
	}
	
	public virtual void  myRequestSucess05(string  paymentId )
	{
		this.outPutRequestSuccess(paymentId);
		Buy_Gold(coinValue_05);
		FlurryLog_BuyGold(coinValue_05);
	}
	
	public virtual void  myRequestSucess06(string  paymentId )
	{
		this.outPutRequestSuccess(paymentId);
		Buy_Gold(coinValue_06);
		FlurryLog_BuyGold(coinValue_06);
	}
	
	/// <summary>
	/// _result keeps growing with every callback. A failure before myRequestOpened ran, with
	/// greeOpened still false, shows the network banner. A failure after the screen opened shows
	/// nothing more.
	/// </summary>
	public virtual void  myRequestFailure(string  error )
	{
		_result = _result + "Request Failure : Request failed: " + error + "\n";
		UnityEngine.Debug.Log(_result);
		UIManagerGO.active = true;
		if (!this.greeOpened)
		{
			this.NetworkNotReachable();
		}
	}
	
	/// <summary>
	/// Hides the UI manager while the payment screen is open and marks it opened for
	/// myRequestFailure.
	/// </summary>
	public virtual void  myRequestOpened()
	{
		_result = _result + "RequestPayment:Opened\n";
		UnityEngine.Debug.Log(_result);
		UIManagerGO.active = false;
		this.greeOpened = true;
	}
	
	/// <summary>
	/// Only brings the UI back; greeOpened stays as it was set.
	/// </summary>
	public virtual void  myRequestClosed()
	{
		_result = _result + "RequestPayment:Closed\n";
		UnityEngine.Debug.Log(_result);
		UIManagerGO.active = true;
	}
	
	/// <summary>
	/// Same flow as BuyGold01, with _itemList02 and myRequestSucess02.
	/// </summary>
	public virtual void  BuyGold02()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			CancelWaveString();
			if (Gree.Authorizer.IsAuthorized())
			{
				UIManagerGO.active = false;
				this.greeOpened = false;
				Gree.Wallet.RequestPayment(_itemList02, "Fort Courage Gold", null, new System.Action<string>(((fc_ui)this).myRequestSucess02), new System.Action<string>(((fc_ui)this).myRequestFailure), new System.Action(((fc_ui)this).myRequestOpened), new System.Action(((fc_ui)this).myRequestClosed));
			}
			else
			{
				Gree.Authorizer.Login(new System.Action<Gree.User>(((fc_ui)this).GreeLoginResponse));
			}
		}
		else
		{
			this.NetworkNotReachable();
		}
	}
	
	/// <summary>
	/// Same flow as BuyGold01, with _itemList03 and myRequestSucess03.
	/// </summary>
	public virtual void  BuyGold03()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			CancelWaveString();
			if (Gree.Authorizer.IsAuthorized())
			{
				UIManagerGO.active = false;
				this.greeOpened = false;
				Gree.Wallet.RequestPayment(_itemList03, "Fort Courage Gold", null, new System.Action<string>(((fc_ui)this).myRequestSucess03), new System.Action<string>(((fc_ui)this).myRequestFailure), new System.Action(((fc_ui)this).myRequestOpened), new System.Action(((fc_ui)this).myRequestClosed));
			}
			else
			{
				Gree.Authorizer.Login(new System.Action<Gree.User>(((fc_ui)this).GreeLoginResponse));
			}
		}
		else
		{
			this.NetworkNotReachable();
		}
	}
	
	/// <summary>
	/// Same flow as BuyGold01, with _itemList04 and myRequestSucess04.
	/// </summary>
	public virtual void  BuyGold04()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			CancelWaveString();
			if (Gree.Authorizer.IsAuthorized())
			{
				UIManagerGO.active = false;
				this.greeOpened = false;
				Gree.Wallet.RequestPayment(_itemList04, "Fort Courage Gold", null, new System.Action<string>(((fc_ui)this).myRequestSucess04), new System.Action<string>(((fc_ui)this).myRequestFailure), new System.Action(((fc_ui)this).myRequestOpened), new System.Action(((fc_ui)this).myRequestClosed));
			}
			else
			{
				Gree.Authorizer.Login(new System.Action<Gree.User>(((fc_ui)this).GreeLoginResponse));
			}
		}
		else
		{
			this.NetworkNotReachable();
		}
	}
	
	/// <summary>
	/// Same flow as BuyGold01, with _itemList05 and myRequestSucess05.
	/// </summary>
	public virtual void  BuyGold05()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			CancelWaveString();
			if (Gree.Authorizer.IsAuthorized())
			{
				UIManagerGO.active = false;
				this.greeOpened = false;
				Gree.Wallet.RequestPayment(_itemList05, "Fort Courage Gold", null, new System.Action<string>(((fc_ui)this).myRequestSucess05), new System.Action<string>(((fc_ui)this).myRequestFailure), new System.Action(((fc_ui)this).myRequestOpened), new System.Action(((fc_ui)this).myRequestClosed));
			}
			else
			{
				Gree.Authorizer.Login(new System.Action<Gree.User>(((fc_ui)this).GreeLoginResponse));
			}
		}
		else
		{
			this.NetworkNotReachable();
		}
	}
	
	/// <summary>
	/// Same flow as BuyGold01, with _itemList06 and myRequestSucess06.
	/// </summary>
	public virtual void  BuyGold06()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			CancelWaveString();
			if (Gree.Authorizer.IsAuthorized())
			{
				UIManagerGO.active = false;
				this.greeOpened = false;
				Gree.Wallet.RequestPayment(_itemList06, "Fort Courage Gold", null, new System.Action<string>(((fc_ui)this).myRequestSucess06), new System.Action<string>(((fc_ui)this).myRequestFailure), new System.Action(((fc_ui)this).myRequestOpened), new System.Action(((fc_ui)this).myRequestClosed));
			}
			else
			{
				Gree.Authorizer.Login(new System.Action<Gree.User>(((fc_ui)this).GreeLoginResponse));
			}
		}
		else
		{
			this.NetworkNotReachable();
		}
	}
	
	/// <summary>
	/// A red banner that lasts 5 seconds, unlike the held banner NotEnoughGold uses.
	/// </summary>
	public virtual void  NetworkNotReachable()
	{
		StartCoroutine_Auto(DisplayWaveString("Please check your network connection and try again", 5f, "red", false));
	}
	
	/// <summary>
	/// Store button aliases: PowerupOne buys a single unit and PowerupThree the package.
	/// </summary>
	public virtual void  BuyCurrentItem_PowerupOne()
	{
		BuyQuantityItem_One();
	}
	
	public virtual void  BuyCurrentItem_PowerupThree()
	{
		BuyQuantityItem_PackageDeal();
	}
	
	/// <summary>
	/// Does StorePanel_On's work inline for quantity items: closes the other panels and the banner,
	/// records the icon and moves the highlight.
	/// </summary>
	public virtual void  StoreItemQuantityDescription_On(fc_ui_icon_prefab  storeItemSource )
	{
		StoreItemDescription_Off();
		StoreItemCharacterGO_Off();
		StoreItemAmmoGO_Off();
		StoreItemSuperGO_Off();
		StoreGoldGO_Off();
		CancelWaveString();
		storeItemPowerupGO.SetActiveRecursively(true);
		selectedStoreItem_source = storeItemSource;
		powerupTitleText.Text = storeItemSource.title;
		powerupDescText.Text = storeItemSource.description;
		// Shows the count over the cap, such as 7 / 10.
		powerupCountText.Text = storeItemSource.itemCurrentCount + " / " + storeItemSource.maxCount;
		powerupOneDescText.Text = storeItemSource.oneDesc;
		powerupOneCostText.Text = storeItemSource.oneCost.ToString();
		powerupThreeDescText.Text = storeItemSource.packageDesc;
		powerupThreeCostText.Text = storeItemSource.packageCost.ToString();
		highlightbuttonGO.transform.parent = storeItemSource.gameObject.transform;
		highlightbuttonGO.transform.position = storeItemSource.gameObject.transform.position;
		highlightbuttonGO.active = true;
		// The activation above re-shows both buy buttons; at the cap they are hidden again, as at
		// 10 / 10.
		if (selectedStoreItem_source.itemCurrentCount >= selectedStoreItem_source.maxCount)
		{
			powerupOneButton.SetActiveRecursively(false);
			powerupThreeButton.SetActiveRecursively(false);
		}
	}
	
	public virtual void  StoreItemQuantityDescription_Off()
	{
		storeItemPowerupGO.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Needs both enough gold and room below maxCount. At the cap nothing happens at all; with room
	/// but too little gold, NotEnoughGold shows.
	/// </summary>
	public virtual void  BuyQuantityItem_One()
	{
		int playerCurrentGold = PlayerPrefs.GetInt("total_gold");
		if (playerCurrentGold - selectedStoreItem_source.oneCost >= 0 && selectedStoreItem_source.itemCurrentCount < selectedStoreItem_source.maxCount)
		{
			mainloopScript.PlayUISound(uiSound.PURCHASE);
			selectedStoreItem_source.itemCurrentCount++;
			if (selectedStoreItem_source.itemCurrentCount > selectedStoreItem_source.maxCount)
			{
				selectedStoreItem_source.itemCurrentCount = selectedStoreItem_source.maxCount;
			}
			@global.SetAllPrefs(selectedStoreItem + "_quantity", selectedStoreItem_source.itemCurrentCount);
			// Supercharges are also copied to the main loop, so SuperUI_On shows the new count.
			if (selectedStoreItem == "supercharges")
			{
				mainloopScript.superCharges = selectedStoreItem_source.itemCurrentCount;
			}
			@global.SetAllPrefs("total_gold", playerCurrentGold - selectedStoreItem_source.oneCost);
			@global.SetAllPrefs(
				"totalSpent_oneshots",
				PlayerPrefs.GetInt("totalSpent_oneshots") + selectedStoreItem_source.oneCost
			);
			BuildPanel_UpdateGold(playerCurrentGold - selectedStoreItem_source.oneCost);
			// OnEnable reloads the icon and OnClick reopens its panel with the new count and
			// buttons.
			selectedStoreItem_source.OnEnable();
			selectedStoreItem_source.OnClick();
			this.FlurryLog_BuyItem(selectedStoreItem, "single", 0);
		}
		else if (selectedStoreItem_source.itemCurrentCount < selectedStoreItem_source.maxCount)
		{
			this.NotEnoughGold();
		}
	}
	
	/// <summary>
	/// The full packageCost is charged even when the cap trims the package: attackboost at 9 of 10
	/// pays 120 and ends at 10, not 12.
	/// </summary>
	public virtual void  BuyQuantityItem_PackageDeal()
	{
		int playerCurrentGold = PlayerPrefs.GetInt("total_gold");
		if (playerCurrentGold - selectedStoreItem_source.packageCost >= 0 && selectedStoreItem_source.itemCurrentCount < selectedStoreItem_source.maxCount)
		{
			mainloopScript.PlayUISound(uiSound.PURCHASE);
			selectedStoreItem_source.itemCurrentCount = selectedStoreItem_source.itemCurrentCount + selectedStoreItem_source.packageQuantity;
			if (selectedStoreItem_source.itemCurrentCount > selectedStoreItem_source.maxCount)
			{
				selectedStoreItem_source.itemCurrentCount = selectedStoreItem_source.maxCount;
			}
			@global.SetAllPrefs(selectedStoreItem + "_quantity", selectedStoreItem_source.itemCurrentCount);
			if (selectedStoreItem == "supercharges")
			{
				mainloopScript.superCharges = selectedStoreItem_source.itemCurrentCount;
			}
			@global.SetAllPrefs("total_gold", playerCurrentGold - selectedStoreItem_source.packageCost);
			@global.SetAllPrefs(
				"totalSpent_oneshots",
				PlayerPrefs.GetInt("totalSpent_oneshots") + selectedStoreItem_source.packageCost
			);
			BuildPanel_UpdateGold(playerCurrentGold - selectedStoreItem_source.packageCost);
			selectedStoreItem_source.OnEnable();
			selectedStoreItem_source.OnClick();
			this.FlurryLog_BuyItem(selectedStoreItem, "package", 0);
		}
		else if (selectedStoreItem_source.itemCurrentCount < selectedStoreItem_source.maxCount)
		{
			this.NotEnoughGold();
		}
	}
	
	/// <summary>
	/// selectedStoreItem is the id used for save keys and equip comparisons. It is set separately
	/// from selectedStoreItem_source, so the two must be kept on the same item.
	/// </summary>
	public virtual void  SetActiveStoreItem(string  item , GameObject  itemGO )
	{
		selectedStoreItem = item;
		selectedStoreItemGO = itemGO;
	}
	
	public virtual string  GetActiveStoreItem()
	{
		return selectedStoreItem;
	}
	
	public virtual GameObject  GetActiveStoreItemGO()
	{
		return selectedStoreItemGO;
	}
	
	/// <summary>
	/// True when the id is in none of the four equip slots.
	/// </summary>
	public virtual bool  StoreItemNotEquipped()
	{
		return !(selectedStoreItem == weaponDroppedInP101Mtx || selectedStoreItem == weaponDroppedInP102Mtx || selectedStoreItem == weaponDroppedInP201Mtx || selectedStoreItem == weaponDroppedInP202Mtx);
	}
	
	/// <summary>
	/// Acts only while owned levels are below maxLevel and the item is not STORE_LOCKED; otherwise
	/// nothing happens and no message shows. The price is selectedStoreItem_cost, which
	/// StoreItemDescription_On set when it showed this item.
	/// </summary>
	public virtual void  BuyCurrentItem()
	{
		if (selectedStoreItem_source.maxLevel > @global.GetUnlockLevelSlot((int)selectedStoreItem_source.itemLevel) && selectedStoreItem_source.itemLevel != unlocklevel.STORE_LOCKED)
		{
			int playerCurrentGold = PlayerPrefs.GetInt("total_gold");
			if (playerCurrentGold - selectedStoreItem_cost >= 0)
			{
				mainloopScript.PlayUISound(uiSound.PURCHASE);
				// The first purchase of an ammo weapon stocks half its cap, rounded up: the
				// cannon's 20 gives 10, and a cap of 5 would give 3.
				if (selectedStoreItem_source.itemLevel == unlocklevel.STORE_UNLOCKED && selectedStoreItem_source.ammoMaxCount > 0)
				{
					@global.SetAllPrefs(
						selectedStoreItem + "_ammo",
						Mathf.CeilToInt((selectedStoreItem_source.ammoMaxCount / 2f))
					);
				}
				// The saved level rises by one from whatever the save held.
				@global.SetAllPrefs(selectedStoreItem + "_level", PlayerPrefs.GetInt(selectedStoreItem + "_level") + 1);
				@global.SetAllPrefs("total_gold", playerCurrentGold - selectedStoreItem_cost);
				// Spending goes to totalSpent_powerups for items with turnOffEquipButtons, such as
				// the fort wall, and to totalSpent_weapons otherwise.
				if (selectedStoreItem_source.turnOffEquipButtons)
				{
					@global.SetAllPrefs(
						"totalSpent_powerups",
						PlayerPrefs.GetInt("totalSpent_powerups") + selectedStoreItem_cost
					);
				}
				else
				{
					@global.SetAllPrefs(
						"totalSpent_weapons",
						PlayerPrefs.GetInt("totalSpent_weapons") + selectedStoreItem_cost
					);
				}
				BuildPanel_UpdateGold(playerCurrentGold - selectedStoreItem_cost);
				selectedStoreItem_source.OnEnable();
				selectedStoreItem_source.OnClick();
				// Uses itemLevel as it stands after the refresh. At OWNED_LEVEL_0 the item is
				// equipped; above that, only if it is not already in a slot.
				if (selectedStoreItem_source.itemLevel == unlocklevel.OWNED_LEVEL_0)
				{
					EquipWeaponMainButton();
				}
				else if (StoreItemNotEquipped())
				{
					EquipWeaponMainButton();
				}
				// The level is logged by its enum name.
				this.FlurryLog_BuyItem(selectedStoreItem, selectedStoreItem_source.itemLevel.ToString(), 0);
			}
			else
			{
				NotEnoughGold();
			}
		}
	}
	
	/// <summary>
	/// Works from the values StoreItemAmmoGO_On cached. For example, 18 of 20 plus 5 is clamped to
	/// 20 and still costs 50.
	/// </summary>
	public virtual void  BuyCurrentItem_AmmoOne()
	{
		int playerCurrentGold = PlayerPrefs.GetInt("total_gold");
		if (playerCurrentGold - selectedStoreItem_ammoCost >= 0 && selectedStoreItem_currentAmmo < selectedStoreItem_maxAmmo)
		{
			mainloopScript.PlayUISound(uiSound.PURCHASE);
			selectedStoreItem_currentAmmo += selectedStoreItem_source.ammoOneAmount;
			if (selectedStoreItem_currentAmmo > selectedStoreItem_maxAmmo)
			{
				selectedStoreItem_currentAmmo = selectedStoreItem_maxAmmo;
			}
			@global.SetAllPrefs(selectedStoreItem + "_ammo", selectedStoreItem_currentAmmo);
			@global.SetAllPrefs("total_gold", playerCurrentGold - selectedStoreItem_ammoCost);
			@global.SetAllPrefs(
				"totalSpent_ammo",
				PlayerPrefs.GetInt("totalSpent_ammo") + selectedStoreItem_ammoCost
			);
			BuildPanel_UpdateGold(playerCurrentGold - selectedStoreItem_ammoCost);
			// Only player 2's slot ammo texts are redrawn.
			mainloopScript.character2Script.UpdateAmmoStatus();
			selectedStoreItem_source.OnEnable();
			selectedStoreItem_source.OnClick();
			// Logged as the id with _ammo, the round count as the level, and ammoPurchased 1.
			this.FlurryLog_BuyItem((selectedStoreItem + "_ammo"), selectedStoreItem_source.ammoOneAmount.ToString(), 1);
		}
		else if (selectedStoreItem_currentAmmo < selectedStoreItem_maxAmmo)
		{
			this.NotEnoughGold();
		}
	}
}
