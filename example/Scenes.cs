// The host's part of the scenes: Unity's menu scene (build index 1) and chapter scene (2 to 4),
// which are not here, built in code with every object and field that the scripts read. Art is a
// blank placeholder.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register hands Menu and Chapter to Host.scenes. Host.Load calls the matching builder after
/// clearing the objects that are not kept, and it holds back Wake until the builder returns. So
/// Awake and OnEnable reach the objects only once the whole scene exists.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Order is fixed: index i here is gui.uiPanels[i] below, so the code relies on 2 HUD, 6
    /// Loading, 9 GunShop, 10 to 12 Locations, Enemies and Medals, 13 to 15 the chapter level lists
    /// and 18 Revive; only index 0 starts shown.
    /// </summary>
    static readonly string[] panelNames = {
        "MainMenu", "Chapters", "HUD", "Pause", "Failed", "Complete", "Loading", "AboutUs", "Quit", "GunShop",
        "Locations", "Enemies", "Medals", "Chapter1Levels", "Chapter2Levels", "Chapter3Levels", "Settings", "Panel17", "Revive" };

    public static void Register()
    {
        Host.scenes[1] = Menu;
        // Build indexes 2, 3 and 4 share one builder, so all three chapters get the same objects;
        // no builder is set for index 0.
        for (int chapter = 2; chapter <= 4; chapter++) Host.scenes[chapter] = Chapter;
    }

    static GameObject Go(string name, GameObject parent = null, bool active = true, bool ui = false)
    {
        var g = new GameObject(name, ui);
        // The constructor puts every new object among the roots; setting a parent moves it out of
        // the roots into that parent's children.
        if (parent != null) g.transform.parent = parent.transform;
        // SetActive returns at once when the value is unchanged, and objects start active, so only
        // active false changes anything here.
        g.SetActive(active);
        return g;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true) => Go(name, parent, active, true);

    static Text Label(string name, GameObject parent, bool active = true) => Ui(name, parent, active).AddComponent<Text>();

    static Image Picture(string name, GameObject parent) => Ui(name, parent).AddComponent<Image>();

    static GameObject Press(string name, GameObject parent, bool active = true)
    {
        var button = Ui(name, parent, active);
        button.AddComponent<Button>();
        return button;
    }

    /// <summary>Pages of which the first is shown.</summary>
    static GameObject[] Pages(string name, GameObject parent, int count) => Enumerable.Range(0, count).Select(i => Ui(name + i, parent, i == 0)).ToArray();

    /// <summary>What both scenes hold: the dialog prefab, UIData, the camera, the Canvas, its panels and labels.</summary>
    static GuiManager Common()
    {
        // The dialog is built with no parent and then taken out of the roots, so Find never sees
        // it and it appears only when Instantiate copies it; UIData.Ga keeps the reference to it.
        var dialog = Ui("Dialog", null);
        Host.Prefab(dialog);
        var box = dialog.AddComponent<MyDelegate>();
        box.Label = Label("Label", dialog);
        box.VideoMark = Ui("VideoMark", dialog);
        Press("Yes", dialog);
        Press("No", dialog);
        Go("UIData").AddComponent<UIData>().Ga = dialog;

        var camera = Go("Main Camera");
        // Camera.main looks the camera up by this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var canvas = Ui("Canvas", null);
        var gui = Go("GuiManager").AddComponent<GuiManager>();
        gui.uiPanels = panelNames.Select((name, i) => Ui(name, canvas, i == 0)).ToArray();
        gui.Appversion = Label("Version", canvas);
        gui.CanvaceIndicator = Ui("CanvaceIndicator", canvas, false);
        gui.controlManager = Go("Control");
        gui.loadingImage = Picture("LoadingBar", gui.uiPanels[6]);
        return gui;
    }

    static void Menu()
    {
        var gui = Common();
        var panels = gui.uiPanels;
        // Find searches only the active objects reached from the roots, and Common has just made
        // an active Main Camera, so this finds it.
        GameObject.Find("Main Camera").AddComponent<SlowlyRotateCamera>();
        panels[0].AddComponent<Ins>();
        gui.totalCointText = Label("Coins", panels[0]);
        gui.totalCointText1 = new[] { Label("Coins", panels[1]) };
        gui.levelButtons = Enumerable.Range(1, 3).Select(i => Press("Chapter" + i, panels[1])).ToArray();
        // Fifteen level buttons, Level1 to Level15, five to each chapter's list panel (panels 13
        // to 15).
        gui.SublevelButtons = Enumerable.Range(1, 5).Select(i => Press("Level" + i, panels[13])).ToArray();
        gui.SublevelButtons2 = Enumerable.Range(6, 5).Select(i => Press("Level" + i, panels[14])).ToArray();
        gui.SublevelButtons3 = Enumerable.Range(11, 5).Select(i => Press("Level" + i, panels[15])).ToArray();

        gui.GunDiscription = Pages("Gun", panels[9], 4);
        // One price per gun page: Gun0 costs 0 and Gun3 costs 1500.
        gui.gunPrice = new[] { 0, 500, 1000, 1500 };
        gui.Damage = Picture("Damage", panels[9]);
        gui.Accuracy = Picture("Accuracy", panels[9]);
        gui.Range = Picture("Range", panels[9]);
        gui.gunPriceText = Label("Price", panels[9]);
        gui.buyBtn = Press("Buy", panels[9], false);
        gui.selectBtn = Press("Select", panels[9]);
        gui.totalCoinGunText = Label("Coins", panels[9]);
        gui.LoactionDiscription = Pages("Location", panels[10], 3);
        gui.EnemyDiscription = Pages("Enemy", panels[11], 3);
        // One medal image per level, Medal1 to Medal15, matching the fifteen level buttons.
        gui.Medals = Enumerable.Range(1, 15).Select(i => Picture("Medal" + i, panels[12])).ToArray();
        gui.star1 = new Sprite { name = "star1" };
        gui.star2 = new Sprite { name = "star2" };
        gui.star3 = new Sprite { name = "star3" };

        var reward = Go("DailyReward").AddComponent<TimeRewardTest>();
        // The reward panel goes under the Canvas, found by name, and starts hidden, as do its
        // seven day icons.
        reward.rewardPanel = Ui("RewardPanel", GameObject.Find("Canvas"), false);
        reward.totalCashText = Label("Coins", reward.rewardPanel);
        reward.totalCashText.gameObject.AddComponent<CoinNum>();
        reward.rewardIcon = Enumerable.Range(1, 7).Select(i => Ui("Day" + i, reward.rewardPanel, false)).ToArray();
    }

    static void Chapter()
    {
        var gui = Common();
        var panels = gui.uiPanels;
        var player = Go("Player");
        player.tag = "Player";
        gui.player = player.AddComponent<FPSPlayer>();
        gui.playerhealth = 100;
        gui.visiblebody = Go("Body", player);
        // Four guns go under the player, each with 60 spare and 30 loaded; since haveWeapon starts
        // true, PlayerWeapons.CurrentWeaponBehaviorComponent gives Gun0.
        var guns = Enumerable.Range(0, 4).Select(i => Go("Gun" + i, player).AddComponent<WeaponBehavior>()).ToArray();
        foreach (var gun in guns)
        {
            gun.ammo = 60;
            gun.bulletsLeft = 30;
        }
        player.AddComponent<PlayerWeapons>().weapons = guns;
        gui.controlManager.AddComponent<ControlManager>().inputInstance = player.AddComponent<InputControl>();

        var level = Go("LevelManager").AddComponent<LevelManager>();
        level.guns = guns.Select(g => g.gameObject).ToArray();
        level.logic = Go("Logic", null, false);
        var enemies = Go("Enemies");
        // Group g holds g + 1 enemies: Group1 has 2 and Group5 has 6, twenty in all.
        level.EnemyParentObject = Enumerable.Range(1, 5).Select(group =>
        {
            var parent = Go("Group" + group, enemies);
            for (int i = 0; i < group + 1; i++) Go("Enemy", parent);
            return parent;
        }).ToArray();

        gui.healthText = Label("Health", panels[2]);
        // The shown health starts equal to gui.playerhealth, 100.
        gui.healthText.text = "100";
        gui.ammoText = Label("Ammo", panels[2]);
        // The timer image lives on the Revive panel, index 18.
        gui.timeRemainsImage = Picture("Timer", panels[18]);
        var shop = Go("BulletShop").AddComponent<BulletShop>();
        shop.reloadButton = Press("Reload", panels[2]);
        shop.totalCashText = Label("Coins", panels[2]);
        shop.totalCashTextAni = Label("CoinText", panels[2], false);
        shop.totalCashTextAni.text = "-100";
        shop.totalCashTextAni.gameObject.AddComponent<CloseTextYeYA>();
    }
}
