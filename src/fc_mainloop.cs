using System;
using UnityEngine;

[Serializable]
public class fc_mainloop : MonoBehaviour
{
	public static fc_mainloop InstanceScript;

	public GameObject character1;
	public GameObject character2;
	internal fc_character character2Script;

	internal int superCharges;
	internal bool superAvailable;

	///the running stage, null between stages
	public GameObject currentStage;
	internal fc_stage currentStageScript;
	public location levelType;

	///one source for each uiSound
	public AudioSource[] uiSounds;

	virtual public void Awake()
	{
		InstanceScript = this;
		// A first launch has no saved audio levels yet.
		if(!PlayerPrefs.HasKey("Audio_BGM"))@global.SetInitialPlayerPrefs();
		character2Script = (fc_character)character2.GetComponent(typeof(fc_character));
		superCharges = PlayerPrefs.GetInt("supercharges_quantity");
		if(currentStage != null)currentStageScript = (fc_stage)currentStage.GetComponent(typeof(fc_stage));
	}

	virtual public void PlayUISound(uiSound sound)
	{
		AudioSource source = uiSounds[(int)sound];
		source.volume = PlayerPrefs.GetFloat("Audio_SFX");
		source.Play();
	}
}
