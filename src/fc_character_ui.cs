using System;
using UnityEngine;

///the character preview in the store
[Serializable]
public class fc_character_ui : MonoBehaviour
{
	internal skinType currentSkin;

	virtual public void SetLoadedSkin(skinType skin)
	{
		currentSkin = skin;
	}
}
