/*
 * An empty behaviour that Build adds to MainLoop as a component.
 */
using System;
using UnityEngine;

[Serializable]
public class fc_oneshotmanager : MonoBehaviour
{
}
