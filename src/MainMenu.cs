/*
 * Runs the main menu scene. Start initializes the game, text and window managers, sets the menu
 * texts and schedules the canvas to appear after two seconds. Update drives a state machine: first
 * the phase driven by FadeOff, then an idle phase where the options panel settles under simulated
 * gravity, and once onFadeOn is set a FadeOn phase that ends by loading the level scene. The start
 * and continue handlers call GameManager and set onFadeOn to hand control to that last phase. A
 * credits window drawn in OnGUI scrolls by an offset that ButtonDown and ButtonDrag update.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
  public GUITextureControl fade;
  public GUITextControl loading;
  public GUITextControl levelInfo;
  public GUIStyle style;
  public GUISkin skin;
  public ButtonCustomized buttonOpenFeint;
  public Text startText;
  public GameObject continueGroupOn;
  public Text scoresText;
  public Text continueText;
  public GameObject canvasMenu;
  private bool onFadeOff;
  private bool onFadeOn;
  private bool showLoading;
  private int toolbarInt;
  private string[] toolbarStrings;
  private float initOptionsY;
  private float finalOptionsY;
  private float currentOptionsY;
  private float impulse;
  private float currentImpulse;
  private float speedY;
  private float grav;
  private float friction;
  private bool optionsEnabled;
  private bool musicPlaying;
  private bool showingCredits;
  private int creditsModY;
  private int creditsCurrentY;
  private Vector3 mousePosition;
  private GUIContent contentCredits;
  private float textHeight;
  private float creditsLimit;
  private float creditsWindowVisible;
  public ButtonCustomized fullGameBanner;
  public float vSbarValue;

  public MainMenu()
  {
    // These use integer division on Screen.height. At 800 pixels the panel starts at -80 and
    // settles at 20.
    this.initOptionsY = -Screen.height / 10;
    this.finalOptionsY = Screen.height / 40;
  }

  public void Start()
  {
    this.canvasMenu.SetActive(false);
    GameManager.Initialize();
    TextLibrary.Initialize();
    WindowManager.Initialize();
    this.onFadeOff = true;
    this.onFadeOn = false;
    this.showLoading = false;
    this.showingCredits = false;
    // The credits scroll margin is 10 percent of the credits window height.
    this.creditsWindowVisible = 10f * WindowManager.rectImageAndTextWindow.height / 100f;
    this.startText.text = TextLibrary.GetString(TextLibrary.TEXT_PLAY);
    this.continueText.text = TextLibrary.GetString(TextLibrary.TEXT_CONTINUE);
    this.scoresText.text = TextLibrary.GetString(TextLibrary.TEXT_SCORES);
    this.continueGroupOn.SetActive(GameManager.allowContinue);
    this.currentOptionsY = this.initOptionsY;
    this.impulse = 8f;
    this.currentImpulse = 0.0f;
    this.speedY = 0.2f;
    this.grav = 0.5f;
    this.friction = 0.8f;
    this.optionsEnabled = false;
    this.loading.Initialize();
    this.loading.Invisible();
    this.levelInfo.Invisible();
    // Options stay disabled, and the canvas hidden, until OptionsEnabled runs two seconds later.
    this.Invoke("OptionsEnabled", 2f);
    this.creditsCurrentY = 0;
    this.fullGameBanner.Initialize((Texture2D) Resources.Load("fullGameBanner", typeof (Texture2D)));
    // The banner's first location is the centred position shifted one screen width to the right.
    this.fullGameBanner.SetLocation(new Vector2(Screen.width / 2f - WindowManager.rectFullGameBanner.width / 2f + Screen.width, Screen.height / 2f - WindowManager.rectFullGameBanner.height / 2f), new Vector2(Screen.width / 2f - WindowManager.rectFullGameBanner.width / 2f, Screen.height / 2f - WindowManager.rectFullGameBanner.height / 2f));
    this.fullGameBanner.SetDimension(WindowManager.rectFullGameBanner.width, WindowManager.rectFullGameBanner.height);
    if (Config.LITE_VERSION)
    {
      // The lite build shows the banner from two to ten seconds after start.
      this.Invoke("EnterBanner", 2f);
      this.Invoke("ExitBanner", 10f);
    }
    // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on.
    Screen.sleepTimeout = -1;
  }

  public void EnterBanner()
  {
    this.fullGameBanner.ButtonEnter();
  }

  public void ExitBanner()
  {
    this.fullGameBanner.ButtonExit();
  }

  public void LaunchNewGame()
  {
    GameManager.NewGame();
    this.onFadeOn = true;
  }

  public void LaunchSavedGame()
  {
    GameManager.LoadGame();
    this.onFadeOn = true;
  }

  public void LaunchMoreGames()
  {
    Application.OpenURL(GameManager.URL_DIGITAL_STORE);
  }

  public void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
      Application.Quit();
    // The flag starts the menu music once instead of restarting it every frame.
    if (!this.musicPlaying)
    {
      MusicManager.Play(SoundsLibrary.MUSIC_MAIN_MENU);
      this.musicPlaying = true;
    }
    // Only one branch runs per frame. The first fade must finish before anything else runs, and
    // once onFadeOn is set the idle options branch stops.
    if (this.onFadeOff)
    {
      if (this.fade.IsFadeOffCompleted())
      {
        this.onFadeOff = false;
      }
      else
      {
        this.fade.FadeOff();
      }
    }
    else if (this.onFadeOn)
    {
      if (this.fade.IsFadeOnCompleted())
      {
        // The level loads only after the fade completes, by which time NewGame or LoadGame has
        // already run in the click handler.
        Application.LoadLevel(GameManager.LOAD_LEVELS);
      }
      else
      {
        this.levelInfo.SetText(TextLibrary.GetString(TextLibrary.TEXT_LEVEL) + " " + GameManager.currentLevel);
        this.loading.Visible();
        this.levelInfo.Visible();
        // During the final fade the panel moves up, with its speed growing by twice the gravity
        // each frame.
        this.currentOptionsY = this.currentOptionsY - this.speedY;
        this.speedY = this.speedY + this.grav * 2f;
        this.fade.FadeOn();
      }
    }
    else if (!this.onFadeOn && this.optionsEnabled)
    {
      // The panel falls toward finalOptionsY. With speedY 0.2 and grav 0.5 the steps are 0.2, 0.7,
      // 1.2 and so on, minus an impulse that decays by friction. Once the position passes the
      // target it is snapped onto it.
      if (this.currentOptionsY < this.finalOptionsY)
      {
        this.currentOptionsY = this.currentOptionsY - this.currentImpulse;
        this.currentImpulse = this.currentImpulse * this.friction;
        this.currentOptionsY = this.currentOptionsY + this.speedY;
        this.speedY = this.speedY + this.grav;
      }
      else
      {
        this.currentOptionsY = this.finalOptionsY;
        this.speedY = 0.0f;
      }
    }
  }

  public void ClickOnStart()
  {
    this.ExitBanner();
    this.LaunchNewGame();
    this.canvasMenu.SetActive(false);
  }

  public void ClickOnContinue()
  {
    // Ignored when allowContinue is false, the same flag that hides the continue group.
    if (!GameManager.allowContinue)
      return;
    this.ExitBanner();
    this.LaunchSavedGame();
    this.canvasMenu.SetActive(false);
  }

  public void ClickOnScores()
  {
    // Signs in first if needed, then requests the leaderboard.
    if (!CustomPlayGameServices.IsSignedIn())
      CustomPlayGameServices.SignIn();
    CustomPlayGameServices.ShowLeaderboard();
  }

  public void OptionsEnabled()
  {
    this.optionsEnabled = true;
    this.canvasMenu.SetActive(true);
  }

  public void ButtonDown()
  {
    // The press position is the reference for the next ButtonDrag delta.
    if (this.showingCredits)
      this.mousePosition = Input.mousePosition;
    // A press on the banner hides it and opens the full game page.
    if (!this.fullGameBanner.CheckHitTexture())
      return;
    this.ExitBanner();
    Application.OpenURL(GameManager.URL_FULL_GAME);
  }

  public void ButtonDrag()
  {
    if (!this.showingCredits)
      return;
    Vector3 currentMousePosition = Input.mousePosition;
    // Screen y grows upward, so dragging up gives a negative delta and moves the text up. The
    // offset is then clamped between -creditsLimit and 0. With a limit of 300, an offset of -290
    // and a 20 pixel drag up, it becomes -310 and is clamped to -300.
    this.creditsModY = (int) (this.mousePosition.y - currentMousePosition.y);
    this.creditsCurrentY += this.creditsModY;
    if (this.creditsCurrentY < -this.creditsLimit)
      this.creditsCurrentY = (int) -this.creditsLimit;
    else if (this.creditsCurrentY > 0)
      this.creditsCurrentY = 0;
    // Resetting the reference means each call applies only the movement since the last one.
    this.mousePosition = Input.mousePosition;
  }

  public void WindowCredits(int windowID)
  {
    GUI.skin = this.skin;
    this.SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
    Rect position = new Rect(WindowManager.rectImageAndTextWindow.x - WindowManager.rectImageAndTextWindow.width / 10f, this.creditsCurrentY, WindowManager.rectImageAndTextWindow.width, this.textHeight);
    GUI.Label(position, TextLibrary.GetString(TextLibrary.TEXT_CREDITS));
    if (GUI.Button(WindowManager.rectButtonClose, WindowManager.closeTexture))
      this.showingCredits = false;
    Rect rect = new Rect(WindowManager.rectImageAndTextWindow.x + WindowManager.rectButtonClose.width / 20f, WindowManager.rectButtonClose.y + WindowManager.rectButtonClose.height / 2f, WindowManager.rectImageAndTextWindow.width / 80f, WindowManager.rectImageAndTextWindow.height - WindowManager.rectButtonClose.height);
    // The scrollbar shows the scroll offset as a value from 0 to creditsLimit.
    GUI.VerticalScrollbar(rect, -this.creditsCurrentY, 0.2f, 0.0f, this.creditsLimit);
  }

  public void OnGUI()
  {
    this.style.font = FontsManager.fonts[FontsManager.FONT_MED];
    if (!this.onFadeOn)
    {
      if (!this.showingCredits)
      {
        // Toolbar indices depend on allowContinue. With it, 0 starts, 1 continues and 2 opens more
        // games; without it, 0 starts and 1 opens more games.
        if (GUI.changed)
        {
          if (GameManager.allowContinue)
          {
            if (this.toolbarInt == 0)
            {
              this.ExitBanner();
              this.LaunchNewGame();
            }
            else if (this.toolbarInt == 1)
            {
              this.ExitBanner();
              this.LaunchSavedGame();
            }
            else if (this.toolbarInt == 2)
            {
              this.ExitBanner();
              this.LaunchMoreGames();
            }
          }
          else
          {
            if (this.toolbarInt == 0)
            {
              this.ExitBanner();
              this.LaunchNewGame();
            }
            else if (this.toolbarInt == 1)
              this.LaunchMoreGames();
          }
        }
      }
      else
      {
        GUI.skin = this.skin;
        GUIContent content = new GUIContent(TextLibrary.GetString(TextLibrary.TEXT_CREDITS));
        this.textHeight = GUI.skin.label.CalcHeight(content, (float) WindowManager.rectImageAndTextWindow.width);
        // When the text fits the window, the limit is just the margin; otherwise it is the text
        // height minus the margin. A 400 pixel window has a 40 pixel margin, so 1000 pixels of
        // text give a limit of 960.
        this.creditsLimit = this.textHeight <= WindowManager.rectImageAndTextWindow.height ? this.creditsWindowVisible : this.textHeight - this.creditsWindowVisible;
        this.SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
        GUI.Window(0, WindowManager.rectImageAndTextWindow, this.WindowCredits, string.Empty);
      }
    }
  }

  /// <summary>
  /// Applies one font from FontsManager to the label, window and button styles of the given skin.
  /// </summary>
  public void SetSkinFont(GUISkin skin, int fontId)
  {
    skin.label.font = FontsManager.fonts[fontId];
    skin.window.font = FontsManager.fonts[fontId];
    skin.button.font = FontsManager.fonts[fontId];
  }
}
