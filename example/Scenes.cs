/*
 * Builds the two scenes for Engine.scenes: a builder only makes GameObjects and sets components,
 * fields and button listeners, and Engine.Load sends Awake once it returns. Make, Label, Button
 * and Hidden create a child with its parts, and Hidden's CanvasGroup decides whether buttons under
 * it take clicks. Animator events map a trigger, state or bool change to methods that Engine later
 * sends to the same object. Enemy prefabs leave the roots, so only clones made by Instantiate
 * play.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The two scenes that the scripts look up, built in code as Unity would load them from its scene
/// files (which are not part of this source). Missing art is a sprite with a name only.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The parent is set after the components, so a RectTransform given here is the transform that
    /// moves; a null parent leaves the object a root.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var made = new GameObject(name, components);
        made.transform.parent = parent;
        return made;
    }

    static GameObject Label(string name, Transform parent, string text)
    {
        GameObject label = Make(name, parent, typeof(Text));
        label.GetComponent<Text>().text = text;
        return label;
    }

    static Button Button(string name, Transform parent, UnityAction call)
    {
        Button button = Make(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        button.onClick.AddListener(call);
        return button;
    }

    static CanvasGroup Hidden(GameObject ui, bool clickable)
    {
        CanvasGroup group = ui.GetComponent<CanvasGroup>() ?? (CanvasGroup)ui.AddComponent(typeof(CanvasGroup));
        group.alpha = 0;
        // clickable sets both interactable and blocksRaycasts, which Button.Click checks on a
        // button and each of its parents, so false blocks every button below.
        group.interactable = group.blocksRaycasts = clickable;
        return group;
    }

    static Vector3 At(float x, float y, float z = 0) => new Vector3(x, y, z);

    /// <summary>Scene 0, the title.</summary>
    public static void Title()
    {
        LOGOSC logo = new GameObject("GameObject", typeof(Animator), typeof(LOGOSC)).GetComponent<LOGOSC>();
        GameObject credits = new GameObject("Canvas", typeof(CanvasGroup));
        // The credits Close button refuses clicks while this group stays non-interactable; Menu
        // below has no group, so its buttons take clicks at once.
        Hidden(credits, false);
        Button("Close", credits.transform, logo.zhizuomingdan2);
        Transform menu = new GameObject("Menu").transform;
        Button("Start", menu, logo.qihuanchangjing);
        Button("Credits", menu, logo.zhizuomingdan);
        Button("Quit", menu, logo.tuichu);
    }

    /// <summary>An enemy prefab: kept out of the scene, only its clones play.</summary>
    static GameObject Enemy(string name)
    {
        var enemy = new GameObject(name, typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D), typeof(direnjiaoben)) { tag = "diren" };
        Animator death = enemy.GetComponent<Animator>();
        death.events["siwang"] = new[] { "xiaohui" };
        // siwang queues xiaohui 0.2 s of game time later: at timeScale 1 a frame adds 1/60 s, so
        // about 12 frames.
        death.eventDelay = 0.2f;
        Make("playeryinying", enemy.transform, typeof(SpriteRenderer));
        // Out of the roots, the prefab and its child never get Awake, Start, Update or collisions,
        // yet Instantiate still copies them.
        Engine.roots.Remove(enemy);
        return enemy;
    }

    /// <summary>
    /// With eventDelay 0 the three methods reach the effect on the next frame; Raise skips a method
    /// still pending, so a repeated trigger before then adds nothing.
    /// </summary>
    static void Skill(GameObject effect, string trigger, string rearm) =>
        effect.GetComponent<Animator>().events[trigger] = new[] { "zhengdongBOOLdakai", "bofangyinxiaoDCP", rearm };

    /// <summary>Scene 1, the game.</summary>
    public static void Game()
    {
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(Animator), typeof(Camer));
        camera.transform.localPosition = At(0, 0, -10);
        // Fires only on a change to false, so only after the bool was true, since an unset bool
        // reads false.
        camera.GetComponent<Animator>().events["xiangjixuanzhuanBool=False"] = new[] { "CamerHuiFu" };
        new GameObject("GlobalLight2Dplayer", typeof(Animator)).GetComponent<Animator>().SetBool("kaiguandengPlayer", true);
        new GameObject("GlobalLight2D", typeof(Animator)).GetComponent<Animator>().SetBool("kaiguandengCJ", true);

        var player = new GameObject("Player", typeof(Animator), typeof(BoxCollider2D), typeof(huadong), typeof(PlayerSX)) { tag = "Player" };
        BoxCollider2D strike = player.GetComponent<BoxCollider2D>();
        // The player's box is 0.3 square, lifted 0.58 and turned with the player in Overlaps; body
        // gets the same size without offset, centred on the player.
        strike.size = new Vector2(0.3f, 0.3f);
        strike.offset = new Vector2(0, 0.58f);
        Make("jineng", player.transform, typeof(Animator));
        GameObject body = Make("body", player.transform, typeof(BoxCollider2D), typeof(AudioSource), typeof(PlayerSS));
        body.tag = "Player";
        body.GetComponent<BoxCollider2D>().size = strike.size;

        Transform grid = new GameObject("Grid").transform;
        Type[] effect = { typeof(Animator), typeof(AudioSource), typeof(diancipaoSC) };
        Skill(Make("JnY", Make("DiancipaoFangXiang", grid).transform, effect), "diancipaotrg", "diancipaoBOOLdakai");
        Skill(Make("DianJN", grid, effect), "diantrg", "dianBOOLdakai");

        GameObject[] kinds = { Enemy("diren1"), Enemy("diren2"), Enemy("diren3"), Enemy("diren4"), Enemy("diren5"), Enemy("diren6") };
        var enemies = new GameObject[21];
        // Slots 0 to 19 cycle diren1 to diren5 by i % 5, four times each; only slot 20 holds
        // diren6.
        for (int i = 0; i < enemies.Length; i++) enemies[i] = kinds[i < 20 ? i % 5 : 5];
        // x and y place a door 6 from the centre and z is its turn in degrees, e.g. the top door
        // at (0, 6) turned 180.
        Vector3[] doors = { At(0, 6, 180), At(0, -6, 0), At(6, 0, 90), At(-6, 0, 270) };
        for (int i = 0; i < 4; i++)
        {
            var door = new GameObject("men" + (i + 1), typeof(SpriteRenderer), typeof(men), typeof(shuaguai));
            door.transform.localPosition = At(doors[i].x, doors[i].y);
            door.transform.localEulerAngles = At(0, 0, doors[i].z);
            door.GetComponent<shuaguai>().guaiwu = enemies;
            var wall = new GameObject("SW", typeof(BoxCollider2D)) { tag = "SW" };
            // Each wall lies 1.5 times as far out, e.g. (0, 9) for the top door; where x is 0 it
            // is 19 wide and 1 high, else 1 wide and 19 high.
            wall.transform.localPosition = At(doors[i].x * 1.5f, doors[i].y * 1.5f);
            wall.GetComponent<BoxCollider2D>().size = doors[i].x == 0 ? new Vector2(19, 1) : new Vector2(1, 19);
        }

        DeBugSC debug = new GameObject("DeBug", typeof(DeBugSC)).GetComponent<DeBugSC>();
        debug.JinBi = 10;
        debug.DunPaiBuffZongTime = 6;
        debug.PlayerFanXiangTime = 7;
        debug.OfflightTime = 11;
        debug.PlayerHP = debug.PlayerMAXHP = 10;

        var canvas = new GameObject("Canvas", typeof(JiNengZTSC), typeof(SevePlayerData), typeof(UItanchu), typeof(youxijieshaoguanbi));
        Transform ui = canvas.transform;
        canvas.GetComponent<SevePlayerData>().s_PlayerJiFen = "PlayerJiFen";
        Label("goldtext", ui, "10");
        Label("zuigaofentext", Label("Text", ui, "0").transform, "");
        Transform health = Make("xuetiaobeijing", ui).transform;
        Label("dangqianxueliang", health, "10");
        Label("xueliangzongshu", health, "10");
        Make("xuetiao", health, typeof(Image));

        GameObject shield = Make("JiNengButton", ui, typeof(Image), typeof(CanvasGroup), typeof(Button), typeof(JinengSC));
        // Fill 0 and a non-interactable group make Click return false while that holds; its
        // listener is the JinengSC on the same object.
        shield.GetComponent<Image>().fillAmount = 0;
        shield.GetComponent<CanvasGroup>().interactable = false;
        shield.GetComponent<Button>().onClick.AddListener(shield.GetComponent<JinengSC>().shifangjinengKG);
        foreach (string countdown in new[] { "JiNengTime", "FanXiangTime", "GuanDengTime", "XuanZhuanTime" })
            Hidden(Label(countdown, ui, ""), true);
        Transform passive = Make("BeiDongUI", ui).transform;
        foreach (string skill in new[] { "xixue", "diancipao", "dian" })
            Label(skill + "time", Hidden(Make(skill + "UI", passive), true).transform, "");

        GameObject buy = Make("Buy", ui, typeof(Animator), typeof(BuySC));
        buy.GetComponent<Animator>().events["buyDHl"] = new[] { "zanting" };
        Transform values = Make("PlayershuxingPanel", buy.transform).transform;
        foreach (string value in new[] { "hpmax", "jinbimax", "xixuemax", "diancipaomax", "dianmax" }) Label(value, values, "");
        BuySC shop = buy.GetComponent<BuySC>();
        Button("BuyHp", buy.transform, shop.BuyHp);
        Button("BuyJinBi", buy.transform, shop.BuyJinBi);
        Button("BuyXiXue", buy.transform, shop.BuyXiXue);
        Button("BuyDianCiPao", buy.transform, shop.BuyDianCiPao);
        Button("BuyDian", buy.transform, shop.BuyDian);
        Button("BuyButton", ui, shop.OnBuy);
        Button("StopButton", ui, canvas.GetComponent<UItanchu>().StopAN);

        GameObject panel = Make("Panel", ui, typeof(CanvasGroup), typeof(panljiaoben));
        Hidden(panel, false);
        panljiaoben end = panel.GetComponent<panljiaoben>();
        end.UItupian = new[] { new Sprite { name = "zailaiyici" }, new Sprite { name = "fanhui" } };
        Label("zuihoudefen", panel.transform, "");
        Button("zailaiyiciButton", panel.transform, end.zailaiyici).image.sprite = end.UItupian[1];
        Button("tuichuButton", panel.transform, end.tuichuyouxi);

        youxijieshaoguanbi intro = canvas.GetComponent<youxijieshaoguanbi>();
        // Its RectTransform replaces the default Transform in AddComponent, and Make then moves
        // that one under the canvas at x -2850.
        GameObject introPanel = Make("Image", ui, typeof(RectTransform));
        introPanel.transform.localPosition = At(-2850, -19);
        Button("Close", introPanel.transform, intro.youxijieshaotuichu);
        Button("HelpButton", ui, intro.youxijieshaodakai);
    }
}
