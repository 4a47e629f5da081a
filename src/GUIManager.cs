/*
 * Runs the menu and in-game UI of a shooter. SetUiPanel shows one panel at a time, while
 * PlayerPrefs holds progress, cash, gun ownership and medals, and scenes are loaded from here.
 * Build index 1 is the menu scene with the chapter, sublevel and gun panels; higher indices are
 * gameplay scenes where panel 2 is the HUD. LevelManager reaches the static instance set in Awake
 * to call OnComplete, which unlocks progress, grades a medal from playerhealth and shows the win
 * panel. A death goes through OnFailed, then either a rewarded-video revive (continuePlaying,
 * watchVideotoRevive) or finallyfailed. Ads and confirmation dialogs go through UIData._Instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GuiManager : MonoBehaviour
{

    /// <summary>
    /// startBanner2 only reads this flag and prints while it is false.
    /// </summary>
    public static bool chkBanner = false;
    public GameObject CanvaceIndicator;
    /// <summary>
    /// Gates the LOADED/LOADFAILED branch of onAppLovinEventReceived, which clears it after one
    /// such event.
    /// </summary>
    private bool IsPreloadingRewardedVideo;
    
    /// <summary>
    /// Awake sets this, so it points at the GuiManager of the current scene; LevelManager and
    /// watchVideotoRevive reach the UI through it.
    /// </summary>
    public static GuiManager instance
    { get; set; }
    public Image loadingImage;
    public bool unityAdsOnce;
    public bool die;
    public GameObject selectBtn, buyBtn;
    public Text gunPriceText;
    public int[] gunPrice;
    /// <summary>
    /// Indexed by panel number in SetUiPanel. The callers here use 0 for the main menu, 1 for
    /// chapter select, 2 for the in-game HUD, 3 for pause, 4 for final failure, 5 for level
    /// complete, 6 for loading, 13–15 for the sublevel panels of chapters 1–3 and 18 for the death
    /// screen.
    /// </summary>
    public GameObject[] uiPanels;
    public Text totalCointText;
    public Text[] totalCointText1;
    public Text totalCoinGunText;
    public GameObject[] EnemyDiscription;
    public Image[] Medals;
    /// <summary>
    /// Clamped to 0–2 by EnemyDetailSwitch, so EnemyDiscription needs at least three entries.
    /// </summary>
    int CurrentEnemy;
    public bool timerStart;
    public float time1;
    public Image timeRemainsImage;
    public GameObject[] LoactionDiscription;
    int CurrentLocation;
    public GameObject[] GunDiscription;
    /// <summary>
    /// Clamped to 0–3 by GunDetailSwitch; it indexes both GunDiscription and gunPrice, so each
    /// needs four entries.
    /// </summary>
    public int CurrentGun;
    public Image Damage;
    public Image Accuracy;
    public Image Range;
    public Text Appversion;
    public Sprite star1;
    public Sprite star2;
    public Sprite star3;
    public GameObject controlManager;
    public GameObject pickButton;
    public int currentpanel;
    /// <summary>
    /// Set by LevelLoad in the same step that sets isloading, so Update only reads it once it has
    /// been assigned.
    /// </summary>
    AsyncOperation loadingProgress;

    public Text healthText;
    public Text ammoText;
    /// <summary>
    /// OnComplete grades the level medal from this value; a revive resets it to 50.
    /// </summary>
    public float playerhealth;

    public FPSPlayer player;
    public GameObject visiblebody;

    public GameObject[] levelButtons;
    public GameObject[] SublevelButtons, SublevelButtons2, SublevelButtons3;
    public bool isloading;
    public bool restarting;

    void Awake()
    {
        // Runs before instance is assigned, so the cash reset for a first launch happens before
        // anything else reads the cash.
        firstTimeGame();
        instance = this;    
    }

    void startBanner2()
    {
        if (!chkBanner)            print("========Banner");
    }

    void Start()
    {
        Appversion.text = "Version : " + Application.version;
        // Build index 1 is the menu scene; the banner check is delayed by one second there.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            Invoke("startBanner2", 1f);
        }
        // Gameplay scenes open on the HUD with the controls enabled.
        if (SceneManager.GetActiveScene().buildIndex > 1)
        {
            SetUiPanel(2);
            controlManager.SetActive(true);
            // Counts gameplay starts upward and caps the counter at 1. For example, -2 becomes -1,
            // then 0, then 1, after which 1 steps to 2 and is set back to 1. The negative starts
            // come from rateus and ratelater.
            if (PlayerPrefs.GetInt("playerPlayedGameOnce") <= 1)
            {
                PlayerPrefs.SetInt("playerPlayedGameOnce", PlayerPrefs.GetInt("playerPlayedGameOnce") + 1);
                if (PlayerPrefs.GetInt("playerPlayedGameOnce") >= 1)
                {
                    PlayerPrefs.SetInt("playerPlayedGameOnce", 1);
                }
            }
        }
        else
        {
            // GotolevelScreen 1 opens the main menu. A value of 2 (set by OnNext at the end of a
            // chapter) opens chapter select once and then falls back to 1. Any other value leaves
            // the panels as the scene has them.
            if (PlayerPrefs.GetInt("GotolevelScreen") == 1)
            {
                SetUiPanel(0);
            }
            else if (PlayerPrefs.GetInt("GotolevelScreen") == 2)
            {
                SetUiPanel(1);
                PlayerPrefs.SetInt("GotolevelScreen", 1);
            }
            controlManager.SetActive(false);
        }
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            ResetLevelButtons();
            ResetSubLevelButtons();
        }

        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            totalCointText.text = PlayerPrefs.GetInt("totalCash").ToString();
            totalCoinGunText.text = PlayerPrefs.GetInt("totalCash").ToString();
            Debug.Log(PlayerPrefs.GetInt("playerPlayedGameOnce"));
        }

        // Time.timeScale carries over between scene loads. OnPause and OnComplete leave it at 0,
        // so every scene start restores normal speed here.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            // Copies every frame, so each extra coin label follows totalCointText without being
            // updated itself.
            foreach (Text t in totalCointText1)
            {
                t.text = totalCointText.text;
            }
        }

        if (isloading)
        {
            Debug.Log("Restarting " + restarting);
            // Fills the loading bar from the async load that LevelLoad started.
            loadingImage.fillAmount = loadingProgress.progress;
        }
    }

    #region PROMOTION

    public void guNStrikecrossPromo()
    {
        
    }

    public void USArmyBusCoaching()
    {
        
    }

    public void frntlinecrossPromo()
    {
        
    }

    #endregion

    #region  Panel Screen Methods

    /// <summary>
    /// PlayGame and ModeSelectLevel do the same thing: chapter select plus an ad.
    /// </summary>
    public void PlayGame()
    {
        SetUiPanel(1);
        UIData._Instance.ShowAd();
    }
    public void ModeSelectLevel()
    {
        SetUiPanel(1);
        UIData._Instance.ShowAd();
    }
    public void GunPanel()
    {
        SetUiPanel(9);
        UIData._Instance.ShowAd();
    }
    public void LocationPanel()
    {
        SetUiPanel(10);
        UIData._Instance.ShowAd();
    }
    public void EnemyDetail()
    {
        SetUiPanel(11);
         UIData._Instance.ShowAd();
    }
    public void MedalDetails()
    {
        SetUiPanel(12);
        UIData._Instance.ShowAd();
    }
    public void AboutUs()
    {
        SetUiPanel(7);
    }
    public void mainMenu()
    {
        // The scene is reloaded only inside the confirm callback. Setting GotolevelScreen to 1
        // first makes the menu scene's Start open panel 0.
        UIData._Instance.ShowUI("确定回到首页吗？", false, () => {
            PlayerPrefs.SetInt("GotolevelScreen", 1);
            SceneManager.LoadScene(1);
            UIData._Instance.ShowAd();
        });      
    }
    public void mainmenuFun()
    {
        PlayerPrefs.SetInt("GotolevelScreen", 1);
        // Same return to the menu as mainMenu, with no dialog and no ad.
        Application.LoadLevel(1);
    }
    public void OnRestart()
    {
        UIData._Instance.ShowUI("确定重新开始吗？", false, () => {
            // CurrentLevel is unchanged, so reloading the chapter scene (index ChapterNO + 1)
            // replays the same level.
            Application.LoadLevel(PlayerPrefs.GetInt("ChapterNO") + 1);
        });
    }
    public void OnPause()
    {
        // A time scale of 0 freezes scaled-time gameplay while the pause panel is shown.
        Time.timeScale = 0;
        SetUiPanel(3);
        UIData._Instance.ShowAd();
    }
    public void OnResume()
    {
        Time.timeScale = 1;
        // Going back to panel 2 also re-enables CanvaceIndicator through SetUiPanel.
        SetUiPanel(2);
    }
    public void EnemyDetailSwitch(int step)
    {
        EnemyDiscription[CurrentEnemy].SetActive(false);
        // At the ends the clamp keeps the index in place. For example, index 2 with step +1 stays
        // 2, so the same entry is hidden and shown again.
        CurrentEnemy = Mathf.Clamp(CurrentEnemy + step, 0, 2);
        EnemyDiscription[CurrentEnemy].SetActive(true);
        UIData._Instance.ShowAd();
    }
    public void LocationDetailSwitch(int step)
    {
        LoactionDiscription[CurrentLocation].SetActive(false);
        CurrentLocation = Mathf.Clamp(CurrentLocation + step, 0, 2);
        LoactionDiscription[CurrentLocation].SetActive(true);
        UIData._Instance.ShowAd();
    }
    public void GunSelect()
    {
        SetUiPanel(1);
        // LevelManager.gunHave reads this index in the next gameplay scene to keep only this gun.
        PlayerPrefs.SetInt("gunSelectedIndex", CurrentGun);
    }
    public void GunBuy()
    {
        int cash = PlayerPrefs.GetInt("totalCash");
        // A price equal to the cash is affordable. For example, 1000 cash and a price of 800 leave
        // 200.
        if (gunPrice[CurrentGun] <= cash)
        {
            int unlockgun = PlayerPrefs.GetInt("totalUnlockGun");
            // Records the gun bought, as GunDetailSwitch reads it: every gun up to it shows as owned.
            unlockgun = CurrentGun;
            PlayerPrefs.SetInt("totalUnlockGun", unlockgun);
            cash = cash - gunPrice[CurrentGun];
            PlayerPrefs.SetInt("totalCash", cash);
            // Both coin labels are re-read from PlayerPrefs so they show the cash after the
            // deduction.
            totalCointText.text = PlayerPrefs.GetInt("totalCash").ToString();
            totalCoinGunText.text = PlayerPrefs.GetInt("totalCash").ToString();
            buyBtn.SetActive(false);
            selectBtn.SetActive(true);
            UIData._Instance.ShowUI("购买成功！", false, null);
        }
        else
        {
            // When cash is short, confirming the dialog leads on to the coin-for-video offer in
            // AddCoin.
            UIData._Instance.ShowUI("金币不足，是否前往获取免费金币？", false, () => {
                AddCoin();
            });
        }

    }


    public void GunDetailSwitch(int step)
    {
        GunDiscription[CurrentGun].SetActive(false);
        // Gun 0 is always shown as owned and gets no price text. Guns 1–3 take their price from
        // gunPrice and their buy or select state from totalUnlockGun. The fill amounts are fixed
        // stat bars for each gun.
        CurrentGun = Mathf.Clamp(CurrentGun + step, 0, 3);
        GunDiscription[CurrentGun].SetActive(true);

        if (CurrentGun == 0)
        {
            Damage.fillAmount = 0.25f;
            Accuracy.fillAmount = 0.28f;
            Range.fillAmount = 0.15f;
            buyBtn.SetActive(false);
            selectBtn.SetActive(true);
        }
        else if (CurrentGun == 1)
        {
            Damage.fillAmount = 0.30f;
            Accuracy.fillAmount = 0.41f;
            Range.fillAmount = 0.25f;
            gunPriceText.text = gunPrice[CurrentGun].ToString();
            int unlockgun = PlayerPrefs.GetInt("totalUnlockGun");

            // Gun N shows as owned once the highest gun bought is at least N. For example, a value
            // of 2 shows guns 1 and 2 as owned.
            if (unlockgun >= CurrentGun)
            {
                buyBtn.SetActive(false);
                selectBtn.SetActive(true);
            }
            else
            {
                buyBtn.SetActive(true);
                selectBtn.SetActive(false);
            }
        }
        else if (CurrentGun == 2)
        {
            Damage.fillAmount = 0.75f;
            Accuracy.fillAmount = 0.47f;
            Range.fillAmount = 0.35f;

            gunPriceText.text = gunPrice[CurrentGun].ToString();
            int unlockgun = PlayerPrefs.GetInt("totalUnlockGun");
            if (unlockgun >= CurrentGun)
            {
                buyBtn.SetActive(false);
                selectBtn.SetActive(true);
            }
            else
            {
                buyBtn.SetActive(true);
                selectBtn.SetActive(false);
            }
        }
        else if (CurrentGun == 3)
        {
            Damage.fillAmount = 0.37f;
            Accuracy.fillAmount = 0.51f;
            Range.fillAmount = 0.57f;
            gunPriceText.text = gunPrice[CurrentGun].ToString();
            int unlockgun = PlayerPrefs.GetInt("totalUnlockGun");
            if (unlockgun >= CurrentGun)
            {
                buyBtn.SetActive(false);
                selectBtn.SetActive(true);
            }
            else
            {
                buyBtn.SetActive(true);
                selectBtn.SetActive(false);
            }
        }
    }
    #endregion

    #region AppLovin Ads

    public void onAppLovinEventReceived(string ev)
    {
        showToastOnUiThread("onAppLovinEventReceived fun");
        // REWARDAPPROVED and REWARDAPPROVEDINFO both revive the player; any other string
        // containing REWARD does nothing.
        if (ev.Contains("REWARD"))
        {
            if (ev.Equals("REWARDAPPROVED"))
            {
                watchVideotoRevive();
                if (Application.platform == RuntimePlatform.Android)
                {
                    showToastOnUiThread("RewardAproved");
                }
            }

            if (ev.Equals("REWARDAPPROVEDINFO"))
            {
                watchVideotoRevive();
                if (Application.platform == RuntimePlatform.Android)
                {
                    showToastOnUiThread("REWARDAPPROVEDINFO");
                }
            }
        }
        else if (IsPreloadingRewardedVideo)
        {
            // Only while the preload flag is set, a load that succeeds and one that fails are
            // handled alike: both revive the player and clear the flag.
            if (ev.Equals("LOADED") || ev.Equals("LOADFAILED"))
            {
                watchVideotoRevive();
                if (Application.platform == RuntimePlatform.Android)
                {
                    showToastOnUiThread("LOADFAILED + LOADED");
                }
                IsPreloadingRewardedVideo = false;
            }
        }
    }
    /// <summary>
    /// Shared between showToastOnUiThread, which fetches the current activity, and showToast, which
    /// runs later on the Android UI thread.
    /// </summary>
    AndroidJavaObject currentActivity;
    string toastString;
    void showToastOnUiThread(string toastString)
    {
        // Goes through Unity's Android bridge to the current Java activity, whose runOnUiThread is
        // needed because Android toasts must be created on the UI thread.
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Stored in a field because AndroidJavaRunnable takes no arguments. The runnable stores its
        // own string again on the UI thread, so two toasts in a row each show their own message.
        this.toastString = toastString;
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => { this.toastString = toastString; showToast(); }));
    }

    void showToast()
    {
        Debug.Log("Running on UI thread");
        // Builds the toast from the application context, with the message wrapped as a
        // java.lang.String and LENGTH_SHORT duration.
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastString);
        AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT"));
        toast.Call("show");
    }
    #endregion

    public void OnFailed()
    {
        Debug.LogError("Fail*******************************************************");
        // Hides both the player and its visible body rather than destroying them, so
        // watchVideotoRevive can re-enable the same objects. The time scale is left running.
        die = true;
        player.gameObject.SetActive(false);
        visiblebody.SetActive(false);
        timerStart = true;
        SetUiPanel(18);
    }

    #region VideoCouritens

    public void continuePlaying()
    {
        // The revive is nested in two callbacks: it runs only if the dialog is confirmed and the
        // video then completes. Invoke with zero delay defers watchVideotoRevive instead of
        // calling it inside the ad callback.
        UIData._Instance.ShowUI("观看广告可立即复活，\u000B是否确定观看？", true, () => {
            UIData._Instance.ShowVideoAd(() => {
                timerStart = false;
                time1 = 0f;
                Time.timeScale = 1;
                Invoke("watchVideotoRevive", 0);
                Debug.Log("should show reward");
            });
        });
    }

    public void continuePlayingNo()
    {
        finallyfailed();
    }

    public void watchVideotoRevive()
    {
        // Restores the objects and HUD that OnFailed hid, then sets hit points to 70. playerhealth
        // goes to 50, the top of the one-medal band in OnComplete.
        timeRemainsImage.fillAmount = 1;
        player.gameObject.SetActive(true);
        visiblebody.SetActive(true);
        SetUiPanel(2);
        Time.timeScale = 1;
        player.hitPoints = 70f;
        playerhealth = 50f;
        healthText.text = player.hitPoints.ToString();
        // Clears the saved auto-fire setting before the weapon's AutoShot coroutine is restarted.
        PlayerPrefs.SetInt("autoFire", 0);
        instance.CanvaceIndicator.SetActive(true);
        // Finds PlayerWeapons on the body's parents and restarts auto-shooting for the current
        // weapon.
        StartCoroutine(visiblebody.transform.GetComponentInParent<PlayerWeapons>().CurrentWeaponBehaviorComponent.AutoShot());
    }

    #endregion

    public void showIntAd()
    {
        
    }

    public void finallyfailed()
    {
        print("========InsAD");
        SetUiPanel(4);
        UIData._Instance.ShowAd();
    }
    public void OnComplete()
    {
        // UnlockNextSubLevel must run first, because UnlockNextLevel checks the unlocksublevel
        // value it may have just raised.
        UnlockNextSubLevel();
        UnlockNextLevel();
        // Grades health into a medal: above 70 gives 3, above 50 up to 70 gives 2, above 0 up to
        // 50 gives 1, and anything else gives 0. For example, 65 at level 7 stores Medal7 = 2.
        if (playerhealth > 70)
        {
            PlayerPrefs.SetInt("Medal" + PlayerPrefs.GetInt("CurrentLevel"), 3);
        }
        else if (playerhealth > 50 && playerhealth <= 70)
        {
            PlayerPrefs.SetInt("Medal" + PlayerPrefs.GetInt("CurrentLevel"), 2);
        }
        else if (playerhealth <= 50 && playerhealth > 0)
        {
            PlayerPrefs.SetInt("Medal" + PlayerPrefs.GetInt("CurrentLevel"), 1);
        }
        else
        {
            PlayerPrefs.SetInt("Medal" + PlayerPrefs.GetInt("CurrentLevel"), 0);
        }
        print("========InsAD");

        Debug.LogError("unlockSublevelONCOMPLETE" + PlayerPrefs.GetInt("unlocksublevel"));
        // Freezes gameplay behind the completion panel; the next scene's Start sets the time scale
        // back to 1.
        Time.timeScale = 0;
        SetUiPanel(5);
        UIData._Instance.ShowAd();
    }

    #region Game options
    #region Options
    public void settings()
    {
        SetUiPanel(16);
        UIData._Instance.ShowAd();
    }
    #endregion

    public void OnQuit()
    {
        // Opens the quit confirmation; OnQuitYes exits the app and OnQuitNo returns to the main
        // menu panel.
        SetUiPanel(8);
    }
    public void OnmoreApps()
    {
        
    }
    public void OnQuitYes()
    {
        Application.Quit();
    }
    public void OnQuitNo()
    {
        SetUiPanel(0);
    }
    #endregion

    public void SetUiPanel(int panelToActive)
    {
        currentpanel = panelToActive;
        // Deactivates every other panel and skips null slots, but the chosen slot is not
        // null-checked. An index beyond the array leaves all panels off.
        for (int i = 0; i < uiPanels.Length; i++)
        {
            if (i == panelToActive)
            {
                uiPanels[i].SetActive(true);
            }
            else
            {
                if (uiPanels[i] != null)
                {
                    uiPanels[i].SetActive(false);
                }
            }
        }


        // In gameplay scenes the off-screen indicator is on exactly while the HUD (panel 2) is
        // active, which requires uiPanels[2] to exist there.
        if (SceneManager.GetActiveScene().buildIndex > 1)
        {
            if (uiPanels[2].activeSelf)
            {
                CanvaceIndicator.SetActive(true);
            }
            else
            {
                CanvaceIndicator.SetActive(false);
            }
        }

    }
    #region Level Propeties and unlock
    IEnumerator LevelLoad(int chapter)
    {
        // Shows the loading panel for three scaled seconds before the async load starts; Update
        // then drives the bar once isloading is true.
        SetUiPanel(6);
        print("Level Number Selected " + chapter);
        yield return new WaitForSeconds(3);
        isloading = true;
        // A chapter's gameplay scene is at build index ChapterNO + 1.
        loadingProgress = SceneManager.LoadSceneAsync(chapter + 1);
    }
    public void OnNext()
    {
        // Levels 6, 11 and 16 begin a new chapter. For example, finishing level 5 moves to 6,
        // returns to the menu and sets GotolevelScreen to 2 so chapter select opens.
        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
        if (PlayerPrefs.GetInt("CurrentLevel") == 6 || PlayerPrefs.GetInt("CurrentLevel") == 11 || PlayerPrefs.GetInt("CurrentLevel") == 16)
        {
            Application.LoadLevel(1);
            PlayerPrefs.SetInt("GotolevelScreen", 2);
            return;
        }
        Application.LoadLevel(PlayerPrefs.GetInt("ChapterNO") + 1);
    }

    public void Chapterpanel()
    {
        showIntAd();
        SetUiPanel(1);
        UIData._Instance.ShowAd();
    }

    public void SelectLevel(int value)
    {
        // The value is the global level number, so chapter 2 buttons pass 6–10; the scene loaded
        // comes from ChapterNO, saved by selectchapter.
        PlayerPrefs.SetInt("CurrentLevel", value);
        Debug.Log("Current level Selected " + PlayerPrefs.GetInt("CurrentLevel"));
        showIntAd();
        StartCoroutine("LevelLoad", PlayerPrefs.GetInt("ChapterNO"));
    }

    public void selectchapter(int Chapter)
    {
        PlayerPrefs.SetInt("ChapterNO", Chapter);
        // Chapters 1–3 open sublevel panels 13–15; other values only store ChapterNO.
        if (Chapter == 1)
        {
            SetUiPanel(13);
        }
        else if (Chapter == 2)
        {
            SetUiPanel(14);
        }
        else if (Chapter == 3)
        {
            SetUiPanel(15);
        }
        UIData._Instance.ShowAd();
    }

    public void UnlockNextLevel()
    {
        // Raises unlocklevel when the cleared-level count reaches 5 or 10. For example, first
        // clearing level 5 moves unlocksublevel from 4 to 5, which adds one.
        if (PlayerPrefs.GetInt("unlocksublevel") == 5)
        {
            PlayerPrefs.SetInt("unlocklevel", PlayerPrefs.GetInt("unlocklevel") + 1);
        }
        else if (PlayerPrefs.GetInt("unlocksublevel") == 10)
        {
            PlayerPrefs.SetInt("unlocklevel", PlayerPrefs.GetInt("unlocklevel") + 1);
        }
    }

    public void UnlockNextSubLevel()
    {

        // Advances only when the level just won is the next uncleared one. For example, with
        // unlocksublevel at 3, winning level 4 raises it to 4 and pays 500 cash; replaying level 2
        // changes nothing.
        if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("unlocksublevel") + 1)
        {
            PlayerPrefs.SetInt("unlocksublevel", PlayerPrefs.GetInt("unlocksublevel") + 1);
            int coin = PlayerPrefs.GetInt("totalCash");
            coin = coin + 500;
            PlayerPrefs.SetInt("totalCash", coin);
        }
        // Chapter counters are offset. Level 6 advances unlocksublevel2 only when it is 0, and
        // level 11 advances unlocksublevel3 only when it is 0.
        if (PlayerPrefs.GetInt("CurrentLevel") <= 10 && PlayerPrefs.GetInt("CurrentLevel") > 5)
        {
            if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("unlocksublevel2") + 6)
            {
                PlayerPrefs.SetInt("unlocksublevel2", PlayerPrefs.GetInt("unlocksublevel2") + 1);
            }
        }
        else if (PlayerPrefs.GetInt("CurrentLevel") <= 15 && PlayerPrefs.GetInt("CurrentLevel") > 10)
        {
            if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("unlocksublevel3") + 11)
            {
                PlayerPrefs.SetInt("unlocksublevel3", PlayerPrefs.GetInt("unlocksublevel3") + 1);
            }

        }
        print(PlayerPrefs.GetInt("unlocksublevel2"));
    }
    public void ResetLevelButtons()
    {
       
        // Every chapter button is made interactable regardless of saved progress.
        for (int i = 0; i < instance.levelButtons.Length; i++)
        {
            instance.levelButtons[i].GetComponent<Button>().interactable = true;
        }
    }
    public void ResetSubLevelButtons()
    {
        for (int i = 0; i < instance.SublevelButtons.Length; i++)
        {
            // Button i is enabled while i is at most the counter. A counter of 0 enables only the
            // first button; a counter of 2 enables buttons 0 to 2.
            if (i <= PlayerPrefs.GetInt("unlocksublevel"))
            {

                instance.SublevelButtons[i].GetComponent<Button>().interactable = true;
            }
            else
            {
                instance.SublevelButtons[i].GetComponent<Button>().interactable = false;
            }
        }
        for (int i = 0; i < instance.SublevelButtons2.Length; i++)
        {
            if (i <= PlayerPrefs.GetInt("unlocksublevel2"))
            {

                instance.SublevelButtons2[i].GetComponent<Button>().interactable = true;
            }
            else
            {
                instance.SublevelButtons2[i].GetComponent<Button>().interactable = false;
            }
        }
        for (int i = 0; i < instance.SublevelButtons3.Length; i++)
        {
            if (i <= PlayerPrefs.GetInt("unlocksublevel3"))
            {

                instance.SublevelButtons3[i].GetComponent<Button>().interactable = true;
            }
            else
            {
                instance.SublevelButtons3[i].GetComponent<Button>().interactable = false;
            }
        }
    }
    #endregion
    public void Moregames()
    {
       
    }

    //For Rate Us
    public void rateus()
    {
        // Start raises this by one per gameplay start until it reaches 1, so -220 takes 221 starts
        // to get there.
        PlayerPrefs.SetInt("playerPlayedGameOnce", -220);
    }

    public void ratelater()
    {
        // From -2 it returns to 1 after three gameplay starts.
        PlayerPrefs.SetInt("playerPlayedGameOnce", -2);
    }

    public void setMedals()
    {
        Debug.Log("Medal1" + PlayerPrefs.GetInt("Medal1"));
        Debug.Log("Medal2" + PlayerPrefs.GetInt("Medal2"));
        Debug.Log("Medal3" + PlayerPrefs.GetInt("Medal3"));
        // Medals[i] shows the stored value for level i + 1, the key OnComplete writes. A stored 0
        // or any value other than 1–3 leaves the sprite as it was.
        for (int i = 0; i < Medals.Length; i++)
        {
            if (PlayerPrefs.GetInt("Medal" + (i + 1)) == 3)
            {
                Medals[i].sprite = star3;
            }
            else if (PlayerPrefs.GetInt("Medal" + (i + 1)) == 2)
            {
                Medals[i].sprite = star2;
            }
            else if (PlayerPrefs.GetInt("Medal" + (i + 1)) == 1)
            {
                Medals[i].sprite = star1;
            }
        }
    }
   
    void firstTimeGame()
    {
        // Any marker value other than 33, including none saved yet, zeroes the cash. Writing 33
        // afterwards keeps cash on later launches.
        if (PlayerPrefs.GetInt("STARTINGOFFFFF") != 33)
        {
           
            PlayerPrefs.SetInt("totalCash", 0);
        }
        PlayerPrefs.SetInt("STARTINGOFFFFF", 33);
    }

    public void AddCoin()
    {
        // The coins are granted only after the dialog is confirmed and the video completes; UIData
        // adds the 100 coins.
        UIData._Instance.ShowUI("观看广告可获取100金币，是否确定观看？", true, () => {
            UIData._Instance.ShowVideoAd(() => {
                UIData._Instance.AddCoin(100);
                UIData._Instance.ShowUI("恭喜获得100金币！", false, null);
            });
        });
    }
}
