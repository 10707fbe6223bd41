/*
 * An empty behaviour with no fields or methods of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class fc_progressBar : MonoBehaviour
{
}
