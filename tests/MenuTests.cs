/*
 * Covers the menu scene, build index 1, from its launch state through its buttons and side panels.
 * Each test seeds prefs, opens the scene, clicks GUI handlers directly and checks panels, button
 * states, texts, prefs and logged activity calls. Chapter-scene effects of menu choices are
 * checked by opening a chapter scene afterwards, with the prefs carried across. Timed effects such
 * as the banner, the daily reward and the delayed chapter load are checked on both sides of
 * Host.Wait.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Reads each button's interactable flag, in array order, so lock states can be compared as one
    /// array.
    /// </summary>
    static bool[] Unlocked(GameObject[] buttons) => buttons.Select(b => b.GetComponent<Button>().interactable).ToArray();

    [Fact]
    public void LaunchShowsTheMenu()
    {
        Keep(70);
        // GotolevelScreen 1 does not open the chapter panel. Only the first launch with value 2
        // does, as RuleTests shows.
        Set("GotolevelScreen", 1);
        // Each group unlocks one more button than its counter. unlocksublevel 2 gives 3 buttons,
        // the unset second counter gives 1, and unlocksublevel3 1 gives 2.
        Set("unlocksublevel", 2);
        Set("unlocksublevel3", 1);
        // The frozen time scale is set before loading to show that the menu restores it to 1.
        Time.timeScale = 0;
        Open(1);
        Assert.Equal(0, Panel);
        Assert.Equal("Version : 1.0", Gui.Appversion.text);
        Assert.False(Gui.controlManager.activeSelf);
        Assert.Equal(new[] { true, true, true }, Unlocked(Gui.levelButtons));
        Assert.Equal(new[] { true, true, true, false, false }, Unlocked(Gui.SublevelButtons));
        Assert.Equal(new[] { true, false, false, false, false }, Unlocked(Gui.SublevelButtons2));
        Assert.Equal(new[] { true, true, false, false, false }, Unlocked(Gui.SublevelButtons3));
        Assert.Equal("70", Gui.totalCointText.text);
        // The secondary coin label copies the main one on the next frame.
        Gui.totalCointText.text = "71";
        Host.Frame();
        Assert.Equal("71", Gui.totalCointText1[0].text);
        Assert.Equal(1, Time.timeScale);
        // The banner log line appears only after a one-second delay.
        Assert.DoesNotContain("========Banner", Log);
        Host.Wait(1);
        Assert.Contains("========Banner", Log);
    }

    [Fact]
    public void MenuButtonsOpenTheirPanels()
    {
        Open(1);
        // Each of these buttons opens its panel index and requests exactly one interstitial. The
        // ad count is read before every click, so earlier requests do not matter.
        var withAd = new (Action click, int panel)[] {
            (Gui.PlayGame, 1), (Gui.ModeSelectLevel, 1), (Gui.Chapterpanel, 1), (Gui.GunPanel, 9),
            (Gui.LocationPanel, 10), (Gui.EnemyDetail, 11), (Gui.MedalDetails, 12), (Gui.settings, 16) };
        foreach (var (click, panel) in withAd)
        {
            int ads = Calls("TableScreenAd");
            click();
            Assert.Equal(panel, Panel);
            Assert.Equal(ads + 1, Calls("TableScreenAd"));
        }
        Gui.AboutUs();
        Assert.Equal(7, Panel);
        Gui.OnQuit();
        Assert.Equal(8, Panel);
        Gui.OnQuitNo();
        Assert.Equal(0, Panel);
        Gui.OnQuitYes();
        Assert.True(Host.quit);
    }

    [Fact]
    public void DetailPagesStep()
    {
        Open(1);
        Gui.EnemyDetailSwitch(1);
        Gui.LocationDetailSwitch(1);
        // Pagers step by the given amount, so two steps of 1 land on the third location page.
        Gui.LocationDetailSwitch(1);
        Assert.Equal(new[] { false, true, false }, Shown(Gui.EnemyDiscription));
        Assert.Equal(new[] { false, false, true }, Shown(Gui.LoactionDiscription));
    }

    [Fact]
    public void GunShopShowsStatsPriceAndButton()
    {
        Open(1);
        // Gun page 2 shows three stat bars as fill amounts and a price of 1000. With
        // totalUnlockGun at 0, it offers Buy rather than Select.
        Gui.GunDetailSwitch(2);
        Assert.Equal(new[] { false, false, true, false }, Shown(Gui.GunDiscription));
        Assert.Equal(new[] { 0.75f, 0.47f, 0.35f }, new[] { Gui.Damage.fillAmount, Gui.Accuracy.fillAmount, Gui.Range.fillAmount });
        Assert.Equal("1000", Gui.gunPriceText.text);
        Assert.True(Gui.buyBtn.activeSelf);
        Assert.False(Gui.selectBtn.activeSelf);
        Set("totalUnlockGun", 2);
        // A step of 0 redraws the current page 2. Now that totalUnlockGun is 2, that gun offers
        // Select.
        Gui.GunDetailSwitch(0);
        Assert.False(Gui.buyBtn.activeSelf);
        Assert.True(Gui.selectBtn.activeSelf);
    }

    [Fact]
    public void GunBuyPays()
    {
        Keep(600);
        Open(1);
        Gui.GunDetailSwitch(1);
        // Gun 1 costs 500, so 600 drops to 100, the unlock count becomes 1 and a success message
        // is shown.
        Gui.GunBuy();
        Assert.Equal(100, Get("totalCash"));
        Assert.Equal(1, Get("totalUnlockGun"));
        Assert.Equal("100", Gui.totalCoinGunText.text);
        Assert.True(Gui.selectBtn.activeSelf);
        Assert.False(Gui.buyBtn.activeSelf);
        Assert.Equal("购买成功！", Dialog.Label.text);
        Keep(1500);
        Gui.GunDetailSwitch(2);
        // From page 1, a step of 2 reaches page 3. Buying it takes all 1500 coins, and stepping
        // back and forth shows it still selectable.
        Gui.GunBuy();
        Gui.GunDetailSwitch(-1);
        Gui.GunDetailSwitch(1);
        Assert.Equal(0, Get("totalCash"));
        Assert.True(Gui.selectBtn.activeSelf);
    }

    [Fact]
    public void GunSelectArmsThatGunInTheChapter()
    {
        Open(1);
        Gui.GunDetailSwitch(2);
        // Selecting returns to panel 1 and stores the index. The next chapter scene gives the
        // player only that gun.
        Gui.GunSelect();
        Assert.Equal(1, Panel);
        Assert.Equal(2, Get("gunSelectedIndex"));
        Open(2);
        Assert.Equal(new[] { false, false, true, false }, LevelManager.instance.guns.Select(g => g.GetComponent<WeaponBehavior>().haveWeapon));
    }

    [Fact]
    public void ChapterAndLevelLoadTheChapter()
    {
        Open(1);
        Gui.selectchapter(2);
        Assert.Equal(14, Panel);
        // selectchapter opens panel 14 each time, and the last call wins the ChapterNO pref.
        Gui.selectchapter(4);
        Assert.Equal(14, Panel);
        Assert.Equal(4, Get("ChapterNO"));
        Gui.selectchapter(3);
        Gui.SelectLevel(12);
        Assert.Equal(6, Panel);
        Assert.Equal(12, Get("CurrentLevel"));
        // After SelectLevel the loading panel (6) stays up. The chapter scene replaces the menu
        // between 2.5 and 3.5 seconds.
        Host.Wait(2.5f);
        Assert.Equal(1, Scene);
        Host.Wait(1);
        // Chapter 3 loads build index 4, one above the chapter number, just as ChapterNO 1 and 2
        // reload scenes 2 and 3 in ChapterTests.
        Assert.Equal(4, Scene);
        Assert.Equal(2, Panel);
    }

    [Fact]
    public void MedalsShowStars()
    {
        Set("Medal1", 3);
        Set("Medal2", 2);
        Set("Medal3", 1);
        Open(1);
        Gui.setMedals();
        // Each medal image takes the star sprite that matches its stored value. An unset medal
        // keeps no sprite.
        Assert.Equal(new[] { "star3", "star2", "star1", null }, Gui.Medals.Take(4).Select(m => m.sprite?.name));
    }

    [Fact]
    public void RateUsDelaysTheAsk()
    {
        Open(1);
        Gui.rateus();
        // Rating stores -220, and each chapter load raises the counter by one.
        Assert.Equal(-220, Get("playerPlayedGameOnce"));
        Open(2);
        Assert.Equal(-219, Get("playerPlayedGameOnce"));
    }

    [Fact]
    public void FirstLaunchGivesTheDailyReward()
    {
        Open(1);
        var reward = TimeRewardTest.instance;
        // With no coins kept, the launch counts as the first, and the daily reward of 500 lands
        // between 1.5 and 2.5 seconds.
        Host.Wait(1.5f);
        Assert.Equal(0, Get("totalCash"));
        Host.Wait(1);
        Assert.Equal(500, Get("totalCash"));
        Assert.True(reward.rewardPanel.activeSelf);
        Assert.Equal(new[] { true, false, false, false, false, false, false }, Shown(reward.rewardIcon));
        reward.closeReward();
        Assert.False(reward.rewardPanel.activeSelf);
    }

    [Fact]
    public void CoinLabelFollowsTheCoins()
    {
        Open(1);
        Host.Wait(2.5f);
        var label = Find<CoinNum>().GetComponent<Text>();
        Assert.Equal("500", label.text);
        // The label follows the coin pref every frame, not only at start.
        Set("totalCash", 42);
        Host.Frame();
        Assert.Equal("42", label.text);
    }

    [Fact]
    public void MenuCameraTurnsAndMoves()
    {
        Open(1);
        var camera = Camera.main.transform;
        float Yaw() => MathF.Atan2(camera.forward.x, camera.forward.z) * 180 / MathF.PI;
        float before = Yaw();
        Host.Frame();
        // With no input the camera yaws 0.5 degrees per frame. A 640-pixel drag with button 0
        // raises that frame's turn to 2.5 degrees.
        Assert.Equal(0.5f, Yaw() - before, 3);
        Input.Press(0, 0, 0);
        Host.Frame();
        Input.Move(640, 0);
        before = Yaw();
        Host.Frame();
        Assert.Equal(2.5f, Yaw() - before, 3);
        Input.Release(0);
        Input.Press(2, 0, 0);
        Host.Frame();
        Input.Move(0, 360);
        Host.Frame();
        var forward = camera.forward;
        // Dragging 360 pixels with button 2 leaves the camera two units along its own forward
        // direction in the horizontal plane.
        Assert.Equal(2 * forward.x, camera.position.x, 3);
        Assert.Equal(2 * forward.z, camera.position.z, 3);
    }

    [Fact]
    public void VideoGivesCoins()
    {
        Keep(10);
        Open(1);
        Gui.AddCoin();
        Assert.True(Dialog.VideoMark.activeSelf);
        // Yes closes the dialog and asks for a video. The 100 coins and the message come only with
        // the video callback.
        Dialog.OnYes();
        Assert.Equal(1, Calls("VideoAd"));
        Assert.Null(Dialog);
        Assert.Equal(10, Get("totalCash"));
        UIData._Instance.VideoCallback();
        Assert.Equal(110, Get("totalCash"));
        Assert.Equal("恭喜获得100金币！", Dialog.Label.text);
    }

    [Fact]
    public void DialogAsksAndCloses()
    {
        Open(1);
        int yes = 0;
        // ShowUI builds the dialog under the Canvas. The flag controls the video mark, and the
        // action runs only on Yes, so No leaves yes at 0.
        UIData._Instance.ShowUI("Sure?", false, () => yes++);
        Assert.Same(GameObject.Find("Canvas").transform, Dialog.transform.parent);
        Assert.Equal("Sure?", Dialog.Label.text);
        Assert.False(Dialog.VideoMark.activeSelf);
        Dialog.OnNo();
        Assert.Null(Dialog);
        UIData._Instance.ShowUI("Sure?", true, () => yes++);
        Assert.True(Dialog.VideoMark.activeSelf);
        Dialog.OnYes();
        Assert.Null(Dialog);
        Assert.Equal(1, yes);
        // A null action still lets Yes close the dialog.
        UIData._Instance.ShowUI("Done", false, null);
        Dialog.OnYes();
        Assert.Null(Dialog);
    }

    [Fact]
    public void ActivityBridge()
    {
        Open(1);
        // Opening the menu requests the banner once, and leaving the quit prompt requests it
        // again.
        Assert.Equal(1, Calls("TableScreenAdBanner"));
        Gui.OnQuit();
        Gui.OnQuitNo();
        Assert.Equal(2, Calls("TableScreenAdBanner"));
        var bridge = UIData._Instance;
        bridge.ShowAd();
        bridge.ShowAdBanner();
        bridge.HideBanner();
        bridge.MoreGame();
        bridge.YSZC();
        Assert.Equal(3, Calls("TableScreenAdBanner"));
        foreach (var method in new[] { "TableScreenAd", "HideBanner", "MoreGame", "YSZC" }) Assert.Equal(1, Calls(method));
        Open(2);
        // The bridge object survives the scene load as the only UIData, and AllDay records today's
        // date exactly once.
        Assert.Same(bridge, UIData._Instance);
        Assert.Single(Host.Active(), g => g.GetComponent<UIData>() != null);
        Assert.Single(PlayerPrefs.GetString("AllDay").Split('/'), day => day == DateTime.Now.ToLongDateString());
    }
}
