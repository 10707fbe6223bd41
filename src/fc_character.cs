/*
 * Holds a player's number, save id and current skin. On Awake the skin is read from the save under
 * the characterID key.
 */
using System;
using UnityEngine;

[Serializable]
public class fc_character : MonoBehaviour
{
	public int characterNumber;
	public string characterID;
	internal skinType currentSkin;
	public fc_ui uiScript;

	virtual public void Awake()
	{
		SetLoadedSkin((skinType)PlayerPrefs.GetInt(characterID + "_skin"));
	}

	virtual public void SetLoadedSkin(skinType skin)
	{
		currentSkin = skin;
	}

	///shows the saved ammo of player 2's two equipped weapons on the HUD
	virtual public void UpdateAmmoStatus()
	{
		// Player 2's two slot texts show the ammo saved under each equipped item id, or 0 when
		// none is saved.
		uiScript.inGameWeaponSlotP201Ammo.Text = PlayerPrefs.GetInt(uiScript.weaponDroppedInP201Mtx + "_ammo").ToString();
		uiScript.inGameWeaponSlotP202Ammo.Text = PlayerPrefs.GetInt(uiScript.weaponDroppedInP202Mtx + "_ammo").ToString();
	}
}
