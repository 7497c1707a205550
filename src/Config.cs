using System;
using UnityEngine;

/// <summary>
/// Static readonly, so no scene or inspector value can change it.
/// </summary>
[Serializable]
public class Config : MonoBehaviour
{
	// This is the lite build: the full-game banner shows and the in-play achievements stay locked.
	[NonSerialized]
	public static readonly bool LITE_VERSION = true;
}
