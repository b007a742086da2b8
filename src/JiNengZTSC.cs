/*
 * Runs the in-game status HUD: each frame it advances timers for several timed effects kept in
 * public static fields, shows each remaining time as whole seconds on a CanvasGroup and Text pair,
 * and drives light and camera Animator bools while darkness or rotation is active. Other scripts
 * set these flags, read them or reset them, so the state belongs to the class and outlives scene
 * reloads. Start must resolve every UI child before Update runs, and Update ends by refreshing the
 * coin count and health bar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class JiNengZTSC : MonoBehaviour
{
    Animator PlayerLight;//玩家
    Animator MapsLight;//地图
    Animator XiangJianim;//摄像机
    CanvasGroup DunJNZT;
    Text DunJNTEXT;
    CanvasGroup FanXiangJNZT;
    Text FanXiangJNTEXT;
    CanvasGroup OffLightJNZT;
    Text OffLightJNTEXT;
    CanvasGroup XiXueUI;
    Text XiXueText;
    CanvasGroup DianCiPaoUI;
    Text DianCiPaoText;
    CanvasGroup DianUI;
    Text DianText;
    CanvasGroup XuanZhuanUI;
    Text XuanZhuanText;
    public static float PlayerHpMXA = 10f;
    Text JinBiText;//金币显示
    Image xuetiao;
    public static float PlayerHp = 10f;
    Text hpmax;
    public static int JinBiBaoLv = 30;
    public static int JinBiShuLiang = 10;
    /// <summary>
    /// Read by UItanchu and panljiaoben: while true, the panel fade can repeat and the retry button
    /// shows the UItupian[1] sprite.
    /// </summary>
    public static bool PlayerCunHuo = true;
    public static int XiXueGailv = 1;
    public static int DianGaiLv = 2;
    public static bool DianKaiGuan = true;
    public static int DianCiPaoGaiLv = 2;
    public static bool DianCiPaoKaiGuan = true;


    //主动
    public static bool BDJN_xixuebool = false;
    public static bool BDJN_diancipaobool = false;
    public static bool BDJN_dianbool = false;
    /// <summary>
    /// Seconds elapsed in each active cooldown; each countdown method adds Time.deltaTime and
    /// zeroes the value when its cooldown ends.
    /// </summary>
    public static float XiXueTime = 0;
    public static float DianCiPaoTime = 0;
    public static float DianTime = 0;
    /// <summary>
    /// Cooldown lengths compared against the elapsed times; at 60 the text reads 59 after the first
    /// frame, because 60 minus 0.02 is 59.98.
    /// </summary>
    public static float XiXueDCTime = 60;
    public static float DianCiPaoDCTime = 60;
    public static float DianDCTime = 60;
    public static float XiXueDCTimeMXA = 60;
    public static float DianCiPaoDCTimeMXA = 60;
    public static float DianDCTimeMXA = 60;
    //被动
    public static float DunTime;
    /// <summary>
    /// JinengSC ends the shield when DunTime reaches this, and DunSkie shows the remainder.
    /// </summary>
    public static float DunDcTime = 6;
    /// <summary>
    /// While true, huadong maps each swipe to the opposite facing.
    /// </summary>
    public static bool IsFanXiang = false;
    public static float FanXiangDeBuffTime;
    public static float FanXiangDeBuffDcTime = 7;
    public static bool IsGuanDeng = false;
    public static float KaiGuanDengDeBuffTime;
    public static float KaiGuanDengDeBuffDcTime = 11;
    public static bool IsXuanZhuan = false;
    public static float XuanZhuanDeBuffTime;
    public static float XuanZhuanDeBuffDcTime = 22;
    public static float XiaoBinShangHai = 1;


    /// <summary>
    /// Every lookup goes by exact name or hierarchy path; if an object is renamed or moved, Find
    /// returns null and the GetComponent call on it throws, so the fields after it stay unassigned.
    /// </summary>
    void Start()
    {
        JinBiText = GameObject.Find("Canvas/goldtext").GetComponent<Text>();
        XiangJianim = GameObject.Find("Main Camera").GetComponent<Animator>();

        XuanZhuanUI = transform.Find("XuanZhuanTime").GetComponent<CanvasGroup>();
        XuanZhuanText = transform.Find("XuanZhuanTime").GetComponent<Text>();
        
        PlayerLight = GameObject.Find("GlobalLight2Dplayer").GetComponent<Animator>();
        MapsLight = GameObject.Find("GlobalLight2D").GetComponent<Animator>();

        DunJNZT = transform.Find("JiNengTime").GetComponent<CanvasGroup>();
        DunJNTEXT = transform.Find("JiNengTime").GetComponent<Text>();

        FanXiangJNZT = transform.Find("FanXiangTime").GetComponent<CanvasGroup>();
        FanXiangJNTEXT = transform.Find("FanXiangTime").GetComponent<Text>();

        OffLightJNZT = transform.Find("GuanDengTime").GetComponent<CanvasGroup>();
        OffLightJNTEXT = transform.Find("GuanDengTime").GetComponent<Text>();

        XiXueUI = transform.Find("BeiDongUI/xixueUI").GetComponent<CanvasGroup>();
        XiXueText = transform.Find("BeiDongUI/xixueUI/xixuetime").GetComponent<Text>();

        DianCiPaoUI = transform.Find("BeiDongUI/diancipaoUI").GetComponent<CanvasGroup>();
        DianCiPaoText = transform.Find("BeiDongUI/diancipaoUI/diancipaotime").GetComponent<Text>();

        DianUI = transform.Find("BeiDongUI/dianUI").GetComponent<CanvasGroup>();
        DianText = transform.Find("BeiDongUI/dianUI/diantime").GetComponent<Text>();

        xuetiao= transform.Find("xuetiaobeijing/xuetiao").GetComponent<Image>();

        hpmax= transform.Find("xuetiaobeijing/xueliangzongshu").GetComponent<Text>();
        
    }

    /// <summary>
    /// While the flag is set, frame time accumulates and the panel shows the remaining whole
    /// seconds; once the elapsed time passes the length, the timer is zeroed, the panel hidden and
    /// the flag cleared.
    /// </summary>
    void XiXueJiNnengDaoJiShi()//吸血技能冷却
    {
        if (BDJN_xixuebool == true)
        {
            XiXueTime += Time.deltaTime;
            if (XiXueTime <= XiXueDCTime)
            {
                XiXueUI.alpha = 1;
                // The cast truncates: 60 minus 12.7 elapsed is 47.3, shown as 47.
                XiXueText.text = ((int)(XiXueDCTime - XiXueTime)).ToString();

            }
            else
            {
                XiXueTime = 0;
                XiXueUI.alpha = 0;
                BDJN_xixuebool = false;
            }
        }
    }
    /// <summary>
    /// Same countdown pattern as XiXueJiNnengDaoJiShi, using the DianCiPao fields.
    /// </summary>
    void DianCiPaoJiNnengDaoJiShi()//电磁炮技能冷却
    {
        if (BDJN_diancipaobool == true)
        {
            DianCiPaoTime += Time.deltaTime;
            if (DianCiPaoTime <= DianCiPaoDCTime)
            {
                DianCiPaoUI.alpha = 1;
                DianCiPaoText.text = ((int)(DianCiPaoDCTime - DianCiPaoTime)).ToString();
            }
            else
            {
                DianCiPaoTime = 0;
                DianCiPaoUI.alpha = 0;
                BDJN_diancipaobool = false;
            }
        }
    }
    void DianJiNnengDaoJiShi()//电技能冷却
    {
        if (BDJN_dianbool == true)
        {
            DianTime += Time.deltaTime;
            if (DianTime <= DianDCTime)
            {
                DianUI.alpha = 1;
                DianText.text = ((int)(DianDCTime - DianTime)).ToString();
            }
            else
            {
                DianTime = 0;
                DianUI.alpha = 0;
                BDJN_dianbool = false;
            }
        }
    }

    /// <summary>
    /// Only displays the shield; DunTime is advanced and zeroed by JinengSC, so the panel shows
    /// whenever DunTime is above zero.
    /// </summary>
    void DunSkie()//目前1技能玩家的盾
    {
        if (DunTime > 0)
        {
            DunJNZT.alpha = 1;
            // With DunDcTime 6 and DunTime 2.3, the text reads 3.
            DunJNTEXT.text = ((int)(DunDcTime - DunTime)).ToString();
        }
        else
        {
            DunJNZT.alpha = 0;
        }
    }

    /// <summary>
    /// Reversed-swipe effect: counts up while IsFanXiang is set and clears the flag after
    /// FanXiangDeBuffDcTime seconds.
    /// </summary>
    void FanXiangDeBuff()//反向按钮失效
    {
        if (IsFanXiang)
        {
            FanXiangDeBuffTime += Time.deltaTime;
            if (FanXiangDeBuffTime > FanXiangDeBuffDcTime)
            {
                IsFanXiang = false;
                FanXiangDeBuffTime = 0;
            }
            // Because this check comes after the expiry reset, it hides the panel on the expiry
            // frame itself; from the next frame the outer if is skipped and nothing else would
            // hide it.
            if (FanXiangDeBuffTime > 0)
            {
                FanXiangJNZT.alpha = 1;
                FanXiangJNTEXT.text = ((int)(FanXiangDeBuffDcTime - FanXiangDeBuffTime)).ToString();

            }
            else
            {
                FanXiangJNZT.alpha = 0;
            }
        }
    }


    /// <summary>
    /// While IsGuanDeng is set, both light bools are cleared every frame; after
    /// KaiGuanDengDeBuffDcTime seconds (11 by default) they are set back to true, the flag is
    /// cleared and the timer zeroed.
    /// </summary>
    void GuanDeng()//场景整体暗下
    {
        if (IsGuanDeng==true)
        {
            PlayerLight.SetBool("kaiguandengPlayer",false);
            MapsLight.SetBool("kaiguandengCJ",false);

            KaiGuanDengDeBuffTime += Time.deltaTime;
            if (KaiGuanDengDeBuffTime >= KaiGuanDengDeBuffDcTime)
            {
                
                PlayerLight.SetBool("kaiguandengPlayer",true);
                MapsLight.SetBool("kaiguandengCJ",true);
                IsGuanDeng = false;
                KaiGuanDengDeBuffTime = 0;
               
            }
            if (KaiGuanDengDeBuffTime > 0)
            {
                OffLightJNZT.alpha = 1;
                OffLightJNTEXT.text = ((int)(KaiGuanDengDeBuffDcTime - KaiGuanDengDeBuffTime)).ToString();
            }
            else
            {
                OffLightJNZT.alpha = 0;
            }
        }


    }
    /// <summary>
    /// The camera Animator bool stays true until XuanZhuanDeBuffDcTime seconds pass, then it is
    /// cleared along with the flag and timer.
    /// </summary>
    void XuanZhuan()//摄像机旋转
    {
        if (IsXuanZhuan == true)
        {
            XiangJianim.SetBool("xiangjixuanzhuanBool", true);

            XuanZhuanDeBuffTime += Time.deltaTime;
            if (XuanZhuanDeBuffTime >= XuanZhuanDeBuffDcTime)
            {

                XiangJianim.SetBool("xiangjixuanzhuanBool", false);
                IsXuanZhuan = false;
                XuanZhuanDeBuffTime = 0;
            }
            if (XuanZhuanDeBuffTime > 0)
            {
                XuanZhuanUI.alpha = 1;
                XuanZhuanText.text = ((int)(XuanZhuanDeBuffDcTime - XuanZhuanDeBuffTime)).ToString();
            }
            else
            {
                XuanZhuanUI.alpha = 0;
            }
        }
    }

    /// <summary>
    /// With PlayerHp 7 and PlayerHpMXA 10, the bar fill is 0.7.
    /// </summary>
    void JinBiGengXin()
    {
        JinBiText.text = JinBiShuLiang.ToString();
        hpmax.text = PlayerHpMXA.ToString();
        xuetiao.fillAmount = PlayerHp / PlayerHpMXA;
    }

    void Update()
    {
        XuanZhuan();

        DianJiNnengDaoJiShi();
        DianCiPaoJiNnengDaoJiShi();
        XiXueJiNnengDaoJiShi();
        DunSkie();
        FanXiangDeBuff();
        GuanDeng();
        JinBiGengXin();
       

    }
}
