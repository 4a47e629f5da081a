/*
 * Checks the boundaries of the menu and chapter rules. Each test walks one input through several
 * cases, calling Host.Reset itself when a case needs a fresh engine. Values that sit just below
 * and just on a threshold show on which side each rule falls.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void FirstLaunchResetsCoinsAndTheChapterPanelOpensOnce()
    {
        Set("totalCash", 70);
        Set("GotolevelScreen", 2);
        // Without Keep's marker the launch counts as the first: coins reset to 0, and
        // GotolevelScreen 2 opens panel 1 and drops to 1. The second open therefore keeps 70 coins
        // and starts at panel 0.
        Open(1);
        Assert.Equal(0, Get("totalCash"));
        Assert.Equal(1, Panel);
        Assert.Equal(1, Get("GotolevelScreen"));
        Set("totalCash", 70);
        Open(1);
        Assert.Equal(70, Get("totalCash"));
        Assert.Equal(0, Panel);
    }

    [Fact]
    public void DetailPagesStayInRange()
    {
        Open(1);
        // Steps are held to the page range: -1 from the first page stays there, and 5 stops at the
        // last page of each pager.
        Gui.EnemyDetailSwitch(-1);
        Gui.LocationDetailSwitch(5);
        Gui.GunDetailSwitch(5);
        Assert.Equal(new[] { true, false, false }, Shown(Gui.EnemyDiscription));
        Assert.Equal(new[] { false, false, true }, Shown(Gui.LoactionDiscription));
        Assert.Equal(new[] { false, false, false, true }, Shown(Gui.GunDiscription));
    }

    [Fact]
    public void NotEnoughCoins()
    {
        Keep(100);
        Open(1);
        Gui.GunDetailSwitch(1);
        // 100 coins cannot pay the 500 for gun 1. A plain notice appears, and its Yes turns into a
        // video offer.
        Gui.GunBuy();
        Assert.Equal(100, Get("totalCash"));
        Assert.Equal(0, Get("totalUnlockGun"));
        Assert.False(Dialog.VideoMark.activeSelf);
        Dialog.OnYes();
        Assert.True(Dialog.VideoMark.activeSelf);

        Keep(99);
        Open(2);
        var gun = PlayerWeapons.instance.CurrentWeaponBehaviorComponent;
        gun.ammo = gun.bulletsLeft = 0;
        Host.Frame();
        // 99 coins cannot pay the 100 for a reload, so coins, ammo and the offer all stay as they
        // were.
        Find<BulletShop>().reloadThroughCashFun();
        Assert.Equal(99, Get("totalCash"));
        Assert.Equal(0, gun.ammo);
        Assert.True(Find<BulletShop>().reloadButton.activeSelf);
    }

    [Fact]
    public void DailyRewardNeedsMoreDaysEachTimeAndEndsAfterSeven()
    {
        // Each case gives the claims already made, the days since the saved time and the coins
        // expected. The wait needed equals the claims so far (one day after one claim, six after
        // six), and nothing is paid after seven claims.
        foreach (var (claims, days, pay) in new[] { (1, 0.9, 0), (1, 1.0, 600), (6, 5.9, 0), (6, 6.0, 1500), (7, 30.0, 0) })
        {
            // The base constructor resets only once per test, so each case resets the engine
            // itself.
            Host.Reset();
            Keep(0);
            Set("oneTimeTime", 1);
            Set("totalRewardGet", claims);
            // The saved time is a DateTime in its binary form, stored as a string.
            PlayerPrefs.SetString("sysString", DateTime.Now.AddDays(-days).ToBinary().ToString());
            Open(1);
            Host.Wait(2.5f);
            Assert.Equal(pay, Get("totalCash"));
            Assert.Equal(pay > 0 ? claims + 1 : claims, Get("totalRewardGet"));
        }
    }

    [Fact]
    public void RateLaterCountsUpToOne()
    {
        Open(1);
        Gui.ratelater();
        // The counter reads -1 after the first chapter load, so ratelater left it at -2. Each load
        // adds one until it stops at 1.
        foreach (int expected in new[] { -1, 0, 1, 1 })
        {
            Open(2);
            Assert.Equal(expected, Get("playerPlayedGameOnce"));
        }
    }

    [Fact]
    public void EachChapterMapsItsLevelsToTheFiveGroups()
    {
        foreach (var (level, group) in new[] { (3, 2), (6, 0), (15, 4) })
        {
            Host.Reset();
            Set("CurrentLevel", level);
            Open(2);
            for (int i = 0; i < 5; i++) Assert.Equal(i == group, LevelManager.instance.EnemyParentObject[i].activeSelf);
        }
    }

    [Fact]
    public void MedalBands()
    {
        Set("CurrentLevel", 4);
        Open(2);
        // Health above 70 earns medal 3, 70 down to just above 50 earns 2, 50 earns 1 and 0 earns
        // nothing. The medal is stored under Medal plus the level number.
        foreach (var (health, medal) in new[] { (71f, 3), (70f, 2), (50f, 1), (0f, 0) })
        {
            Gui.playerhealth = health;
            Gui.OnComplete();
            Assert.Equal(medal, Get("Medal4"));
        }
    }

    [Fact]
    public void UnlockCountersAndCoinsOnlyOnAFirstClear()
    {
        Keep(0);
        Set("unlocksublevel", 4);
        Open(2);
        void Clear(int level)
        {
            Set("CurrentLevel", level);
            Gui.OnComplete();
        }
        // Only clearing the level one past unlocksublevel advances it and pays 500. Clearing 5
        // also sets unlocklevel to 1, and clearing 6 starts unlocksublevel2.
        Clear(5);
        Assert.Equal(new[] { 5, 500, 1 }, new[] { Get("unlocksublevel"), Get("totalCash"), Get("unlocklevel") });
        Clear(6);
        Assert.Equal(new[] { 6, 1000, 1, 1 }, new[] { Get("unlocksublevel"), Get("totalCash"), Get("unlocklevel"), Get("unlocksublevel2") });
        // Replaying an older level changes neither the counter nor the coins.
        Clear(3);
        Assert.Equal(new[] { 6, 1000 }, new[] { Get("unlocksublevel"), Get("totalCash") });
        Set("unlocksublevel", 9);
        Set("unlocksublevel2", 4);
        // Clearing 10 after 9 sets unlocklevel to 2 and raises unlocksublevel2 from 4 to 5.
        // Clearing 11 then starts unlocksublevel3.
        Clear(10);
        Assert.Equal(new[] { 10, 2, 5 }, new[] { Get("unlocksublevel"), Get("unlocklevel"), Get("unlocksublevel2") });
        Clear(11);
        Assert.Equal(1, Get("unlocksublevel3"));
    }
}
