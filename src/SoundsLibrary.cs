/*
 * Holds sound ids as static ints that other scripts pass to the sound and music managers. The
 * fields without an initializer, EXPLOSION_SHIP_DAMAGE and MUSIC_MAIN_MENU, are 0.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundsLibrary : MonoBehaviour
{
	/// <summary>
	/// Simulator plays LEVEL_COMPLETED through MusicManager.PlayOnce, while Ship and Simulator pass
	/// POWER_UP, ACHIEVEMENT and the ship explosion ids to EffectManager.PlaySound.
	/// </summary>
	[NonSerialized]
	public static int LEVEL_COMPLETED = 1;

	[NonSerialized]
	public static int EXPLOSION_SHIP_DAMAGE;

	[NonSerialized]
	public static int EXPLOSION_SHIP_DEATH = 1;

	[NonSerialized]
	public static int EXPLOSION_NUCLEAR = 2;

	[NonSerialized]
	public static int EXPLOSION_UNDERWATER = 3;

	[NonSerialized]
	public static int EXPLOSION_WATER_SURFACE = 4;

	[NonSerialized]
	public static int GEN_MINE = 5;

	[NonSerialized]
	public static int GEN_COUNTERS = 6;

	[NonSerialized]
	public static int GEN_NUCLEAR_MISSILE = 7;

	[NonSerialized]
	public static int GEN_CHARGE = 8;

	[NonSerialized]
	public static int POWER_UP = 9;

	[NonSerialized]
	public static int ACHIEVEMENT = 10;

	[NonSerialized]
	public static int MUSIC_MAIN_MENU;

	public virtual void Main()
	{
	}
}
