/*
 * Holds a stage's location, progression and tag, which the purchase logs read.
 */
using System;
using UnityEngine;

[Serializable]
public class fc_stage : MonoBehaviour
{
	public location locationType;
	public locationProgression myStage;
	public string stageTag;
}
