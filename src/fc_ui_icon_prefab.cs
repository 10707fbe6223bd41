using System;
using UnityEngine;

///a store item's icon
[Serializable]
public class fc_ui_icon_prefab : MonoBehaviour
{
	public fc_ui uiScript;
	///prefix of the item's saved keys and the name it is selected by
	public string itemID;
	public string title;
	public string description;

	///levels: price of buying, then of each upgrade
	public unlocklevel itemLevel;
	public int maxLevel;
	public int[] levelCost;
	public bool turnOffEquipButtons;

	///ammo
	public int ammoMaxCount;
	public int ammoOneAmount;
	public int ammoOneCost;

	///quantity items
	public int itemCurrentCount;
	public int maxCount;
	public string oneDesc;
	public int oneCost;
	public string packageDesc;
	public int packageCost;
	public int packageQuantity;

	///skins
	public bool isSkin;
	public skinType skin;

	virtual public void OnEnable()
	{
		itemLevel = (unlocklevel)PlayerPrefs.GetInt(itemID + "_level");
		itemCurrentCount = PlayerPrefs.GetInt(itemID + "_quantity");
	}

	virtual public void OnClick()
	{
		uiScript.SetActiveStoreItem(itemID, gameObject);
		if(maxCount > 0)uiScript.StoreItemQuantityDescription_On(this);
		else if(isSkin)uiScript.StoreItemCharacterGO_On(this);
		else uiScript.StoreItemDescription_On(this);
	}
}
