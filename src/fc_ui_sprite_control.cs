/*
 * Plays this object's spriteClip animation forward from its start or backward from its end.
 */
using System;
using UnityEngine;

[Serializable]
public class fc_ui_sprite_control : MonoBehaviour
{
	public string spriteClip;

	virtual public void KickoffSpriteAnimations()
	{
		Animation anim = (Animation)GetComponent(typeof(Animation));
		// Speed is set back to 1 so that a clip last played in reverse runs forward again.
		anim[spriteClip].speed = 1f;
		anim[spriteClip].time = 0f;
		anim.Play(spriteClip);
	}

	///plays the clip backward from its end
	virtual public void ReverseSpriteAnimations()
	{
		Animation anim = (Animation)GetComponent(typeof(Animation));
		anim[spriteClip].speed = -1f;
		anim[spriteClip].time = anim[spriteClip].length;
		anim.Play(spriteClip);
	}
}
