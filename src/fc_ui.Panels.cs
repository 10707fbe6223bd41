/*
 * Switches HUD and store panels on and off and fills their texts from the selected icon and the
 * save. Opening a store panel first closes the others, records the icon in
 * selectedStoreItem_source and moves the highlight onto it. The Purchases methods then read that
 * selection and the cost and ammo values cached here, so a panel must be opened before its buy
 * buttons act. The IEnumerator methods are coroutines, run through StartCoroutine or Do.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class fc_ui : MonoBehaviour
{
	////Hud parts
	virtual public void InGameMenuButton_Off()
	{
		menuButtonGO.SetActiveRecursively(false);
	}
	
	
	virtual public void StageOverScreen_Off()
	{
		stageOverGO.SetActiveRecursively(false);
	}
	
	
	virtual public void FortGuardianUI_Off()
	{
		fortGuardianGO.SetActiveRecursively(false);
	}
	
	
	virtual public void HudPowerupText_Off()
	{
		hudPowerupSplashSpriteGO.SetActiveRecursively(false);
	}
	
	
	virtual public void HudArrow_Off()
	{
		arrowPointerGO.SetActiveRecursively(false);
		arrowPointerTapGO.SetActiveRecursively(false);
	}
	
	
	/// <summary>
	/// Only these three boosts have an icon to hide. Any other PowerupType falls through and
	/// nothing changes.
	/// </summary>
	virtual public void HudPowerup_Off(PowerupType powerup)
	{
		switch(powerup)
		{
		case PowerupType.ATTACKBOOST:
			hudPowerupAttackGO.SetActiveRecursively(false);
			break;
		case PowerupType.COINBOOST:
			hudPowerupCoinBoostGO.SetActiveRecursively(false);
			break;
		case PowerupType.COOLDOWNBOOST:
			hudPowerupCooldownGO.SetActiveRecursively(false);
			break;
		}
	}
	
	
	virtual public void ListButtons_On()
	{
		button01GO.SetActiveRecursively(true);
		button02GO.SetActiveRecursively(true);
		button03GO.SetActiveRecursively(true);
		button04GO.SetActiveRecursively(true);
	}
	
	
	/// <summary>
	/// The popup sound plays only when the caller asks for it.
	/// </summary>
	virtual public void PlayButtonOn_On(bool playSound)
	{
		playGameGO.SetActiveRecursively(true);
		if(playSound)mainloopScript.PlayUISound(uiSound.MENU_POPUP);
	}
	
	
	////special weapon button
	
	/// shows the button and its charge count: the green light when the special weapon is
	/// available and charges remain, the red one otherwise
	virtual public void SuperUI_On()
	{
		// The text shows the raw charge count, 0 included. Orange is always off here; only
		// SuperUI_Update's flash turns it on.
		bool ready = mainloopScript.superAvailable && mainloopScript.superCharges > 0;
		inGameWeaponSlotSuper.gameObject.active = true;
		inGameWeaponSlotSuperFGGO.gameObject.active = true;
		inGameWeaponSlotSuperText.gameObject.active = true;
		inGameWeaponSlotSuperText.Text = mainloopScript.superCharges.ToString();
		inGameWeaponSlotSuperGreen.gameObject.active = ready;
		inGameWeaponSlotSuperOrange.gameObject.active = false;
		inGameWeaponSlotSuperRed.gameObject.active = !ready;
	}
	
	
	/// <summary>
	/// Unlike SuperUI_On, which sets active on single objects, this switches each part off
	/// recursively.
	/// </summary>
	virtual public void SuperUI_Off()
	{
		inGameWeaponSlotSuper.gameObject.SetActiveRecursively(false);
		inGameWeaponSlotSuperFGGO.gameObject.SetActiveRecursively(false);
		inGameWeaponSlotSuperText.gameObject.SetActiveRecursively(false);
		inGameWeaponSlotSuperGreen.gameObject.SetActiveRecursively(false);
		inGameWeaponSlotSuperOrange.gameObject.SetActiveRecursively(false);
		inGameWeaponSlotSuperRed.gameObject.SetActiveRecursively(false);
	}
	
	
	/// FLASHOUT blinks the button's light to point at the empty charges
	virtual public IEnumerator SuperUI_Update(inGameWeaponSlotSuperEnum update)
	{
		if(update == inGameWeaponSlotSuperEnum.FLASHOUT)
		{
			// Three rounds of 0.2 s orange then 0.2 s red, 1.2 s in all.
			for(int i = 0; i < 3; i++)
			{
				inGameWeaponSlotSuperOrange.gameObject.active = true;
				inGameWeaponSlotSuperRed.gameObject.active = false;
				yield return new WaitForSeconds(0.2f);
				inGameWeaponSlotSuperOrange.gameObject.active = false;
				inGameWeaponSlotSuperRed.gameObject.active = true;
				yield return new WaitForSeconds(0.2f);
			}
		}
		// Every path ends here, redrawing the button from the current charges, so the flash always
		// leaves the right light on.
		SuperUI_On();
	}
	
	
	////store lists
	
	/// shows the scroll list of the active tab, hides the others, then refreshes its icons from the save
	virtual public IEnumerator UpdateListView()
	{
		// activeTab is 1-based: activeTab 2 shows scrollList02 and hides the other three. It must
		// be 1 to 4 for the lookup below.
		UIScrollList[] lists = {scrollList01, scrollList02, scrollList03, scrollList04};
		for(int i = 0; i < lists.Length; i++)
		{
			lists[i].gameObject.SetActiveRecursively(i + 1 == activeTab);
		}
		// The refresh waits until the end of this frame, after the visibility change.
		yield return new WaitForEndOfFrame();
		UIScrollList list = lists[activeTab - 1];
		// OnEnable is called directly on each icon in the shown list so that each icon reloads its
		// state.
		for(int i = 0; i < list.Count; i++)
		{
			((fc_ui_icon_prefab)list.GetItem(i).GetComponent("fc_ui_icon_prefab")).OnEnable();
		}
	}
	
	
	virtual public void SwitchToSelectedIcon(UIListItem item, int list)
	{
		// The snapped item is stored per list, 1 to 4. Any other number stores nothing, but the
		// icon is still clicked.
		switch(list)
		{
		case 1:
			snappedListItem01 = item;
			break;
		case 2:
			snappedListItem02 = item;
			break;
		case 3:
			snappedListItem03 = item;
			break;
		case 4:
			snappedListItem04 = item;
			break;
		}
		((fc_ui_icon_prefab)item.GetComponent("fc_ui_icon_prefab")).OnClick();
	}
	
	
	////coroutine entry points
	virtual public IEnumerator InGameWeaponSlotsLock()
	{
		// Both entry points hand back the enumerator of a generator built from their arguments and
		// this fc_ui; it has to be started as a coroutine.
		return new InGameWeaponSlotsLockGenerator(this).GetEnumerator();
	}
	
	
	virtual public IEnumerator StageOverScreen(location locationType, locationProgression myStage, int currentTime, int timeToBeat, int fortHealth, int fortMaxHealth, int specialStageBonus, bool allowCompleteBonuses)
	{
		return new StageOverScreenGenerator(locationType, myStage, currentTime, timeToBeat, fortHealth, fortMaxHealth, specialStageBonus, allowCompleteBonuses, this).GetEnumerator();
	}
	
	
	////store panels
	
	/// turns the other panels off and the banner with them, then shows this panel on the item
	private void StorePanel_On(GameObject panel, fc_ui_icon_prefab storeItemSource)
	{
		// Every other panel, the gold panel included, is closed and the banner cancelled before
		// the new panel shows, so at most one store panel is visible.
		StoreItemDescription_Off();
		StoreItemCharacterGO_Off();
		StoreItemAmmoGO_Off();
		StoreItemSuperGO_Off();
		StoreItemQuantityDescription_Off();
		StoreGoldGO_Off();
		CancelWaveString();
		panel.SetActiveRecursively(true);
		// The purchase and equip methods act on this icon.
		selectedStoreItem_source = storeItemSource;
		// The highlight becomes a child of the item and is moved to its position.
		highlightbuttonGO.transform.parent = storeItemSource.gameObject.transform;
		highlightbuttonGO.transform.position = storeItemSource.gameObject.transform.position;
		highlightbuttonGO.active = true;
	}
	
	
	virtual public void StoreItemDescription_On(fc_ui_icon_prefab storeItemSource)
	{
		StorePanel_On(storeItemDescGO, storeItemSource);
		storeItemDescTitleText.Text = storeItemSource.title;
		storeItemDescText.Text = storeItemSource.description;
		// ownedLevels counts bought levels from itemLevel. With the crossbow (maxLevel 3, costs
		// 100, 200, 400), 0 owned shows Buy at 100, 1 owned shows Upgrade at 200, and 3 owned
		// shows Max with no cost.
		int ownedLevels = @global.GetUnlockLevelSlot((int)storeItemSource.itemLevel);
		storeItemDescCost.Text = string.Empty;
		// The Locked and Max cases leave selectedStoreItem_cost unchanged. BuyCurrentItem checks
		// level and lock itself before it uses that cost.
		if(storeItemSource.itemLevel == unlocklevel.STORE_LOCKED)
		{
			storeItemDescButtonText.Text = "Locked";
		}
		else if(ownedLevels >= storeItemSource.maxLevel)
		{
			storeItemDescButtonText.Text = "Max";
		}
		else
		{
			selectedStoreItem_cost = storeItemSource.levelCost[ownedLevels];
			storeItemDescButtonText.Text = ownedLevels == 0 ? "Buy" : "Upgrade";
			storeItemDescCost.Text = selectedStoreItem_cost.ToString();
		}
		// The ammo panel opens on top only for an owned item that takes ammo, such as the cannon
		// once bought.
		if(ownedLevels > 0 && storeItemSource.ammoMaxCount > 0)StoreItemAmmoGO_On(storeItemSource);
	}
	
	
	virtual public void StoreItemDescription_Off()
	{
		storeItemDescGO.SetActiveRecursively(false);
	}
	
	
	virtual public void StoreItemAmmoGO_On(fc_ui_icon_prefab storeItemSource)
	{
		// The recursive show brings the buy buttons back first; they are hidden again below when
		// ammo is full, as at 20 / 20.
		storeItemAmmoGO.SetActiveRecursively(true);
		// BuyCurrentItem_AmmoOne works from these cached values.
		selectedStoreItem_currentAmmo = PlayerPrefs.GetInt(storeItemSource.itemID + "_ammo");
		selectedStoreItem_maxAmmo = storeItemSource.ammoMaxCount;
		selectedStoreItem_ammoCost = storeItemSource.ammoOneCost;
		ammoTitleText.Text = storeItemSource.title;
		ammoInfoText.Text = selectedStoreItem_currentAmmo + " / " + selectedStoreItem_maxAmmo;
		ammoOneDescText.Text = "+" + storeItemSource.ammoOneAmount;
		ammoOneCostText.Text = selectedStoreItem_ammoCost.ToString();
		if(selectedStoreItem_currentAmmo >= selectedStoreItem_maxAmmo)
		{
			ammoBuyOneGO.SetActiveRecursively(false);
			ammoBuyFullGO.SetActiveRecursively(false);
		}
	}
	
	
	virtual public void StoreItemAmmoGO_Off()
	{
		storeItemAmmoGO.SetActiveRecursively(false);
	}
	
	
	virtual public void StoreItemSuperGO_Off()
	{
		storeItemSuperGO.SetActiveRecursively(false);
	}
	
	
	virtual public void StoreItemCharacterGO_On(fc_ui_icon_prefab storeItemSource)
	{
		StorePanel_On(characterItemDescGO, storeItemSource);
		characterItemDescTitleText.Text = storeItemSource.title;
		characterItemDescText.Text = storeItemSource.description;
		// An owned skin, with itemLevel at or above OWNED_LEVEL_0, shows no price.
		characterItemDescCostText.Text = storeItemSource.itemLevel >= unlocklevel.OWNED_LEVEL_0 ? string.Empty : storeItemSource.oneCost.ToString();
		// Only the preview object takes the skin; neither player changes here.
		SwapSkinUI(characterItemDescPlayerGO, storeItemSource.skin);
	}
	
	
	virtual public void StoreItemCharacterGO_Off()
	{
		characterItemDescGO.SetActiveRecursively(false);
	}
	
	
	virtual public void StoreItemCharacterEquipP1()
	{
		StoreItemCharacterEquip(mainloopScript.character1);
	}
	
	
	virtual public void StoreItemCharacterEquipP2()
	{
		StoreItemCharacterEquip(mainloopScript.character2);
	}
	
	
	/// a skin not owned yet is bought first; BuySkinItem calls back here once it is owned
	private void StoreItemCharacterEquip(GameObject character)
	{
		// Reads selectedStoreItem_source, so the skin panel must already have been opened for this
		// item.
		if(selectedStoreItem_source.itemLevel < unlocklevel.OWNED_LEVEL_0)
		{
			BuySkinItem((fc_character)character.GetComponent(typeof(fc_character)));
		}
		else
		{
			SwapSkin(character, selectedStoreItem_source.skin);
			StoreItemCharacterGO_On(selectedStoreItem_source);
		}
	}
	
	
	/// the selected weapon goes to the player whose list holds it: kept where it is, else into
	/// the first empty slot, else into slot 01
	virtual public void EquipWeaponMainButton()
	{
		bool equipped;
		// Ownership is decided by reference to the icon in player1WeaponList or player2WeaponList.
		// An item in neither list is not equipped and no sound plays.
		if(Array.IndexOf(player1WeaponList, selectedStoreItem_source) >= 0)
		{
			equipped = EquipInSlots(ref weaponDroppedInP101, ref weaponDroppedInP101Mtx, ref weaponDroppedInP102, ref weaponDroppedInP102Mtx);
		}
		else if(Array.IndexOf(player2WeaponList, selectedStoreItem_source) >= 0)
		{
			equipped = EquipInSlots(ref weaponDroppedInP201, ref weaponDroppedInP201Mtx, ref weaponDroppedInP202, ref weaponDroppedInP202Mtx);
		}
		else
		{
			equipped = false;
		}
		if(equipped)mainloopScript.PlayUISound(uiSound.EQUIP);
	}
	
	
	private bool EquipInSlots(ref bool dropped01, ref string mtx01, ref bool dropped02, ref string mtx02)
	{
		// Compares selectedStoreItem as the item id; an item already in either slot changes
		// nothing and returns false. Both slots empty fills 01. 01 filled with 02 empty fills 02.
		// Both filled replaces 01. Only 02 filled also writes 01.
		if(selectedStoreItem == mtx01 || selectedStoreItem == mtx02)return false;
		if(dropped01 && !dropped02)
		{
			dropped02 = true;
			mtx02 = selectedStoreItem;
		}
		else
		{
			dropped01 = true;
			mtx01 = selectedStoreItem;
		}
		return true;
	}
	
	
	/// a banner that stays until cancelled, with the gold packs beside it
	virtual public void NotEnoughGold()
	{
		// StoreGoldGO_On, unlike StorePanel_On, does not cancel the banner, so the banner stays up
		// beside the gold packs. Each pack passes its greeCoin price and its coinValue gold.
		StartCoroutine_Auto(DisplayWaveString("Not enough gold", float.MaxValue, "gold", true));
		StoreGoldGO_On("Get more gold", greeCoin01, coinValue_01, greeCoin02, coinValue_02, greeCoin03, coinValue_03, greeCoin04, coinValue_04, greeCoin05, coinValue_05, greeCoin06, coinValue_06, string.Empty);
	}
}
