/*
 * Runs a level's HUD and its pause, level-cleared and game-over panels with Unity's immediate-mode
 * GUI. Start resets the per-run state and the Pause, GameOver and LevelClear PlayerPrefs flags.
 * Update pulls health and score back from PlayerPrefs every frame, so values written into those
 * prefs elsewhere reach this script, and it handles the Escape pause toggle. OnGUI then picks
 * which panel to draw from those values and the CompleteBool pref. Pausing, clearing a level or
 * dying freezes play by setting Time.timeScale to 0, and every dialog button sets it back to 1
 * before it resumes or loads a scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameController : MonoBehaviour
{
    public float currentHealth;
    public AudioClip music;
    private int btnHealthX;
    private int btnHealthY;
    private int btnHealthWidth;
    private int btnHealthHeight;
    private float pH1;
    private float pH;
    private bool firstTime;
    private bool firstTime2;
    public Texture clockBG;
    public Texture clockFG;
    [NonSerialized]
    public static float playerHealth;
    [NonSerialized]
    public static bool isPause;
    [NonSerialized]
    public static bool isPlayerDestroyed;
    public Texture texBG;
    public Texture pause;
    public Texture gameOver;
    public Texture Blood;
    public Texture ammo;
    public GameObject playerdeactivate;
    [NonSerialized]
    public static int Score;
    public int BestScore;
    public GUISkin guiSkin;
    public GameObject Disable_Control;
    private bool deathTrue;
    public Texture clockFG1;
    public Texture clockFG2;
    private float endValue;
    public Texture levelCleared;
    private bool Level_Ad;
    private bool missionCompleted;
    public Texture caution;
    private bool cautionBool;
    public bool CompleteAd;
    public bool GameOverAd;
    public bool PauseAd;

    [NonSerialized]
    public static bool Pause_Ad = true;
    [NonSerialized]
    public static bool Deatth_Ad = true;

    /// <summary>
    /// Sets defaults before Unity calls Start; Level_Ad and firstTime are not read anywhere in this
    /// class.
    /// </summary>
    public GameController()
    {
        pH1 = 800;
        firstTime = true;
        Level_Ad = true;
    }

    public virtual void Start()
    {
        // Google Analytics integration
        if (Application.loadedLevel == 2)
        {
            if (GoogleAnalyticsV3.instance)
                GoogleAnalyticsV3.instance.LogScreen("Level1");
        }
        else if (Application.loadedLevel == 3)
        {
            if (GoogleAnalyticsV3.instance)
                GoogleAnalyticsV3.instance.LogScreen("Level2");
        }

        // Ad flags reset
        CompleteAd = true;
        // Start runs again on every scene reload, so re-arming these guards lets each new run
        // write its Pause, GameOver and LevelClear flags once more.
        GameOverAd = true;
        playerdeactivate.SetActive(true);
        PauseAd = true;
        cautionBool = true;

        // Clears the event flags this class raises in OnGUI, so a reloaded scene starts with all
        // three at 0.
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("LevelClear", 0);

        Disable_Control.SetActive(true);
        isPlayerDestroyed = false;
        // A reload coming from a frozen dialog would otherwise keep the previous scene's
        // timeScale; forcing 1 here makes each run start unfrozen.
        Time.timeScale = 1;

        Score = 0;
        BestScore = PlayerPrefs.GetInt("BestScore");
        PlayerPrefs.SetInt("PScore", Score);
        isPause = false;
        playerHealth = 1000;
        // Writing 1000 before the first Update matters, because Update overwrites playerHealth
        // from this pref on every frame.
        PlayerPrefs.SetFloat("pHealth", playerHealth);
        currentHealth = 1000;
        // The health sizes and position set here are not read in OnGUI, which computes its own
        // rectangles from Screen size.
        btnHealthWidth = (int)(Screen.height * 2.3f);
        btnHealthHeight = (int)(Screen.height * 0.14f);
        btnHealthX = Screen.width * 0;
        btnHealthY = Screen.height * 0;
        missionCompleted = false;
    }

    public virtual void Update()
    {
        // Health and score are pulled from PlayerPrefs each frame rather than kept locally, so any
        // value written into pHealth or PScore shows up here on the next frame.
        playerHealth = PlayerPrefs.GetFloat("pHealth");
        Score = PlayerPrefs.GetInt("PScore");

        Debug.Log("The distance between the player and the target is " + PlayerPrefs.GetFloat("DistanceTarget"));

        // These two assignments are not written back to pHealth, so the read at the top of the
        // next Update takes the pref value again.
        if (PlayerPrefs.GetInt("Health") == 1)
        {
            currentHealth = 1000;
            playerHealth = 1000;
            Debug.Log("Health Completed");
        }

        // Pause toggle with ESC key
        if (Input.GetKeyDown(KeyCode.Escape) && playerHealth > 0)
        {
            isPause = !isPause;

            if (isPause)
            {
                playerdeactivate.SetActive(false);
                // Silences all audio through the listener as well as disabling this object's
                // AudioSource; the HUD pause button further down only does the latter.
                AudioListener.volume = 0;
                Time.timeScale = 0;
                audio.enabled = false;
            }
            else
            {
                playerdeactivate.SetActive(true);
                AudioListener.volume = 1f;
                Disable_Control.SetActive(true);
                Time.timeScale = 1;
                audio.enabled = true;
            }
        }
    }

    public virtual void OnGUI()
    {
        // Dialog panels slide from their resting place towards the left edge
        float slideTarget = -0.5f;
        float slideStep = Time.smoothDeltaTime;
        // The lerp factor is this frame's smoothed delta, so the x position is recomputed each
        // frame and does not accumulate: with a 0.02 s delta it is 0.08 + (-0.58 × 0.02) ≈ 0.068
        // of the screen width.
        Rect panelRect = new Rect(Screen.width * Mathf.Lerp(0.08f, slideTarget, slideStep), Screen.height * 0.12f, Screen.width * 0.85f, Screen.height * 0.7f);
        float buttonY = Screen.height * 0.38f;
        float buttonWidth = Screen.width * 0.1745f;
        float buttonHeight = Screen.height * 0.28f;

        // Level cleared dialog, first level
        if (Application.loadedLevelName == "Level1" && PlayerPrefs.GetInt("CompleteBool") == 1)
        {
            missionCompleted = true;
            Time.timeScale = 0;
            playerdeactivate.SetActive(false);
            Disable_Control.SetActive(false);
            // CompleteAd limits the LevelClear write to once per scene load, even though this
            // block runs on every GUI call.
            if (CompleteAd)
            {
                Debug.Log("The Complete ad is here");
                PlayerPrefs.SetInt("LevelClear", 1);
                CompleteAd = false;
            }
            Debug.Log("the level is completed");
            GUI.DrawTexture(panelRect, levelCleared);

            // Next level
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.16f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[26]))
            {
                AudioListener.volume = 1f;
                Time.timeScale = 1;
                audio.enabled = true;
                Disable_Control.SetActive(true);
                Application.LoadLevel(3);
            }

            // Retry
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.41f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[12]))
            {
                AudioListener.volume = 1f;
                missionCompleted = false;
                playerdeactivate.SetActive(true);
                Disable_Control.SetActive(true);
                Time.timeScale = 1;
                Score = 0;
                // Load only starts the device activity indicator; LoadLevel on the following line
                // reloads the current scene index, and Start then resets score, health and flags.
                StartCoroutine(Load());
                Time.timeScale = 1;
                audio.enabled = true;
                Application.LoadLevel(Application.loadedLevel);
            }

            // Main menu
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.66f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[14]))
            {
                StartCoroutine(Load());
                Time.timeScale = 1;
                audio.enabled = true;
                Application.LoadLevel(1);
            }
        }

        // Level cleared dialog, second level
        if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt("CompleteBool") == 1)
        {
            missionCompleted = true;
            Time.timeScale = 0;
            playerdeactivate.SetActive(false);
            Disable_Control.SetActive(false);
            if (CompleteAd)
            {
                Debug.Log("The Complete ad is here");
                PlayerPrefs.SetInt("LevelClear", 1);
                CompleteAd = false;
            }
            Debug.Log("the level is completed");
            GUI.DrawTexture(panelRect, levelCleared);

            // Retry
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.25f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[12]))
            {
                missionCompleted = false;
                playerdeactivate.SetActive(true);
                Disable_Control.SetActive(true);
                AudioListener.volume = 1f;
                Score = 0;
                StartCoroutine(Load());
                Time.timeScale = 1;
                audio.enabled = true;
                Application.LoadLevel(Application.loadedLevel);
            }

            // Main menu
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.6f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[14]))
            {
                StartCoroutine(Load());
                Time.timeScale = 1;
                audio.enabled = true;
                Application.LoadLevel(1);
            }
        }

        // Damage flash
        if (StaticEnemyAI.isDrawBloodTexture || SniperEnemyAI.isDrawBloodTexture1)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Blood);
            Invoke("DelayIt", 0.3f);
        }

        GUI.skin = guiSkin;
        // The label font scales with screen width, so a 1280-pixel-wide screen gets a 32-point
        // font.
        guiSkin.customStyles[0].fontSize = Screen.width / 40;

        // HUD
        if (!isPause && playerHealth > 0)
        {
            if (!missionCompleted)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.025f, Screen.width * 0.75f, Screen.height * 0.1f), clockBG);
                GUI.DrawTexture(new Rect(Screen.width * 0.14f, Screen.height * 0.0525f, Screen.width * 0.27f, Screen.height * 0.046f), clockFG2);
                // One segment is drawn per 83 health, counting from 0 up to and including
                // health/83, so full health of 1000 gives 1000/83 ≈ 12.05 and 13 segments, while
                // any health above 0 draws at least segment 0.
                for (int segment = 0; segment <= playerHealth / 83; segment++)
                {
                    // Segments step 0.019863 of the screen width but are 0.27/8 ≈ 0.034 wide, so
                    // neighbouring segments overlap.
                    GUI.DrawTexture(new Rect(Screen.width * (0.14f + 0.019863013f * segment), Screen.height * 0.0525f, Screen.width * 0.27f / 8, Screen.height * 0.046f), clockFG);
                }
            }

            if (!missionCompleted)
            {
                // This pause button freezes time and disables the AudioSource but leaves
                // AudioListener.volume unchanged, unlike the Escape path in Update.
                if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.025f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[11]))
                {
                    playerdeactivate.SetActive(false);
                    isPause = true;
                    audio.enabled = false;
                    Time.timeScale = 0;
                }

                // The ammo count is hidden once the MissionCompleted1 pref is nonzero.
                if (PlayerPrefs.GetInt("MissionCompleted1") == 0)
                {
                    GUI.Label(new Rect(Screen.width * 0.585f, Screen.height * 0.046f, Screen.width * 0.36f, Screen.height * 0.2f), "" + GunJS.bulletCount, guiSkin.customStyles[0]);
                    GUI.Label(new Rect(Screen.width * 0.62f, Screen.height * 0.046f, Screen.width * 0.36f, Screen.height * 0.2f), "/", guiSkin.customStyles[0]);
                    GUI.Label(new Rect(Screen.width * 0.635f, Screen.height * 0.046f, Screen.width * 0.36f, Screen.height * 0.2f), "" + GunJS.bulletCapacity, guiSkin.customStyles[0]);
                }
            }
        }

        // Pause dialog
        if (isPause)
        {
            // PauseAd is set back to true only by Resume, so each separate pause writes the Pause
            // flag once.
            if (PauseAd)
            {
                Debug.Log("The pause ad is here");
                PlayerPrefs.SetInt("Pause", 1);
                PauseAd = false;
            }
            // The pause panel hides Disable_Control each GUI call while paused, and Resume shows
            // it again.
            Disable_Control.SetActive(false);
            GUI.DrawTexture(panelRect, pause);

            // Resume
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.16f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[13]))
            {
                AudioListener.volume = 1f;
                isPause = false;
                PauseAd = true;
                Time.timeScale = 1;
                audio.enabled = true;
                Disable_Control.SetActive(true);
                playerdeactivate.SetActive(true);
            }

            // Retry
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.41f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[12]))
            {
                AudioListener.volume = 1f;
                Score = 0;
                StartCoroutine(Load());
                Time.timeScale = 1;
                audio.enabled = true;
                isPause = false;
                Application.LoadLevel(Application.loadedLevel);
            }

            // Main menu
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.66f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[14]))
            {
                StartCoroutine(Load());
                Time.timeScale = 1;
                audio.enabled = true;
                isPause = false;
                Application.LoadLevel(1);
            }
        }

        // Game over dialog
        if (playerHealth <= 0)
        {
            playerdeactivate.SetActive(false);
            if (GameOverAd)
            {
                Debug.Log("The gameover ad is here");
                PlayerPrefs.SetInt("GameOver", 1);
                GameOverAd = false;
            }
            Deatth_Ad = true;
            Time.timeScale = 0;
            audio.enabled = false;
            // The best score is only written when beaten, and Save flushes it to storage right
            // away instead of waiting for the application to quit.
            if (Score > BestScore)
            {
                BestScore = Score;
                PlayerPrefs.SetInt("BestScore", BestScore);
                PlayerPrefs.Save();
            }
            // Stays true until Start clears it on the next scene load.
            isPlayerDestroyed = true;
            Disable_Control.SetActive(false);
            GUI.DrawTexture(panelRect, gameOver);

            // Retry
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.25f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[12]))
            {
                Time.timeScale = 1;
                audio.enabled = true;
                playerdeactivate.SetActive(true);
                StartCoroutine(Load());
                isPause = false;
                // Score is not cleared here; Start sets it back to 0 after the reload.
                Application.LoadLevel(Application.loadedLevel);
                Disable_Control.SetActive(true);
            }

            // Main menu
            if (GUI.Button(new Rect(Screen.width * Mathf.Lerp(0.6f, slideTarget, slideStep), buttonY, buttonWidth, buttonHeight), string.Empty, guiSkin.customStyles[14]))
            {
                Time.timeScale = 1;
                audio.enabled = true;
                StartCoroutine(Load());
                Application.LoadLevel(1);
            }
        }
    }

    /// <summary>
    /// Invoked 0.3 s after the damage overlay is drawn; it clears the flags that OnGUI checks,
    /// which ends the overlay.
    /// </summary>
    public virtual void DelayIt()
    {
        StaticEnemyAI.isDrawBloodTexture = false;
        SniperEnemyAI.isDrawBloodTexture1 = false;
    }

    public virtual void DrawPauseDialog()
    {
    }

    /// <summary>
    /// Starts the large Android activity indicator and ends after a single zero-length wait;
    /// StopActivityIndicator is never called in this class.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }

    public virtual void Main() { }
}
