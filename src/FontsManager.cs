/*
 * Awake publishes the inspector fonts in a static array, indexed by FONT_SMALL 0, FONT_MED 1 and
 * FONT_BIG 2.
 */
using System;
using UnityEngine;

[Serializable]
public class FontsManager : MonoBehaviour
{
	[NonSerialized]
	public static int FONT_SMALL;

	[NonSerialized]
	public static int FONT_MED = 1;

	[NonSerialized]
	public static int FONT_BIG = 2;

	[NonSerialized]
	public static Font[] fonts;

	public Font[] auxFonts;

	public void Awake()
	{
		FontsManager.fonts = this.auxFonts;
		this.auxFonts = null;
	}
}
