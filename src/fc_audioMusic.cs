/*
 * On Awake, sets the music AudioSource volume from saved Audio_BGM and registers ActiveInstance.
 */
using System;
using UnityEngine;

[Serializable]
public class fc_audioMusic : MonoBehaviour
{
	public static fc_audioMusic ActiveInstance;

	virtual public void Awake()
	{
		ActiveInstance = this;
		audio.volume = PlayerPrefs.GetFloat("Audio_BGM");
	}
}
