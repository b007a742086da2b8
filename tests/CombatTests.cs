/*
 * Plays the game scene and checks combat: swipes turning the player, enemies sent from the doors,
 * speed caps by score, strikes, wall and body contacts, handicaps, pause, death and best score.
 * Each test inherits from Play a fresh set of statics, a temporary PlayerPrefs file and random
 * seed 7, then calls Game() and sends text commands through Do. Results are read back from the
 * statics and from scene objects found by path. Until advances one frame at a time, for up to 3000
 * frames, and fails if its condition never holds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : Play
{
    /// <summary>
    /// Looked up on each use, so it always finds the Player of the scene now loaded.
    /// </summary>
    static Transform Player => GameObject.Find("Player").transform;

    /// <summary>
    /// Returns the z angle read straight after the swipe command, with no extra frame.
    /// </summary>
    float Swiped(string way)
    {
        Do("swipe " + way);
        return Player.localEulerAngles.z;
    }

    [Fact]
    public void SwipesTurnThePlayerAndAreReversedWhileFanXiang()
    {
        Game();
        // Normal mapping: left 90, right 270, down 180 and up 0 degrees about z.
        Assert.Equal(new float[] { 90, 270, 180, 0 }, new[] { Swiped("left"), Swiped("right"), Swiped("down"), Swiped("up") });
        JiNengZTSC.IsFanXiang = true;
        // With IsFanXiang set, each swipe gives the angle of the opposite way, so left now gives
        // 270, the value right gave before.
        Assert.Equal(new float[] { 270, 90, 0, 180 }, new[] { Swiped("left"), Swiped("right"), Swiped("down"), Swiped("up") });
    }

    /// <summary>
    /// Presses at screen centre for one frame, moves to each dragX offset one frame at a time, then
    /// releases. An offset equal to the first stays level; any other also rises 300 pixels. So
    /// Touch(-108, -100) first drags 108 left, then 100 left and 300 up.
    /// </summary>
    static void Touch(params float[] dragX)
    {
        var centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Input.mousePosition = centre;
        Input.mouseHeld = true;
        Engine.Frame();
        foreach (float x in dragX)
        {
            Input.mousePosition = centre + new Vector3(x, x == dragX[0] ? 0 : 300, 0);
            Engine.Frame();
        }
        Input.mouseHeld = false;
        Engine.Frame();
    }

    [Fact]
    public void ShortDragsPausedTimeAndSecondTurnsInOneTouchLeaveTheFacing()
    {
        Game();
        // A 50-pixel drag is expected to be too short to turn the player.
        Touch(50);
        Assert.Equal(0, Player.localEulerAngles.z);
        Time.timeScale = 0.05f;
        // At timeScale 0.05 a swipe is expected to leave the facing at 0.
        Assert.Equal(0, Swiped("left"));
        Time.timeScale = 1;
        Touch(-108, -100);
        // The first turn of the touch, left, gives 90, and the later upward move does not turn the
        // player again.
        Assert.Equal(90, Player.localEulerAngles.z);
    }

    /// <summary>
    /// Queried anew on every call, so inside Until it sees the enemies alive on that frame.
    /// </summary>
    static GameObject[] Enemies() => Engine.Objects().Where(o => o.tag == "diren").ToArray();

    [Fact]
    public void EachDoorSendsEnemiesFacingThePlayer()
    {
        Game();
        // A large health keeps the player alive through the long wait.
        JiNengZTSC.PlayerHp = 1000;
        GameObject[] doors = Engine.Objects().Where(o => o.name.StartsWith("men")).ToArray();
        var sent = new System.Collections.Generic.HashSet<GameObject>();
        Until(() =>
        {
            foreach (GameObject enemy in Enemies())
            {
                // Every enemy must be a clone of one of the six prefabs named diren1 to diren6.
                Assert.Matches(@"^diren[1-6]\(Clone\)$", enemy.name);
                // An enemy is credited to a door when its position prints the same as the door's
                // and its z angle matches the door's, which is true only before it has moved.
                // Comparing two-decimal strings lets tiny float differences pass.
                sent.UnionWith(doors.Where(d => d.transform.position.ToString() == enemy.transform.position.ToString() && d.transform.localEulerAngles.z == enemy.transform.localEulerAngles.z));
            }
            // Ends once each of the four doors has been credited at least once.
            return sent.Count == 4;
        });
    }

    [Fact]
    public void ScoreBandsRaiseTheSpeedCap()
    {
        Game();
        // The score is read from Canvas/Text, so writing a number there is enough to enter a band.
        // For example, 250 is expected to give a cap of 333 one frame later.
        foreach (var (score, cap) in new[] { (50, 200), (150, 250), (250, 333), (500, 444), (800, 555), (1500, 777) })
        {
            Get<Text>("Canvas/Text").text = score.ToString();
            Do("frames 1");
            Assert.Equal(cap, shuaguai.suijisudushangxiandiren);
        }
    }

    [Fact]
    public void EnemiesMoveAlongTheirFacingFasterTheLongerTheyLive()
    {
        Game();
        // Kind 0 at four corners, facing 0, 90, 180 and 270.
        GameObject[] enemies = { Spawn(0, 3, -3, 0), Spawn(0, 3, 3, 90), Spawn(0, -3, 3, 180), Spawn(0, -3, -3, 270) };
        // Each facing's direction is (0, 1) turned by the z angle. For 90 the rotation gives x =
        // 0·cos90 − 1·sin90 = −1 and y = 0, so the step is (−1, 0).
        Vector3[] ways = { new Vector3(0, 1, 0), new Vector3(-1, 0, 0), new Vector3(0, -1, 0), new Vector3(1, 0, 0) };
        // Returns each enemy's displacement over 30 frames.
        Vector3[] Steps()
        {
            Vector3[] before = enemies.Select(e => e.transform.position).ToArray();
            Do("frames 30");
            return enemies.Select((e, i) => e.transform.position - before[i]).ToArray();
        }
        Vector3[] first = Steps(), second = Steps();
        for (int i = 0; i < 4; i++)
        {
            // The dot product with the facing must be positive, so the enemy moved forward.
            float along = first[i].x * ways[i].x + first[i].y * ways[i].y;
            // The cross product near zero means the step runs parallel to the facing.
            Assert.True(along > 0 && Mathf.Abs(first[i].x * ways[i].y - first[i].y * ways[i].x) < 1e-5);
            // The second 30-frame step must go further than the first, so the speed grows with
            // age.
            Assert.True(second[i].x * ways[i].x + second[i].y * ways[i].y > along);
        }
    }

    [Fact]
    public void StrikingAnEnemyKillsItAndPays()
    {
        Game();
        // With JinBiBaoLv at 100, the kill is expected to pay a coin every time, taking the
        // starting 10 to 11.
        JiNengZTSC.JinBiBaoLv = 100;
        Transform camera = GameObject.Find("Main Camera").transform;
        // One unit above the player, facing 180, the same place Kill uses.
        GameObject enemy = Spawn(0, 0, 1, 180);
        Do("frames 1");
        Assert.Null(enemy.GetComponent<BoxCollider2D>());
        Assert.Null(enemy.transform.Find("playeryinying"));
        Assert.Equal(1, enemy.GetComponent<AudioSource>().plays);
        Assert.Equal(11, JiNengZTSC.JinBiShuLiang);
        // The skill fill is 1/20 per kill; the shield test needs 20 kills to unlock the button.
        Assert.Equal(0.05f, Get<Image>("Canvas/JiNengButton").fillAmount, 4);
        Assert.Contains("gongji", Get<Animator>("Player").triggers);
        Do("frames 1");
        // One frame after the strike, the camera is shaken off its rest position of (0, 0, −10).
        Assert.NotEqual("(0.00, 0.00, -10.00)", camera.localPosition.ToString());
        // The score stays 0 until the enemy object is gone, then becomes 1.
        Assert.Equal("0", Get<Text>("Canvas/Text").text);
        Until(() => !Live(enemy));
        Assert.Equal("1", Get<Text>("Canvas/Text").text);
        Assert.Equal("(0.00, 0.00, -10.00)", camera.localPosition.ToString());
    }

    [Fact]
    public void AnEnemyMeetingTheStrikeAndTheBodyAtOncePaysOnePoint()
    {
        Game();
        // Facing 270, the enemy moves in +x, so it meets the strike and the body together; the
        // score must still rise by only one.
        GameObject enemy = Spawn(0, -1.2f, 0, 270);
        Until(() => !Live(enemy));
        Assert.Equal("1", Get<Text>("Canvas/Text").text);
    }

    [Fact]
    public void AWallRemovesAnEnemyWithNoReward()
    {
        Game();
        // Facing 180 from below the player, the enemy moves away until a wall removes it. No
        // score, coin or fill is given.
        GameObject enemy = Spawn(0, 0, -7.5f, 180);
        Until(() => !Live(enemy));
        Assert.Equal("0", Get<Text>("Canvas/Text").text);
        Assert.Equal(10, JiNengZTSC.JinBiShuLiang);
        Assert.Equal(0, Get<Image>("Canvas/JiNengButton").fillAmount);
    }

    [Fact]
    public void TheSkillEnemyGivesAPassiveSkillWithItsCountdown()
    {
        Game();
        // Kills prefab guaiwu[20] up to 20 times until one of the three passive flags is set. If
        // none is set, the name "none" makes Get fail.
        for (int i = 0; i < 20 && !(JiNengZTSC.BDJN_xixuebool || JiNengZTSC.BDJN_diancipaobool || JiNengZTSC.BDJN_dianbool); i++) Kill(20);
        Do("frames 2");
        string skill = JiNengZTSC.BDJN_xixuebool ? "xixue" : JiNengZTSC.BDJN_diancipaobool ? "diancipao" : JiNengZTSC.BDJN_dianbool ? "dian" : "none";
        Assert.Equal(1, Get<CanvasGroup>($"Canvas/BeiDongUI/{skill}UI").alpha);
        // Two frames after the skill is granted, its countdown shows 59.
        Assert.Equal("59", Get<Text>($"Canvas/BeiDongUI/{skill}UI/{skill}time").text);
    }

    [Fact]
    public void AnEnemyReachingTheBodyCostsHealthAndAtZeroThePlayerDies()
    {
        Game();
        // Each body hit now costs 3, so the first enemy from below is expected to take health from
        // 10 to 7 and the bar to 7/10.
        JiNengZTSC.XiaoBinShangHai = 3;
        Spawn(0, 0, -1.5f, 0);
        Until(() => JiNengZTSC.PlayerHp < 10);
        Do("frames 1");
        Assert.Equal(7, JiNengZTSC.PlayerHp);
        Assert.Equal("7", Get<Text>("Canvas/xuetiaobeijing/dangqianxueliang").text);
        Assert.Equal(0.7f, Get<Image>("Canvas/xuetiaobeijing/xuetiao").fillAmount, 4);
        Spawn(0, 0, -1.5f, 0);
        Spawn(0, 0, -1.5f, 0);
        Until(() => !JiNengZTSC.PlayerCunHuo);
        Do("frames 1");
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void Diren5RollsAHandicapOtherEnemiesDoNot()
    {
        Game();
        JiNengZTSC.PlayerHp = 1000;
        bool Any() => JiNengZTSC.IsFanXiang || JiNengZTSC.IsGuanDeng || JiNengZTSC.IsXuanZhuan;
        // Spawns an enemy that walks up into the player and waits until the health drops. It
        // returns the health before the hit.
        float Hit(int kind)
        {
            float hp = JiNengZTSC.PlayerHp;
            Spawn(kind, 0, -1.5f, 0);
            Until(() => JiNengZTSC.PlayerHp < hp);
            return hp;
        }
        // A kind-0 hit must not set any handicap.
        Hit(0);
        Assert.False(Any());
        var seen = new System.Collections.Generic.HashSet<string>();
        // With seed 7, the rolls repeat from run to run; 40 hits are expected to show all four
        // outcomes.
        for (int i = 0; i < 40 && seen.Count < 4; i++)
        {
            Hit(4);
            // Only the first flag in this order is recorded.
            seen.Add(JiNengZTSC.IsFanXiang ? "FanXiang" : JiNengZTSC.IsGuanDeng ? "GuanDeng" : JiNengZTSC.IsXuanZhuan ? "XuanZhuan" : "none");
            // Cleared after each hit so the next roll is read on its own.
            JiNengZTSC.IsFanXiang = JiNengZTSC.IsGuanDeng = JiNengZTSC.IsXuanZhuan = false;
        }
        Assert.Equal(4, seen.Count);
    }

    [Fact]
    public void PauseFadesThePanelInStopsTimeAndResumes()
    {
        Game();
        Get<Text>("Canvas/Text").text = "4";
        CanvasGroup panel = Get<CanvasGroup>("Canvas/Panel");
        // About halfway through the fade (alpha near 0.5), time still runs.
        Do("click StopButton", "frames 15");
        Assert.InRange(panel.alpha, 0.45f, 0.55f);
        Assert.Equal(1, Time.timeScale);
        Do("frames 16");
        // By 31 frames the panel is fully shown and time is stopped.
        Assert.True(Time.timeScale == 0 && panel.alpha >= 1 && panel.interactable);
        Assert.Equal("4", Get<Text>("Canvas/Panel/zuihoudefen").text);
        // The sprite tells the two uses of the panel apart: fanhui when paused, zailaiyici after
        // death.
        Assert.Equal("fanhui", Get<Image>("Canvas/Panel/zailaiyiciButton").sprite.name);
        Do("click zailaiyiciButton");
        Assert.True(panel.alpha == 0 && !panel.interactable && !panel.blocksRaycasts && Time.timeScale == 1);
    }

    [Fact]
    public void DeathOffersARestartThatResetsEveryValueAndReloads()
    {
        Game();
        JiNengZTSC.PlayerHp = 1;
        JiNengZTSC.JinBiShuLiang = 40;
        JiNengZTSC.BDJN_dianbool = true;
        shuaguai.suijisudushangxiandiren = 777;
        Get<Text>("Canvas/Text").text = "9";
        Spawn(0, 0, -1.5f, 0);
        Until(() => Time.timeScale == 0);
        // Health 1 makes this single hit fatal, which stops time and shows the restart sprite.
        Assert.Equal("zailaiyici", Get<Image>("Canvas/Panel/zailaiyiciButton").sprite.name);
        Do("click zailaiyiciButton", "frames 2");
        Assert.True(JiNengZTSC.PlayerHp == 10 && JiNengZTSC.JinBiShuLiang == 10 && JiNengZTSC.PlayerCunHuo && !JiNengZTSC.BDJN_dianbool);
        // 200 is the cap of the lowest score band.
        Assert.Equal(200, shuaguai.suijisudushangxiandiren);
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(GameObject.Find("Player"));
        Assert.Equal("0", Get<Text>("Canvas/Text").text);
    }

    [Fact]
    public void BestScoreIsShownRaisedSavedAndKeptAcrossANewStart()
    {
        // Set before the run starts, so the best score shown starts at 5.
        PlayerPrefs.SetInt("PlayerJiFen", 5);
        Game();
        Text score = Get<Text>("Canvas/Text"), best = Get<Text>("Canvas/Text/zuigaofentext");
        Assert.Equal("5", best.text);
        score.text = "3";
        Do("frames 1");
        // A lower score leaves the best score unchanged.
        Assert.Equal("5", best.text);
        score.text = "7";
        Do("frames 1");
        Assert.Equal("7", best.text);
        // A new start keeps PlayerPrefs.path, so the saved 7 is read back.
        Program.Start();
        Game();
        Assert.Equal("7", Get<Text>("Canvas/Text/zuigaofentext").text);
    }
}
