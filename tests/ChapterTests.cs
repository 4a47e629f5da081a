/*
 * Covers the play scenes. Each test loads one scene through the base class's Open, which loads it
 * and runs one frame. It then drives the GUI, level, control and shop singletons. Results are read
 * through the active panel index, saved prefs and the count of logged activity calls. Game time
 * moves only through Host.Frame and Host.Wait, so each delayed effect is checked on both sides of
 * a wait. Prefs set before Open act as the saved progress that the scene reads when it loads.
 */
using UnityEngine;
using Xunit;

public class ChapterTests : Play
{
    [Fact]
    public void ChapterStartShowsTheLevel()
    {
        // In scene 3, level 7 shows only the second of the five enemy groups. Scene 2 maps levels
        // to groups differently, as RuleTests shows.
        Set("CurrentLevel", 7);
        Open(3);
        Assert.Equal(2, Panel);
        Assert.True(Gui.CanvaceIndicator.activeSelf);
        Assert.True(Gui.controlManager.activeSelf);
        Assert.Equal(new[] { false, true, false, false, false }, Shown(LevelManager.instance.EnemyParentObject));
        // Gameplay logic stays off on load and switches on only once two seconds of game time have
        // passed.
        Assert.False(LevelManager.instance.logic.activeSelf);
        Host.Wait(2);
        Assert.True(LevelManager.instance.logic.activeSelf);
        Assert.False(Find<BulletShop>().reloadButton.activeSelf);
    }

    [Fact]
    public void ControlsSetTheInputFlags()
    {
        Open(2);
        var controls = ControlManager.instance;
        var input = controls.inputInstance;
        // Sprint hold starts on. RunDown turns it off, and ZoomDown sets it again together with
        // zoom hold.
        Assert.True(input.sprintHold);
        controls.FireDown();
        Assert.True(input.fireHold);
        controls.FireUp();
        Assert.False(input.fireHold);
        controls.JumpDown();
        Assert.True(input.jumpHold && input.jumpPress);
        controls.JumpUp();
        Assert.False(input.jumpHold || input.jumpPress);
        controls.RunDown();
        Assert.False(input.sprintHold);
        controls.ZoomDown();
        Assert.True(input.zoomHold && input.sprintHold);
    }

    [Fact]
    public void LastKillCompletesTheLevel()
    {
        // Keep(0) stands for a later launch with zero coins, so the 500 reward below is counted
        // from zero.
        Keep(0);
        Set("CurrentLevel", 1);
        Open(2);
        var level = LevelManager.instance;
        int target = level.EnemyParentObject[0].transform.childCount;
        // Level 1 uses the first enemy group, so these calls leave exactly one enemy of that group
        // alive.
        for (int i = 1; i < target; i++) level.BadNPCKilled();
        // With one enemy left, the play panel (2) stays up even after four seconds.
        Host.Wait(4);
        Assert.Equal(2, Panel);
        level.BadNPCKilled();
        // The completion panel (5) appears between 2.5 and 3.5 seconds after the last kill, and
        // game time is then frozen at scale 0.
        Host.Wait(2.5f);
        Assert.Equal(2, Panel);
        Host.Wait(1);
        Assert.Equal(5, Panel);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Get("unlocksublevel"));
        Assert.Equal(500, Get("totalCash"));
        // Medal 3 is the top band, which needs more than 70 health according to
        // RuleTests.MedalBands.
        Assert.Equal(3, Get("Medal1"));
        Assert.Equal(1, Calls("TableScreenAd"));
    }

    [Fact]
    public void NextPlaysTheNextLevelOrEndsTheChapter()
    {
        Set("ChapterNO", 1);
        Set("CurrentLevel", 2);
        Open(2);
        // The first GUI instance is kept so the test can prove that Next really reloaded the scene
        // instead of reusing it.
        var first = Gui;
        Gui.OnNext();
        // A scene load only takes effect on the next frame.
        Host.Frame();
        Assert.Equal(2, Scene);
        Assert.NotSame(first, Gui);
        Assert.Equal(3, Get("CurrentLevel"));
        // At level 5, Next leaves for the menu scene on panel 1 and sets GotolevelScreen to 1,
        // instead of loading another level.
        Set("CurrentLevel", 5);
        Gui.OnNext();
        Host.Frame();
        Assert.Equal(1, Scene);
        Assert.Equal(1, Panel);
        Assert.Equal(1, Get("GotolevelScreen"));
    }

    [Fact]
    public void PauseAndResume()
    {
        Open(2);
        Gui.OnPause();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, Panel);
        Assert.False(Gui.CanvaceIndicator.activeSelf);
        Assert.Equal(1, Calls("TableScreenAd"));
        Gui.OnResume();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Panel);
        Assert.True(Gui.CanvaceIndicator.activeSelf);
    }

    [Fact]
    public void RestartAndMenuAsk()
    {
        Set("ChapterNO", 2);
        Open(3);
        var first = Gui;
        // Restart only opens a confirm dialog, so the same GUI survives the frame. Only Yes
        // reloads scene 3.
        Gui.OnRestart();
        Host.Frame();
        Assert.Same(first, Gui);
        Dialog.OnYes();
        Host.Frame();
        Assert.Equal(3, Scene);
        Assert.NotSame(first, Gui);
        Gui.mainMenu();
        Host.Frame();
        Assert.Equal(3, Scene);
        // Confirming the main menu logs one interstitial request before the scene changes on the
        // next frame.
        Dialog.OnYes();
        Assert.Equal(1, Calls("TableScreenAd"));
        Host.Frame();
        Assert.Equal(1, Scene);
        Assert.Equal(0, Panel);
        Open(3);
        // mainmenuFun returns to the menu at once, with no dialog.
        Gui.mainmenuFun();
        Host.Frame();
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void FailAndReviveForAVideo()
    {
        Open(2);
        Gui.OnFailed();
        Assert.False(Gui.player.gameObject.activeSelf);
        Assert.False(Gui.visiblebody.activeSelf);
        Assert.Equal(18, Panel);
        // Continuing shows the dialog with the video mark. Yes asks for a video, and only the
        // video callback revives the player.
        Gui.continuePlaying();
        Assert.True(Dialog.VideoMark.activeSelf);
        Dialog.OnYes();
        Assert.Equal(1, Calls("VideoAd"));
        UIData._Instance.VideoCallback();
        Host.Frame();
        Assert.True(Gui.player.gameObject.activeSelf);
        // After the revive, the player's hit points, the text and Gui.playerhealth disagree (70
        // against 50), and the test checks both.
        Assert.Equal(70, Gui.player.hitPoints);
        Assert.Equal(50, Gui.playerhealth);
        Assert.Equal("70", Gui.healthText.text);
        Assert.Equal(2, Panel);
        // Declining the revive moves to panel 4 and requests one interstitial.
        Gui.continuePlayingNo();
        Assert.Equal(4, Panel);
        Assert.Equal(1, Calls("TableScreenAd"));
    }

    [Fact]
    public void AdEventsRevive()
    {
        Open(2);
        // Both reward event names revive the player from the failed panel. Only the INFO event
        // also logs a toast through the activity.
        foreach (var ev in new[] { "REWARDAPPROVED", "REWARDAPPROVEDINFO" })
        {
            Gui.OnFailed();
            Gui.onAppLovinEventReceived(ev);
            Assert.True(Gui.player.gameObject.activeSelf);
            Assert.Equal(2, Panel);
        }
        Assert.Contains("makeText(getApplicationContext, java.lang.String(REWARDAPPROVEDINFO), 0)", Log);
    }

    [Fact]
    public void BulletsForCoins()
    {
        Keep(150);
        Open(2);
        var shop = Find<BulletShop>();
        var gun = PlayerWeapons.instance.CurrentWeaponBehaviorComponent;
        gun.ammo = 0;
        // The reload offer needs both counters at zero. With ammo at 0 but bullets still in the
        // clip, it stays hidden.
        Host.Frame();
        Assert.False(shop.reloadButton.activeSelf);
        gun.bulletsLeft = 0;
        Host.Frame();
        Assert.True(shop.reloadButton.activeSelf);
        // Reloading costs 100 of the 150 coins, leaves 50 (in the pref and the label), fills ammo
        // to 60 and plays the cash animation.
        shop.reloadThroughCashFun();
        Host.Frame();
        Assert.Equal(50, Get("totalCash"));
        Assert.Equal("50", shop.totalCashText.text);
        Assert.Equal(60, gun.ammo);
        Assert.True(shop.totalCashTextAni.gameObject.activeSelf);
        Assert.False(shop.reloadButton.activeSelf);
    }

    [Fact]
    public void ClosingTextHidesLater()
    {
        Open(2);
        var text = Find<BulletShop>().totalCashTextAni.gameObject;
        text.SetActive(true);
        text.GetComponent<CloseTextYeYA>().CloseTextYA();
        // The hide happens one frame after CloseTextYA, not on the frame it is called.
        Host.Frame();
        Assert.True(text.activeSelf);
        Host.Frame();
        Assert.False(text.activeSelf);
    }
}
