/*
 * Draws the in-game heads-up display and the level's popup windows with Unity's immediate-mode
 * GUI, and drives pausing and game time from them. Start sizes every HUD element from the screen
 * width once. Update runs only while Simulator.state is playing: it handles pause input and
 * animates the score counter, the sliding score box and the dropping icon row. OnGUI reads
 * Simulator.state on each GUI pass to choose between the HUD and one popup window. Each window
 * callback answers by writing a new Simulator.state and restoring Time.timeScale.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class GraphicsInterface : MonoBehaviour
{
    /// <summary>
    /// Initializes the three managers before anything here reads TextLibrary, WindowManager or
    /// GameManager. Layout is scaled from a 480-pixel-wide reference: at Screen.width 960 the scale
    /// is 2, so a 32x32 heart gives icon boxes 108.8 wide and 54.4 high.
    /// </summary>
    public virtual void Start()
    {
        TextLibrary.Initialize();
        WindowManager.Initialize();
        GameManager.Initialize();
        // These flags are static, so they keep their values across scene loads; resetting them
        // here keeps a banner from a previous level off the new one.
        showGameOver = false;
        showBonus = false;
        showPerfect = false;
        // WindowBossInfo indexes this by boss level minus one, so the order LoadAll returns
        // decides which portrait each boss gets.
        bossTextures = Resources.LoadAll("Textures-boss", typeof(Texture2D));
        buttonBack.Initialize((Texture2D)Resources.Load("skip", typeof(Texture2D)));
        float screenScale = Screen.width / 480f;
        textureHeight = GUIHeartTexture.height * 0.85f * screenScale;
        textureWidth = GUIHeartTexture.width * 1.7f * screenScale;
        // Integer division: at width 960 this is 50 + 4 = 54. The icon row starts 20 pixels above
        // the top, and UpdateInterfaceIcons slides it down to finalY, which is 0.
        initX = Screen.width / 19 + 4;
        initY = -20;
        finalY = (int)0.04f;
        // Horizontal step between the three icons, also used to place the score box: at width 960
        // with an icon width of 108.8 it is 24 + 108.8 = 132.8.
        margin = Screen.width / 40 + textureWidth;
        scoreWidth = 21 * Screen.width / 100;
        // The score box starts margin pixels from the right edge (827.2 at width 960) and slides
        // left to the width minus 21 percent, 960 - 201 = 759.
        scoreInitX = Screen.width - margin;
        scoreFinalX = Screen.width - scoreWidth;
        rectScore = new Rect(scoreInitX, 0, scoreWidth, 90);
        rectBonus = new Rect(scoreInitX, 0, scoreWidth, 90);
        // The boss bar is a quarter of the screen wide and a twentieth of that high. At width 960
        // that is 240 by 12, placed at x = 640 - 120 - 40 = 480 and y = 19.2.
        int healthBarWidth = Screen.width / 4;
        int halfHealthBarWidth = healthBarWidth / 2;
        int healthBarHeight = healthBarWidth / 20;
        healthBar = new Rect(2 * Screen.width / 3 - halfHealthBarWidth - halfHealthBarWidth / 3, healthBarHeight * 1.6f, healthBarWidth, healthBarHeight);
        // The first position is 2.3 button widths left of the screen and the second is 2 pixels
        // from the left edge; UpdateScore calls ButtonEnter while the score box is still sliding.
        buttonBack.SetLocation(new Vector2(-2.3f * buttonBack.GetWidth(), Screen.height - buttonBack.GetHeight() / 2), new Vector2(2, Screen.height - buttonBack.GetHeight() - buttonBack.GetHeight() / 10));
    }
    /// <summary>
    /// Each call moves the score box 10 percent of its remaining distance, and the bonus label
    /// follows a ninth of the screen width to its left.
    /// </summary>
    public virtual void UpdateScore()
    {
        if (scoreInitX != scoreFinalX)
        {
            scoreInitX = Mathf.Lerp(scoreInitX, scoreFinalX, 0.1f);
            rectScore.x = scoreInitX;
            rectBonus.x = scoreInitX - Screen.width / 9;
            buttonBack.ButtonEnter();
        }
        // The displayed score catches up with Simulator.desireScore. With a gap above 100 it adds
        // half the gap, so 0 toward 1000 goes 500, 750, 875. With a gap of 100 or less it adds 10
        // per frame, and the clamp keeps a gap such as 4 from overshooting.
        if (GameManager.currentScore < Simulator.desireScore && counter % 1 == 0)
        {
            if (Simulator.desireScore - GameManager.currentScore <= 100)
                GameManager.currentScore += 10;
            else
                GameManager.currentScore += (Simulator.desireScore - GameManager.currentScore) / 2;
            if (GameManager.currentScore > Simulator.desireScore)
                GameManager.currentScore = Simulator.desireScore;
        }
    }
    public virtual void UpdateInterfaceIcons()
    {
        // The cast truncates toward zero, so the row lands exactly on 0. From -20 it goes -18,
        // -16, -14, -12, -10, then by one down to -1, and -0.9 truncates to 0.
        initY = (int)Mathf.Lerp(initY, finalY, 0.1f);
    }
    /// <summary>
    /// In every state other than playing, the score, the icon row and the counter stay frozen and
    /// pause input is ignored.
    /// </summary>
    public virtual void Update()
    {
        if (Simulator.state == Simulator.STATE_PLAYING)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Simulator.state = Simulator.STATE_PAUSED;
                // Time is frozen half a second later rather than at once. TimeScaleZero checks the
                // state again, so choosing No in the pause popup within that half second leaves
                // time running.
                Invoke("TimeScaleZero", 0.5f);
            }
            // GetMouseButton is true on every frame the button is held, not only on the press.
            if (Input.GetMouseButton(0) && buttonBack.CheckHitTexture())
            {
                Simulator.state = Simulator.STATE_PAUSED;
                Invoke("TimeScaleZero", 0.5f);
            }
            // Post-increment compares the old value, so counter cycles through 0 to 10001.
            if (counter++ > 10000)
                counter = 0;
            UpdateScore();
            UpdateInterfaceIcons();
        }
    }
    public virtual void TimeScaleZero()
    {
        if (Simulator.state == Simulator.STATE_PAUSED)
            Time.timeScale = (float)0;
    }
    /// <summary>
    /// Whatever these setters store is replaced by SendChanges on the next OnGUI pass that draws
    /// the HUD.
    /// </summary>
    public virtual void SetLifes(string _lifes)
    {
        numOfLifes = _lifes;
    }
    public virtual void SetCounter(string _counter)
    {
        numOfCounters = _counter;
    }
    public virtual void SetNuclear(string _nuclear)
    {
        numOfNuclears = _nuclear;
    }
    /// <summary>
    /// Refreshes the three counter strings from GameManager each time the HUD is drawn.
    /// </summary>
    public virtual void SendChanges()
    {
        numOfLifes = GetStringCustomized(GameManager.currentLifes);
        numOfCounters = GetStringCustomized(GameManager.currentCounters);
        numOfNuclears = GetStringCustomized(GameManager.currentNuclears);
    }
    public virtual string GetStringCustomized(int num)
    {
        // Pads to two digits: 7 becomes 07, while 12 and 150 stay as they are.
        return num >= 10 ? num.ToString() : "0" + num;
    }
    public virtual void Post()
    {
        Application.OpenURL(GameManager.GenerateScoreString());
    }
    /// <summary>
    /// Popup for the post state, drawn in the larger popup rectangle. Either answer moves on to the
    /// retry popup and restarts time.
    /// </summary>
    public virtual void WindowPost(int windowID)
    {
        GUI.skin = interfaceWindowPopup;
        SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
        GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_POST));
        if (GUI.Button(WindowManager.rectButtonYesBig, TextLibrary.GetString(TextLibrary.TEXT_YES)))
        {
            // The ranked score is set before Post asks GameManager for the score string.
            GameManager.SetRankedScore();
            Post();
            Simulator.state = Simulator.STATE_RETRY;
            Time.timeScale = (float)1;
        }
        if (GUI.Button(WindowManager.rectButtonNoBig, TextLibrary.GetString(TextLibrary.TEXT_NO)))
        {
            Simulator.state = Simulator.STATE_RETRY;
            Time.timeScale = (float)1;
        }
    }
    /// <summary>
    /// Popup for the save-progress state. Both answers finish the level through the simulator,
    /// resume play and request an interstitial ad; only Yes saves first.
    /// </summary>
    public virtual void WindowSave(int windowID)
    {
        GUI.skin = interfaceWindowPopup;
        SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
        GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_SAVE));
        if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES)))
        {
            GameManager.SaveProgress();
            simulator.RequestFinishLevel();
            Time.timeScale = (float)1;
            Simulator.state = Simulator.STATE_PLAYING;
            AdmobLauncherInterstitial.RequestIntesticial();
        }
        if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO)))
        {
            simulator.RequestFinishLevel();
            Time.timeScale = (float)1;
            Simulator.state = Simulator.STATE_PLAYING;
            AdmobLauncherInterstitial.RequestIntesticial();
        }
    }
    /// <summary>
    /// Pause popup: Yes sets the back-to-menu state and No resumes play. Both restore the time
    /// scale that TimeScaleZero set to 0.
    /// </summary>
    public virtual void WindowBackToMenu(int windowID)
    {
        GUI.skin = interfaceWindowPopup;
        SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
        GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_BACK_MENU));
        if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES)))
        {
            Simulator.state = Simulator.STATE_BACK_TO_MENU;
            Time.timeScale = (float)1;
        }
        if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO)))
        {
            Simulator.state = Simulator.STATE_PLAYING;
            Time.timeScale = (float)1;
        }
    }
    public virtual void WindowRetry(int windowID)
    {
        GUI.skin = interfaceWindowPopup;
        SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
        GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_RETRY));
        if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES)))
        {
            // Restores the values the simulator recorded at the start of this level, so the
            // reloaded level starts from them.
            GameManager.currentScore = simulator.initialScoreThisLevel;
            GameManager.currentLifes = simulator.initialLifesThisLevel;
            GameManager.currentCounters = simulator.initialCountersThisLevel;
            GameManager.currentNuclears = simulator.initialNuclearsThisLevel;
            Application.LoadLevel(GameManager.LOAD_LEVELS);
            // Time.timeScale is global and survives the scene load, so it is restored here as
            // well.
            Time.timeScale = (float)1;
        }
        if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO)))
        {
            Simulator.state = Simulator.STATE_BACK_TO_MENU;
            Time.timeScale = (float)1;
        }
    }
    public virtual void WindowBossInfo(int windowID)
    {
        GUI.skin = interfaceBossInfo;
        SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
        // bossLevel counts from 1, so boss 1 uses the first loaded texture and the text id
        // TEXT_FIRST_BOSS_ID + 1. An entry that is not a Texture is converted with the Boo
        // runtime's Coerce.
        object bossTexture = bossTextures[simulator.bossLevel - 1];
        if (!(bossTexture is Texture))
            bossTexture = RuntimeServices.Coerce(bossTexture, typeof(Texture));
        captainTexture = (Texture)bossTexture;
        GUI.DrawTexture(WindowManager.rectImageOnImageAndText, captainTexture, ScaleMode.StretchToFill);
        GUI.Label(WindowManager.rectTextOnImageAndText, TextLibrary.GetString(TextLibrary.TEXT_FIRST_BOSS_ID + simulator.bossLevel));
        // Time is set to 0 on every GUI pass while this window is open; only the close button sets
        // it back to 1 and returns to the playing state.
        Time.timeScale = (float)0;
        if (GUI.Button(WindowManager.rectButtonClose, WindowManager.closeTexture))
        {
            Time.timeScale = (float)1;
            Simulator.state = Simulator.STATE_PLAYING;
        }
    }
    /// <summary>
    /// Unity may call this more than once per frame. Each call draws the HUD first and then at most
    /// one popup over it.
    /// </summary>
    public virtual void OnGUI()
    {
        // The HUD is hidden in the opening, boss-info, next-level and back-to-menu states, and
        // drawn in every other state, including paused and the save, retry and post popups.
        if (Simulator.state != Simulator.STATE_OPENING && Simulator.state != Simulator.STATE_BOSS_INFO && Simulator.state != Simulator.STATE_NEXT_LEVEL && Simulator.state != Simulator.STATE_BACK_TO_MENU)
        {
            SetFont(FontsManager.FONT_SMALL);
            SendChanges();
            GUI.Label(new Rect(initX, initY, textureWidth, textureHeight), new GUIContent(" " + numOfLifes, GUIHeartTexture), style);
            GUI.Label(new Rect(initX + margin, initY, textureWidth, textureHeight), new GUIContent(" " + numOfCounters, GUICounterTexture), style);
            GUI.Label(new Rect(initX + 2 * margin, initY, textureWidth, textureHeight), new GUIContent(" " + numOfNuclears, GUINuclearTexture), style);
            GUI.Label(rectScore, CustomTools.GetScoreDigit(GameManager.currentScore), style);
            if (simulator.isBossLevel)
            {
                // bossHealth is the filled fraction of the bar. With a 240-pixel bar and
                // bossHealth 0.25, 180 pixels are lost and the fill is drawn 60 wide over the full
                // background.
                float lostWidth = healthBar.width * (1 - bossHealth);
                float healthWidth = healthBar.width - lostWidth;
                Rect healthLeft = new Rect(healthBar.x, healthBar.y, healthWidth, healthBar.height);
                GUI.DrawTexture(healthBar, firebarBottom);
                GUI.DrawTexture(healthLeft, firebarScale);
            }
            // The multiplier label, for example x2, shows only for bonuses above 1.
            if (Simulator.SCORE_BONUS > 1)
                GUI.Label(rectBonus, "x" + Simulator.SCORE_BONUS, style);
            if (Simulator.state == Simulator.STATE_PAUSED)
            {
                GUI.skin = interfaceWindowPopup;
                GUI.DrawTexture(WindowManager.rectScreen, blackAlpha, ScaleMode.StretchToFill);
                // Window id 0 is shared with the other popups. Only one is drawn per pass because
                // each depends on a different state.
                GUILayout.Window(0, WindowManager.rectPopupWindow, WindowBackToMenu, string.Empty);
            }
            else
            {
                // The perfect banner takes precedence when both flags are set. Its second line
                // sits 58 percent of the popup's height below the popup's top.
                if (showPerfect)
                {
                    SetFont(FontsManager.FONT_BIG);
                    GUI.Label(WindowManager.rectPopupWindow, TextLibrary.GetString(TextLibrary.TEXT_PERFECT), style);
                    SetFont(FontsManager.FONT_SMALL);
                    GUI.Label(new Rect(WindowManager.rectPopupWindow.x, WindowManager.rectPopupWindow.y + 58 * WindowManager.rectPopupWindow.height / 100, WindowManager.rectPopupWindow.width, WindowManager.rectPopupWindow.height), TextLibrary.GetString(TextLibrary.TEXT_DOUBLE), style);
                }
                else if (showGameOver)
                {
                    SetFont(FontsManager.FONT_BIG);
                    GUI.DrawTexture(WindowManager.rectScreen, blackAlpha, ScaleMode.StretchToFill);
                    GUI.Label(WindowManager.rectPopupWindow, TextLibrary.GetString(TextLibrary.TEXT_GAME_OVER), style);
                }
            }
        }
        // The opening state darkens the screen only on boss levels. States with no branch below
        // draw no popup.
        if (Simulator.state == Simulator.STATE_OPENING)
        {
            if (simulator.isBossLevel)
                GUI.DrawTexture(WindowManager.rectScreen, blackAlpha, ScaleMode.StretchToFill);
        }
        else
        {
            if (Simulator.state == Simulator.STATE_BOSS_INFO)
            {
                GUI.DrawTexture(WindowManager.rectScreen, blackAlpha, ScaleMode.StretchToFill);
                GUI.skin = interfaceBossInfo;
                GUI.Window(0, WindowManager.rectImageAndTextWindow, WindowBossInfo, string.Empty);
            }
            else
            {
                if (Simulator.state == Simulator.STATE_SAVE_PROGRESS)
                {
                    GUI.skin = interfaceWindowPopup;
                    GUI.DrawTexture(WindowManager.rectScreen, blackAlpha, ScaleMode.StretchToFill);
                    GUILayout.Window(0, WindowManager.rectPopupWindow, WindowSave, string.Empty);
                }
                else
                {
                    if (Simulator.state == Simulator.STATE_RETRY)
                    {
                        GUI.skin = interfaceWindowPopup;
                        GUI.DrawTexture(WindowManager.rectScreen, blackAlpha, ScaleMode.StretchToFill);
                        GUILayout.Window(0, WindowManager.rectPopupWindow, WindowRetry, string.Empty);
                    }
                    else
                    {
                        if (Simulator.state == Simulator.STATE_POST)
                        {
                            GUI.skin = interfaceWindowPopup;
                            GUI.DrawTexture(WindowManager.rectScreen, blackAlpha, ScaleMode.StretchToFill);
                            GUILayout.Window(0, WindowManager.rectPopupWindowBig, WindowPost, string.Empty);
                        }
                    }
                }
            }
        }
    }
    public virtual void SetFont(int fontId)
    {
        // Changes the shared style used by every HUD label, so a big heading must be followed by
        // switching back to the small font, as the perfect banner does.
        style.font = FontsManager.fonts[fontId];
    }
    /// <summary>
    /// Writes into the skin asset itself, so the font stays set for every later use of that skin.
    /// </summary>
    public virtual void SetSkinFont(GUISkin skin, int fontId)
    {
        skin.label.font = FontsManager.fonts[fontId];
        skin.window.font = FontsManager.fonts[fontId];
        skin.button.font = FontsManager.fonts[fontId];
    }
    public virtual void Main()
    {
    }
    /// <summary>
    /// Static banner flags read by OnGUI when the game is not paused.
    /// </summary>
    [NonSerialized]
    public static bool showGameOver = false;
    [NonSerialized]
    public static bool showBonus = false;
    /// <summary>
    /// Filled fraction of the boss health bar, drawn only on boss levels; 1 shows a full bar.
    /// </summary>
    [NonSerialized]
    public static float bossHealth = 1;
    [NonSerialized]
    public static bool showPerfect = false;
    public Texture2D GUIHeartTexture;
    public Texture2D GUICounterTexture;
    public Texture2D GUINuclearTexture;
    public GUISkin interfaceBossInfo;
    public GUISkin interfaceWindowPopup;
    public Simulator simulator;
    public Ship ship;
    public ButtonCustomized buttonBack;
    private Texture captainTexture;
    public Texture blackAlpha;
    public Texture firebarBottom;
    public Texture firebarScale;
    public GUIStyle style;
    private float textureHeight;
    private float textureWidth;
    /// <summary>
    /// Pixel position of the icon row; initY moves from -20 toward finalY.
    /// </summary>
    private int initX;
    private int initY;
    private int finalY;
    private float margin;
    private string numOfLifes;
    private string numOfCounters;
    private string numOfNuclears;
    private Rect rectScore;
    private Rect rectBonus;
    /// <summary>
    /// Current x of the score box, moving toward scoreFinalX.
    /// </summary>
    private float scoreInitX;
    private float scoreFinalX;
    private float scoreWidth;
    private int counter;
    /// <summary>
    /// Boss portraits from Resources, indexed by boss level minus one.
    /// </summary>
    private object[] bossTextures;
    private int showBonusCounter = 300000;
    private Rect healthBar;
}
