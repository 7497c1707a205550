/*
 * Runs one level. Awake resets the static level counters, snapshots GameManager's score, lives,
 * counters and nuclears, decides whether the level is a boss or mini-boss level, and schedules
 * submarine spawning, the boss and achievement checks with Invoke and InvokeRepeating. Update
 * drives the static Simulator.state. It fades out of STATE_OPENING into STATE_PLAYING or
 * STATE_BOSS_INFO, tests for completion while playing, and fades in before handing over to
 * GameManager for the next level or the menu. The static fields are shared with other scripts;
 * Ship reads state and calls ShipDeath here. Every rise in GameManager.currentScore is submitted
 * to CustomPlayGameServices.
 */
using Boo.Lang;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Simulator : MonoBehaviour
{
	
	/// <summary>
	/// These are the state ids held in the static state field; STATE_OPENING has no initializer and
	/// so is 0.
	/// </summary>
	[NonSerialized]
	public static int STATE_OPENING;

	[NonSerialized]
	public static int STATE_PLAYING = 1;

	[NonSerialized]
	public static int STATE_LEVEL_COMPLETED = 2;

	[NonSerialized]
	public static int STATE_NEXT_LEVEL = 3;

	[NonSerialized]
	public static int STATE_BACK_TO_MENU = 4;

	[NonSerialized]
	public static int STATE_GAME_COMPLETED = 5;

	[NonSerialized]
	public static int STATE_PAUSED = 6;

	[NonSerialized]
	public static int STATE_BOSS_INFO = 7;

	[NonSerialized]
	public static int STATE_SAVE_PROGRESS = 8;

	[NonSerialized]
	public static int STATE_POST = 9;

	[NonSerialized]
	public static int STATE_RETRY = 10;
	
	[NonSerialized]
	public static int STATE_HELP = 100;

	[NonSerialized]
	public static int SCORE_SUBMARINE = 10;

	[NonSerialized]
	public static int SCORE_BOSS = 34;

	/// <summary>
	/// 256 and 512 are the single bits 1&lt;&lt;8 and 1&lt;&lt;9.
	/// </summary>
	[NonSerialized]
	public static int LAYER_SUBMARINE = 256;

	[NonSerialized]
	public static int LAYER_SHIP = 512;

	[NonSerialized]
	public static int SIDE_LEFT;

	[NonSerialized]
	public static int SIDE_RIGHT = 1;

	[NonSerialized]
	public static int WAY_0;

	[NonSerialized]
	public static int WAY_1 = 1;

	[NonSerialized]
	public static int WAY_2 = 2;

	/// <summary>
	/// Awake uses this as the modulus when picking a boss, so levels 50 apart get the same boss
	/// number.
	/// </summary>
	[NonSerialized]
	public static int LEVELS_PER_ROUND = 50;
	
	/// <summary>
	/// This caps how many submarines can be alive at once; GenerateSubmarine checks it against
	/// SUBMARINES_ACTIVES.
	/// </summary>
	[NonSerialized]
	public static int SUBMARINES_AT_ONCE_LIMIT = 4;

	/// <summary>
	/// The per-level counters below are static so other scripts can read and update them; Awake
	/// resets them for each level.
	/// </summary>
	[NonSerialized]
	public static int SUBMARINES_LEVEL_LIMIT;

	[NonSerialized]
	public static int SUBMARINES_ACTIVES;

	[NonSerialized]
	public static int SUBMARINES_GENERATED;

	[NonSerialized]
	public static int SUBMARINES_DEFEATED;

	[NonSerialized]
	public static int BOSS_DEFEATED;

	[NonSerialized]
	public static int SCORE_BONUS;

	[NonSerialized]
	public static bool IS_PERFECT;

	[NonSerialized]
	public static bool SHIP_ALIVE;

	[NonSerialized]
	public static int NUCLEAR_DESTROYED;

	[NonSerialized]
	public static int COUNTER_EFFECTIVE;

	/// <summary>
	/// This is the score the level must reach exactly before it counts as finished. It starts at
	/// the score on entry and is doubled once on a perfect clear.
	/// </summary>
	[NonSerialized]
	public static int desireScore;

    [NonSerialized]
    public static int state;

	public GUITextureControl fade;

	public GUITextControl loading;

	public GUITextControl levelInfo;

	public GameObject submarine_0;

	public GameObject submarine_1;

	public GameObject submarine_2;

	public GameObject submarine_bonus;

	public GameObject boss_1;

	public GameObject boss_2;

	public GameObject boss_3;

	public GameObject boss_4;

	public GameObject boss_5;

	public GameObject boss_6;

	public GameObject boss_7;

	public GameObject boss_8;

	public GameObject boss_9;

	public GameObject boss_10;

	/// <summary>
	/// Awake picks a boss number from 1 to 10, and GenerateBoss reads it.
	/// </summary>
	[NonSerialized]
	public int bossLevel;

	public bool isBossLevel;

	/// <summary>
	/// These hold the values on entering the level; CheckAchievement compares current lives with
	/// the lives snapshot.
	/// </summary>
	public int initialScoreThisLevel;

	public int initialLifesThisLevel;

	public int initialCountersThisLevel;

	public int initialNuclearsThisLevel;

	private float sideLeft;

	private float sideRight;

	private float way_0_Y;

	private float way_1_Y;

	private float way_2_Y;

	private float rate;

	private bool isMiniBossLevel;

	private bool nextLevelRequest;

	/// <summary>
	/// Guards the one-time doubling of desireScore.
	/// </summary>
	private bool scoreDuplication;

	private bool requestFinishLevel;

	private bool showedPerfect;

	private bool playedLevelCompleted;

	private bool allowCheckAchievement;

	/// <summary>
	/// Holds the last score sent to the leaderboard. It starts at 0, so the first positive score is
	/// submitted.
	/// </summary>
	private int submittedScore;

	/// <summary>
	/// The managers are initialized first so that the GameManager values read next are ready.
	/// </summary>
	public virtual void Awake()
	{
		GameManager.Initialize();
		TextLibrary.Initialize();
		WindowManager.Initialize();
		this.initialScoreThisLevel = GameManager.currentScore;
		this.initialLifesThisLevel = GameManager.currentLifes;
		this.initialCountersThisLevel = GameManager.currentCounters;
		this.initialNuclearsThisLevel = GameManager.currentNuclears;
		this.scoreDuplication = false;
		this.requestFinishLevel = false;
		this.showedPerfect = false;
		Simulator.SHIP_ALIVE = true;
		this.playedLevelCompleted = false;
		Simulator.SCORE_BONUS = 0;
		Simulator.IS_PERFECT = true;
		Simulator.SUBMARINES_LEVEL_LIMIT = GameManager.currentLevel;
		Simulator.SUBMARINES_GENERATED = 0;
		Simulator.SUBMARINES_ACTIVES = 0;
		Simulator.SUBMARINES_DEFEATED = 0;
		// Every fifth level is a boss level. Mini-boss levels are 25, 75, 125 and so on; level 50
		// and its multiples are full boss levels. Mini-boss levels also count as isBossLevel.
		this.isBossLevel = GameManager.currentLevel % 5 == 0;
		this.isMiniBossLevel = GameManager.currentLevel % 25 == 0 && GameManager.currentLevel % 50 != 0;
		// The argument is currentLevel*2 mod 100, so level 15 gives 30, level 55 gives 10 and
		// level 50 gives 0. A boss number of 0 on a full boss level past level 1 becomes 10.
		this.bossLevel = CustomTools.GetFirstDecimalDigit(GameManager.currentLevel * 2 % (LEVELS_PER_ROUND * 2));
		if (this.isBossLevel && !this.isMiniBossLevel)
		{
			if (this.bossLevel == 0)
			{
				if (GameManager.currentLevel > 1)
				{
					this.bossLevel = 10;
				}
			}
			// Full boss levels allow level/2 + 1 submarines with integer division, so level 15
			// gives 8, and the boss counted below uses one of them. Normal and mini-boss levels
			// keep a limit equal to the level number, for example 7 on level 7.
			Simulator.SUBMARINES_LEVEL_LIMIT = GameManager.currentLevel / 2 + 1;
		}
		if (this.isBossLevel)
		{
			MusicManager.Play(0);
			Simulator.state = Simulator.STATE_OPENING;
		}
		else
		{
			Simulator.state = Simulator.STATE_OPENING;
		}
		this.sideLeft = -10f;
		this.sideRight = -this.sideLeft;
		this.way_0_Y = (float)3;
		this.way_1_Y = 1.5f;
		this.way_2_Y = (float)0.25;
		this.rate = (float)4;
		Simulator.desireScore = GameManager.currentScore;
		// The screen starts covered, and Update fades it off before play begins.
		this.fade.SetColorOn();
		if (this.isBossLevel && !this.isMiniBossLevel)
		{
			// The boss is counted as generated and active here, two seconds before GenerateBoss
			// spawns it, so it counts against both limits from the start.
			Simulator.SUBMARINES_ACTIVES++;
			Simulator.SUBMARINES_GENERATED++;
			this.Invoke("GenerateBoss", (float)2);
		}
		this.nextLevelRequest = false;
		this.loading.Initialize();
		this.loading.Invisible();
		this.levelInfo.Invisible();
		// There is one spawn attempt at 1.5 seconds, then one every 4 seconds from 4 seconds on;
		// attempts over either limit do nothing.
		this.Invoke("GenerateSubmarine", 1.5f);
		this.InvokeRepeating("GenerateSubmarine", this.rate, this.rate);
		// Reachability is read only once. With no connection, periodic achievement checks are
		// never scheduled and NextLevel skips its check.
		this.allowCheckAchievement = (Application.internetReachability != NetworkReachability.NotReachable);
		if (this.allowCheckAchievement)
		{
			this.InvokeRepeating("CheckAchievement", (float)5, (float)3);
		}
		Simulator.NUCLEAR_DESTROYED = 0;
		Simulator.COUNTER_EFFECTIVE = 0;
	}

	public virtual void Update()
	{
		if (Simulator.state == Simulator.STATE_OPENING)
		{
			// Normal levels go straight to play after the fade. Boss and mini-boss levels enter
			// STATE_BOSS_INFO first, and nothing in this class moves the state on from there.
			if (!this.isBossLevel)
			{
				if (!this.fade.IsFadeOffCompleted())
				{
					this.fade.FadeOff();
				}
				else
				{
					Simulator.state = Simulator.STATE_PLAYING;
					this.fade.gameObject.active = false;
				}
			}
			else
			{
				if (!this.fade.IsFadeOffCompleted())
				{
					this.fade.FadeOff();
				}
				else
				{
					Simulator.state = Simulator.STATE_BOSS_INFO;
					this.fade.gameObject.active = false;
				}
			}
		}
		else if (Simulator.state == Simulator.STATE_BOSS_INFO)
		{
			if (!this.fade.IsFadeOffCompleted())
			{
				this.fade.FadeOff();
			}
		}
		else if (Simulator.state == Simulator.STATE_PLAYING)
		{
			this.CheckFinalLevel();
		}
		if (Simulator.state == Simulator.STATE_NEXT_LEVEL)
		{
			GraphicsInterface.showPerfect = false;
			this.fade.gameObject.active = true;
			this.fade.FadeOn();
			// nextLevelRequest makes the 1-second NextLevel call and the "Level N+1" text happen
			// once, although the fade-on check passes on every later frame.
			if (this.fade.IsFadeOnCompleted() && !this.nextLevelRequest)
			{
				this.Invoke("NextLevel", (float)1);
				this.nextLevelRequest = true;
				this.loading.Visible();
				this.levelInfo.SetText(TextLibrary.GetString(TextLibrary.TEXT_LEVEL) + " " + (GameManager.currentLevel + 1));
				this.levelInfo.Visible();
			}
		}
		else if (Simulator.state == Simulator.STATE_BACK_TO_MENU)
		{
			this.fade.FadeOn();
			if (this.fade.IsFadeOnCompleted())
			{
				GameManager.BackToMenu();
			}
		}
		// A score is submitted only when it rises above the last submitted value.
		if (this.submittedScore < GameManager.currentScore)
		{
			CustomPlayGameServices.SubmitScore(GameManager.currentScore);
			this.submittedScore = GameManager.currentScore;
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the maximum, so type starts as 0 to 3 with equal odds, and a
	/// 3 is re-rolled to 0 or 1 six times in ten. Overall the bonus submarine comes 10% of the
	/// time, types 0 and 1 32.5% each and type 2 25%. Mini-boss levels always spawn boss_5.
	/// </summary>
	public virtual void GenerateSubmarine()
	{
		if (Simulator.SUBMARINES_ACTIVES < Simulator.SUBMARINES_AT_ONCE_LIMIT)
		{
			if (Simulator.SUBMARINES_GENERATED < Simulator.SUBMARINES_LEVEL_LIMIT)
			{
				GameObject gameObject = null;
				int type = UnityEngine.Random.Range(0, 4);
				if (this.isMiniBossLevel)
				{
					type = 4;
				}
				if (type == 3)
				{
					if (UnityEngine.Random.Range(0, 10) < 6)
					{
						type = UnityEngine.Random.Range(0, 2);
					}
				}
				if (type == 0)
				{
					Simulator.SUBMARINES_ACTIVES++;
					Simulator.SUBMARINES_GENERATED++;
					gameObject = (GameObject)UnityEngine.Object.Instantiate(this.submarine_0, new Vector3(this.GetSubmarineX(this.submarine_0), this.GetSubmarineY(), (float)0), Quaternion.identity);
				}
				else if (type == 1)
				{
					Simulator.SUBMARINES_ACTIVES++;
					Simulator.SUBMARINES_GENERATED++;
					gameObject = (GameObject)UnityEngine.Object.Instantiate(this.submarine_1, new Vector3(this.GetSubmarineX(this.submarine_1), this.GetSubmarineY(), (float)0), Quaternion.identity);
				}
				else if (type == 2)
				{
					Simulator.SUBMARINES_ACTIVES++;
					Simulator.SUBMARINES_GENERATED++;
					gameObject = (GameObject)UnityEngine.Object.Instantiate(this.submarine_2, new Vector3(this.GetSubmarineX(this.submarine_2), this.GetSubmarineY(), (float)0), Quaternion.identity);
				}
				else if (type == 3)
				{
					Simulator.SUBMARINES_ACTIVES++;
					Simulator.SUBMARINES_GENERATED++;
					gameObject = (GameObject)UnityEngine.Object.Instantiate(this.submarine_bonus, new Vector3(this.GetSubmarineX(this.submarine_bonus), this.GetSubmarineY(), (float)0), Quaternion.identity);
				}
				else if (type == 4)
				{
					Simulator.SUBMARINES_ACTIVES++;
					Simulator.SUBMARINES_GENERATED++;
					gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_5, new Vector3(this.GetSubmarineX(this.boss_5), this.GetSubmarineY(), (float)0), Quaternion.identity);
				}
				// Each spawned prefab is turned 180 degrees about y.
				gameObject.transform.Rotate((float)0, (float)180, (float)0);
			}
		}
	}

	/// <summary>
	/// Spawns the prefab matching bossLevel on the lowest lane, way_2_Y, on a random side.
	/// </summary>
	public virtual void GenerateBoss()
	{
		GameObject gameObject = null;
		int num = this.bossLevel;
		if (num != 1)
		{
			if (num != 2)
			{
				if (num != 3)
				{
					if (num != 4)
					{
						if (num != 5)
						{
							if (num != 6)
							{
								if (num != 7)
								{
									if (num != 8)
									{
										if (num != 9)
										{
											if (num == 10)
											{
												gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_10, new Vector3(this.GetSubmarineX(this.boss_10), this.way_2_Y, (float)0), Quaternion.identity);
											}
										}
										else
										{
											gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_9, new Vector3(this.GetSubmarineX(this.boss_9), this.way_2_Y, (float)0), Quaternion.identity);
										}
									}
									else
									{
										gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_8, new Vector3(this.GetSubmarineX(this.boss_8), this.way_2_Y, (float)0), Quaternion.identity);
									}
								}
								else
								{
									gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_7, new Vector3(this.GetSubmarineX(this.boss_7), this.way_2_Y, (float)0), Quaternion.identity);
								}
							}
							else
							{
								gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_6, new Vector3(this.GetSubmarineX(this.boss_6), this.way_2_Y, (float)0), Quaternion.identity);
							}
						}
						else
						{
							gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_5, new Vector3(this.GetSubmarineX(this.boss_5), this.way_2_Y, (float)0), Quaternion.identity);
						}
					}
					else
					{
						gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_4, new Vector3(this.GetSubmarineX(this.boss_4), this.way_2_Y, (float)0), Quaternion.identity);
					}
				}
				else
				{
					gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_3, new Vector3(this.GetSubmarineX(this.boss_3), this.way_2_Y, (float)0), Quaternion.identity);
				}
			}
			else
			{
				gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_2, new Vector3(this.GetSubmarineX(this.boss_2), this.way_2_Y, (float)0), Quaternion.identity);
			}
		}
		else
		{
			gameObject = (GameObject)UnityEngine.Object.Instantiate(this.boss_1, new Vector3(this.GetSubmarineX(this.boss_1), this.way_2_Y, (float)0), Quaternion.identity);
		}
		gameObject.transform.Rotate((float)0, (float)180, (float)0);
	}

	/// <summary>
	/// Picks side 0 or 1 with equal odds and places the object beyond plus or minus 10 by the
	/// prefab's renderer width, truncated to an int. For example, a width of 3.7 on the left gives
	/// -13.
	/// </summary>
	public virtual float GetSubmarineX(GameObject objectRef)
	{
		int side = UnityEngine.Random.Range(Simulator.SIDE_LEFT, Simulator.SIDE_RIGHT + 1);
		int width = (int)(objectRef.GetComponent<Renderer>().bounds.max.x - objectRef.GetComponent<Renderer>().bounds.min.x);
		return side == Simulator.SIDE_LEFT ? this.sideLeft - width : this.sideRight + width;
	}

	/// <summary>
	/// This is the float overload of Random.Range, so any height from 0.25 to 3 inclusive can come
	/// out.
	/// </summary>
	public virtual float GetSubmarineY()
	{
		return UnityEngine.Random.Range(this.way_2_Y, this.way_0_Y);
	}

	/// <summary>
	/// Both request methods set requestFinishLevel at once, which keeps CheckFinalLevel from
	/// scheduling SaveProgress again. The state change itself waits 2 seconds here or 8 seconds in
	/// FinishLevel's case.
	/// </summary>
	public virtual void RequestSaveProgress()
	{
		this.requestFinishLevel = true;
		this.Invoke("SaveProgress", (float)2);
	}

	public virtual void RequestFinishLevel()
	{
		this.requestFinishLevel = true;
		this.Invoke("FinishLevel", (float)8);
	}

	public virtual void FinishLevel()
	{
		GraphicsInterface.showPerfect = false;
		this.requestFinishLevel = true;
		Simulator.state = Simulator.STATE_NEXT_LEVEL;
	}

	public virtual void SaveProgress()
	{
		GraphicsInterface.showPerfect = false;
		Simulator.state = Simulator.STATE_SAVE_PROGRESS;
	}

	/// <summary>
	/// Runs every frame while playing. Once SUBMARINES_DEFEATED equals the level limit, the perfect
	/// banner is set once and, if the level stayed perfect, desireScore is doubled once. Completion
	/// then waits until currentScore equals desireScore exactly; for example, if desireScore is 100
	/// when the last submarine falls, a perfect level raises it to 200.
	/// </summary>
	public virtual void CheckFinalLevel()
	{
		if (Simulator.SUBMARINES_LEVEL_LIMIT == Simulator.SUBMARINES_DEFEATED)
		{
			if (Simulator.state == Simulator.STATE_PLAYING && !this.showedPerfect)
			{
				GraphicsInterface.showPerfect = Simulator.IS_PERFECT;
				this.showedPerfect = true;
			}
			if (Simulator.IS_PERFECT && !this.scoreDuplication)
			{
				this.scoreDuplication = true;
				Simulator.desireScore *= 2;
			}
			if (Simulator.desireScore == GameManager.currentScore)
			{
				// The completion jingle plays only once per level.
				if (!this.playedLevelCompleted)
				{
					MusicManager.PlayOnce(SoundsLibrary.LEVEL_COMPLETED);
					this.playedLevelCompleted = true;
				}
				// Normal levels move to the next level after 8 seconds; boss levels enter
				// STATE_SAVE_PROGRESS after 2 seconds.
				if (!this.isBossLevel)
				{
					this.RequestFinishLevel();
				}
				else
				{
					if (!this.requestFinishLevel)
					{
						this.RequestSaveProgress();
					}
				}
			}
		}
	}

	/// <summary>
	/// Marks the ship as dead and shows game over; both branches call Retry after 4 seconds.
	/// </summary>
	public virtual void ShipDeath()
	{
		Simulator.SHIP_ALIVE = false;
		GraphicsInterface.showGameOver = true;
		if (GameManager.currentScore > GameManager.rankedScore)
		{
			this.Invoke("Retry", (float)4);
		}
		else
		{
			this.Invoke("Retry", (float)4);
		}
	}

	public virtual void Post()
	{
		GraphicsInterface.showGameOver = false;
		Simulator.state = Simulator.STATE_POST;
	}

	public virtual void Retry()
	{
		GraphicsInterface.showGameOver = false;
		Simulator.state = Simulator.STATE_RETRY;
	}

	/// <summary>
	/// Achievements are checked while the state is still STATE_NEXT_LEVEL and before
	/// GameManager.NextLevel, so the rank checks see the level just finished.
	/// </summary>
	public virtual void NextLevel()
	{
		if (this.allowCheckAchievement)
		{
			this.CheckAchievement();
		}
		GameManager.NextLevel();
	}

	/// <summary>
	/// At most one achievement unlocks per call because of the else-if chain, and the rest wait for
	/// a later call. Each unlock is stored in PlayerPrefs as 1 and in the static Achievement flag,
	/// which stops it from repeating.
	/// </summary>
	public virtual void CheckAchievement()
	{
		bool unlocked = false;
		// Rank achievements are checked only on the level-change path, for levels 50, 100, 150,
		// 200 and 250.
		if (Simulator.state == Simulator.STATE_NEXT_LEVEL)
		{
			if (!Achievement.UNL_LIEUTENANT && GameManager.currentLevel == 50)
			{
				PlayerPrefs.SetInt("UNL_LIEUTENANT", 1);
				unlocked = true;
				Achievement.UNL_LIEUTENANT = true;
			}
			else
			{
				if (!Achievement.UNL_COMMANDER && GameManager.currentLevel == 100)
				{
					PlayerPrefs.SetInt("UNL_COMMANDER", 1);
					unlocked = true;
					Achievement.UNL_COMMANDER = true;
				}
				else
				{
					if (!Achievement.UNL_CAPTAIN && GameManager.currentLevel == 150)
					{
						PlayerPrefs.SetInt("UNL_CAPTAIN", 1);
						unlocked = true;
						Achievement.UNL_CAPTAIN = true;
					}
					else
					{
						if (!Achievement.UNL_V_ALMIRANT && GameManager.currentLevel == 200)
						{
							PlayerPrefs.SetInt("UNL_V_ALMIRANT", 1);
							unlocked = true;
							Achievement.UNL_V_ALMIRANT = true;
						}
						else
						{
							if (!Achievement.UNL_ALMIRANT && GameManager.currentLevel == 250)
							{
								PlayerPrefs.SetInt("UNL_ALMIRANT", 1);
								unlocked = true;
								Achievement.UNL_ALMIRANT = true;
							}
						}
					}
				}
			}
		}
		else if (Simulator.state == Simulator.STATE_PLAYING)
		{
			// In-play achievements are skipped when Config.LITE_VERSION is true.
			bool flag9 = !Config.LITE_VERSION;
			if (flag9)
			{
				// This measures lives gained during the level, for example entering with 3 and now
				// holding 5.
				if (!Achievement.UNL_GLORIOUS && GameManager.currentLifes - this.initialLifesThisLevel >= 2)
				{
					PlayerPrefs.SetInt("UNL_GLORIOUS", 1);
					unlocked = true;
					Achievement.UNL_GLORIOUS = true;
				}
				else
				{
					// MR_ACCURACY_1 is tested first, so if SCORE_BONUS is already 20 or more,
					// ACCURACY_1 unlocks on one call and ACCURACY_2 on the next.
					if (!Achievement.UNL_MR_ACCURACY_1 && Simulator.SCORE_BONUS >= 10)
					{
						PlayerPrefs.SetInt("UNL_MR_ACCURACY_1", 1);
						unlocked = true;
						Achievement.UNL_MR_ACCURACY_1 = true;
					}
					else
					{
						if (!Achievement.UNL_MR_ACCURACY_2 && Simulator.SCORE_BONUS >= 20)
						{
							PlayerPrefs.SetInt("UNL_MR_ACCURACY_2", 1);
							unlocked = true;
							Achievement.UNL_MR_ACCURACY_2 = true;
						}
						else
						{
							if (!Achievement.UNL_SHIELD && Simulator.NUCLEAR_DESTROYED >= 3)
							{
								PlayerPrefs.SetInt("UNL_SHIELD", 1);
								unlocked = true;
								Achievement.UNL_SHIELD = true;
							}
							else
							{
								if (!Achievement.UNL_COUNTER && Simulator.COUNTER_EFFECTIVE >= 10)
								{
									PlayerPrefs.SetInt("UNL_COUNTER", 1);
									unlocked = true;
									Achievement.UNL_COUNTER = true;
								}
							}
						}
					}
				}
			}
		}
		if (unlocked)
		{
			EffectManager.PlaySound(SoundsLibrary.ACHIEVEMENT);
		}
	}

	public virtual void Main()
	{
	}
}
