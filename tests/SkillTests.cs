/*
 * Checks the skills, shop, HUD, debug panel and door colours in the game scene, using the same
 * Play setup as the combat tests. Chances are set to 100 where a skill must fire every time, and
 * to 66 where a cap is tested. Kill lands one kill per frame, so skill fill and lifesteal can be
 * counted hit by hit. Long waits are plain frame counts, so they depend on the game's timings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillTests : Play
{
    [Fact]
    public void DiancipaoAndDianFireOnAStrikeOnlyWhileHeldAimedAndReArm()
    {
        Game();
        // Facing left (90), so an enemy coming from −x meets the strike.
        Do("swipe left");
        JiNengZTSC.DianCiPaoGaiLv = JiNengZTSC.DianGaiLv = 100;
        Animator diancipao = Get<Animator>("Grid/DiancipaoFangXiang/JnY"), dian = Get<Animator>("Grid/DianJN");
        Spawn(0, -1, 0, 270);
        Do("frames 2");
        // Even at 100 percent, nothing fires while the passive flags are off.
        Assert.Empty(diancipao.triggers.Concat(dian.triggers));
        JiNengZTSC.BDJN_diancipaobool = JiNengZTSC.BDJN_dianbool = true;
        Spawn(0, -1, 0, 270);
        Do("frames 1");
        // One frame after the strike, both switches are off and each trigger has fired once, in
        // this order.
        Assert.False(JiNengZTSC.DianCiPaoKaiGuan || JiNengZTSC.DianKaiGuan);
        Assert.Equal(new[] { "diancipaotrg", "diantrg" }, diancipao.triggers.Concat(dian.triggers));
        // The direction object turns to the player's facing.
        Assert.Equal(90, GameObject.Find("Grid/DiancipaoFangXiang").transform.localEulerAngles.z);
        Do("frames 2");
        // Two frames later both switches are back on, so the next strike can fire again.
        Assert.True(JiNengZTSC.DianCiPaoKaiGuan && JiNengZTSC.DianKaiGuan);
        Assert.Equal(new[] { 1, 1 }, new[] { Get<AudioSource>("Grid/DiancipaoFangXiang/JnY").plays, Get<AudioSource>("Grid/DianJN").plays });
        Transform camera = GameObject.Find("Main Camera").transform;
        Assert.NotEqual("(0.00, 0.00, -10.00)", camera.localPosition.ToString());
        // Within 30 frames the camera returns to its rest position.
        Do("frames 30");
        Assert.Equal("(0.00, 0.00, -10.00)", camera.localPosition.ToString());
    }

    [Fact]
    public void LifestealHealsOnAKillWhileHeldNeverAboveTheMaximum()
    {
        Game();
        JiNengZTSC.XiXueGailv = 100;
        JiNengZTSC.PlayerHp = 8;
        Kill();
        // Without the flag, a kill does not heal.
        Assert.Equal(8, JiNengZTSC.PlayerHp);
        JiNengZTSC.BDJN_xixuebool = true;
        Kill();
        Kill();
        // Two kills take health from 8 to 10.
        Assert.Equal(10, JiNengZTSC.PlayerHp);
        Kill();
        Do("frames 1");
        // A third kill at full health stays at the maximum of 10, and the HUD shows a full bar.
        Assert.Equal(10, JiNengZTSC.PlayerHp);
        Assert.Equal("10", Get<Text>("Canvas/xuetiaobeijing/dangqianxueliang").text);
        Assert.Equal(1, Get<Image>("Canvas/xuetiaobeijing/xuetiao").fillAmount);
    }

    [Fact]
    public void ShieldUnlocksWhenFullWidensTheBoxForItsTimeThenLocks()
    {
        Game();
        BoxCollider2D box = Get<BoxCollider2D>("Player");
        Image fill = Get<Image>("Canvas/JiNengButton");
        CanvasGroup button = Get<CanvasGroup>("Canvas/JiNengButton");
        // 19 kills give a fill of 0.95, one short of full.
        for (int i = 0; i < 19; i++) Kill();
        Do("click JiNengButton");
        // The command prints this when a CanvasGroup blocks the click.
        Assert.Contains("keeps the click out", output.ToString());
        Kill();
        Do("frames 1", "click JiNengButton", "frames 2");
        // While shielded, the box is 1.2 square and centred.
        Assert.Equal("(1.20, 1.20, 0.00) (0.00, 0.00, 0.00)", $"{box.size} {box.offset}");
        Assert.True(Get<Animator>("Player/jineng").GetBool("jineng"));
        Assert.Equal(1, Get<CanvasGroup>("Canvas/JiNengTime").alpha);
        Assert.Equal("5", Get<Text>("Canvas/JiNengTime").text);
        // Facing 90 from +x, the enemy walks into the shielded player.
        Spawn(0, 1, 0, 90);
        Do("frames 2");
        // Contact during the shield does not refill the button.
        Assert.Equal(0, fill.fillAmount);
        Until(() => JiNengZTSC.DunTime == 0);
        Do("frames 1");
        // When the time ends, the box returns to 0.3 with its offset 0.58 up.
        Assert.Equal("(0.30, 0.30, 0.00) (0.00, 0.58, 0.00)", $"{box.size} {box.offset}");
        // The button is left locked but still blocks raycasts, so clicks are kept out until it
        // fills again.
        Assert.True(!button.interactable && button.blocksRaycasts && fill.fillAmount == 0);
        Assert.False(Get<Animator>("Player/jineng").GetBool("jineng"));
        Assert.Equal(0, Get<CanvasGroup>("Canvas/JiNengTime").alpha);
    }

    [Fact]
    public void HudCountsHandicapsDownAndRestoresLightsAndCamera()
    {
        Game();
        JiNengZTSC.PlayerHp = 1000;
        JiNengZTSC.IsFanXiang = JiNengZTSC.IsGuanDeng = JiNengZTSC.IsXuanZhuan = true;
        Do("frames 2");
        Animator player = Get<Animator>("GlobalLight2Dplayer"), map = Get<Animator>("GlobalLight2D"), camera = Get<Animator>("Main Camera");
        Assert.False(player.GetBool("kaiguandengPlayer") || map.GetBool("kaiguandengCJ"));
        Assert.True(camera.GetBool("xiangjixuanzhuanBool"));
        // Countdowns start at 6, 10 and 21 for the three handicaps.
        Assert.Equal(new[] { "6", "10", "21" }, new[] { "FanXiangTime", "GuanDengTime", "XuanZhuanTime" }.Select(t => Get<Text>("Canvas/" + t).text));
        Assert.All(new[] { "FanXiangTime", "GuanDengTime", "XuanZhuanTime" }, t => Assert.Equal(1, Get<CanvasGroup>("Canvas/" + t).alpha));
        // Turned by hand so the test can show the camera angle being reset to 0.
        camera.transform.localEulerAngles = new Vector3(0, 0, 30);
        Do("frames 1400");
        Assert.True(player.GetBool("kaiguandengPlayer") && map.GetBool("kaiguandengCJ"));
        Assert.False(camera.GetBool("xiangjixuanzhuanBool"));
        Assert.Equal(22, Get<Camera>("Main Camera").focalLength);
        Assert.Equal(0, camera.transform.localEulerAngles.z);
        Assert.All(new[] { "FanXiangTime", "GuanDengTime", "XuanZhuanTime" }, t => Assert.Equal(0, Get<CanvasGroup>("Canvas/" + t).alpha));
        JiNengZTSC.JinBiShuLiang = 25;
        JiNengZTSC.PlayerHpMXA = 20;
        JiNengZTSC.PlayerHp = 5;
        Do("frames 1");
        // The HUD copies the statics; 5 of 20 gives a fill of 0.25.
        Assert.Equal("25 20", Get<Text>("Canvas/goldtext").text + " " + Get<Text>("Canvas/xuetiaobeijing/xueliangzongshu").text);
        Assert.Equal(0.25f, Get<Image>("Canvas/xuetiaobeijing/xuetiao").fillAmount);
    }

    [Fact]
    public void PassiveSkillCountdownHidesAtTheEnd()
    {
        Game();
        JiNengZTSC.PlayerHp = 1000;
        JiNengZTSC.BDJN_dianbool = true;
        Do("frames 2");
        Assert.Equal(1, Get<CanvasGroup>("Canvas/BeiDongUI/dianUI").alpha);
        // After 3600 frames the countdown ends, hides its UI and clears the flag.
        Do("frames 3600");
        Assert.Equal(0, Get<CanvasGroup>("Canvas/BeiDongUI/dianUI").alpha);
        Assert.False(JiNengZTSC.BDJN_dianbool);
    }

    /// <summary>
    /// Reads the five shop values in the order hpmax, jinbimax, xixuemax, diancipaomax, dianmax.
    /// </summary>
    string Values() => string.Join(" ", new[] { "hpmax", "jinbimax", "xixuemax", "diancipaomax", "dianmax" }.Select(v => Get<Text>("Canvas/Buy/PlayershuxingPanel/" + v).text));

    [Fact]
    public void ShopOpensSlowsTimeSellsUpgradesForTenCoinsAndCloses()
    {
        Game();
        Animator shop = Get<Animator>("Canvas/Buy");
        Do("click BuyButton", "frames 1");
        // Opening the shop slows time to 0.02 instead of stopping it.
        Assert.True(shop.GetBool("Buybool") && shop.state == "buyDHl" && Time.timeScale == 0.02f);
        JiNengZTSC.JinBiShuLiang = 50;
        // Six clicks against 50 coins: at 10 a purchase, at most five can be paid for, and the
        // coins must end at exactly 0.
        Do("click BuyHp", "click BuyJinBi", "click BuyXiXue", "click BuyDianCiPao", "click BuyDian", "click BuyHp", "frames 1");
        Assert.Equal(0, JiNengZTSC.JinBiShuLiang);
        Assert.Equal("12 32 2 3 3", Values());
        Do("click BuyButton");
        Assert.True(!shop.GetBool("Buybool") && shop.state == "buyDHh" && Time.timeScale == 1);
    }

    [Fact]
    public void PercentageUpgradesStopAt66()
    {
        Game();
        JiNengZTSC.JinBiShuLiang = 100;
        JiNengZTSC.JinBiBaoLv = 65;
        JiNengZTSC.XiXueGailv = JiNengZTSC.DianCiPaoGaiLv = JiNengZTSC.DianGaiLv = 66;
        // JinBiBaoLv 65 takes one step to 66; the second click and the three at 66 are refused.
        // Only 10 of the 100 coins are spent.
        Do("click BuyJinBi", "click BuyJinBi", "click BuyXiXue", "click BuyDianCiPao", "click BuyDian", "frames 1");
        Assert.Equal(90, JiNengZTSC.JinBiShuLiang);
        Assert.Equal("10 66 66 66 66", Values());
    }

    [Fact]
    public void DebugPanelDrivesTheGameFromTheInspector()
    {
        Game();
        Do("set DeBug JinBi 99", "set DeBug OffLight true", "set DeBug DunPaiBuffZongTime 3", "frames 1");
        // The values alone change nothing until zongbool is set.
        Assert.Equal(10, JiNengZTSC.JinBiShuLiang);
        Do("set DeBug zongbool true", "frames 1");
        // Once zongbool is set, JinBi sets the coins, OffLight sets IsGuanDeng and
        // DunPaiBuffZongTime sets DunDcTime.
        Assert.True(JiNengZTSC.JinBiShuLiang == 99 && JiNengZTSC.IsGuanDeng && JiNengZTSC.DunDcTime == 3);
        Assert.Equal("0", Get<Text>("Canvas/Text").text);
        // Score, fill and health each apply only with their own flag: FenShuBool, DunBool or
        // HPBool.
        Do("set DeBug FenShuBool true", "set DeBug ZongFenShu 42", "set DeBug DunBool true", "set DeBug JiNengCao 0.5",
           "set DeBug HPBool true", "set DeBug PlayerHP 3", "set DeBug PlayerMAXHP 20", "frames 2");
        Assert.Equal("42", Get<Text>("Canvas/Text").text);
        Assert.Equal(0.5f, Get<Image>("Canvas/JiNengButton").fillAmount);
        Assert.True(JiNengZTSC.PlayerHp == 3 && JiNengZTSC.PlayerHpMXA == 20);
        Assert.Equal("3 20", Get<Text>("Canvas/xuetiaobeijing/dangqianxueliang").text + " " + Get<Text>("Canvas/xuetiaobeijing/xueliangzongshu").text);
        // 3 of 20 gives a fill of 0.15.
        Assert.Equal(0.15f, Get<Image>("Canvas/xuetiaobeijing/xuetiao").fillAmount, 4);
    }

    [Fact]
    public void EachDoorsRedChannelGoesFromItsStartToZeroAndBack()
    {
        Game();
        SpriteRenderer[] doors = Engine.Objects().Where(o => o.name.StartsWith("men")).Select(o => o.GetComponent<SpriteRenderer>()).ToArray();
        float[] start = doors.Select(d => d.color.r).ToArray(), low = (float[])start.Clone(), back = new float[4];
        for (int frame = 0; frame < 1800; frame++)
        {
            Engine.Frame();
            for (int i = 0; i < 4; i++)
            {
                // Tracks the lowest red reached. Only after it falls below 0.01 does it record the
                // highest red seen later, and a still-falling frame updates only the low.
                if (doors[i].color.r < low[i]) low[i] = doors[i].color.r;
                else if (low[i] < 0.01f) back[i] = System.Math.Max(back[i], doors[i].color.r);
            }
        }
        // Each door must reach near 0 and climb back to near 1 within 1800 frames.
        for (int i = 0; i < 4; i++) Assert.True(start[i] <= 4.01f && low[i] < 0.01f && back[i] >= 0.99f);
    }
}
