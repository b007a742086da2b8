/*
 * Lets the Inspector drive game state while testing. While zongbool is set, ShiTiao copies the
 * public fields into the static JiNengZTSC state and the HUD every frame. Any change that gameplay
 * makes to those values is therefore overwritten on the next frame. Awake finds the HUD elements
 * before any Update runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DeBugSC : MonoBehaviour
{
    public bool zongbool;
    
    [Header("金币")]
    public int JinBi;
    [Header("分数")]
    public bool FenShuBool;
    public int ZongFenShu;
    [Header("人物反向BUFF开关")]
    public bool PlayerFanXiang;
    [Header("关灯BUFF开关")]
    public bool OffLight;
    [Header("盾技能持续时长")]
    public float DunPaiBuffZongTime;
    [Header("当前技能槽进度")]
    public bool DunBool;
    [Range(0f,1f)]
    public float JiNengCao;
    [Header("人物反向BUFF持续时长")]
    public float PlayerFanXiangTime;
    [Header("关灯BUFF持续时长")]
    public float OfflightTime;
    [Header("人物当前HP/上限HP")]
    public bool HPBool;
    [Range(1f,999f)]
    public int PlayerHP;
    [Range(1f,999f)]
    public int PlayerMAXHP;

    Image jinengcao;
    Text playerhp;
    Text playermaxhp;
    Text fenshutext;
    // Start is called before the first frame update
    void Awake()
    {
        jinengcao = GameObject.Find("Canvas/JiNengButton").GetComponent<Image>();
        playerhp = GameObject.Find("Canvas/xuetiaobeijing/dangqianxueliang").GetComponent<Text>();
        playermaxhp = GameObject.Find("Canvas/xuetiaobeijing/xueliangzongshu").GetComponent<Text>();
        fenshutext= GameObject.Find("Canvas/Text").GetComponent<Text>();
    }

    /// <summary>
    /// JinBiShuLiang, the three durations and the IsGuanDeng and IsFanXiang switches are always
    /// pushed. The score text, the skill-bar fill and HP are pushed only when FenShuBool, DunBool
    /// or HPBool is set.
    /// </summary>
    void ShiTiao()
    {
        JiNengZTSC.JinBiShuLiang = JinBi;
        JiNengZTSC.DunDcTime = DunPaiBuffZongTime;
        JiNengZTSC.FanXiangDeBuffDcTime = PlayerFanXiangTime;
        JiNengZTSC.KaiGuanDengDeBuffDcTime = OfflightTime;
        JiNengZTSC.IsGuanDeng = OffLight;
        JiNengZTSC.IsFanXiang = PlayerFanXiang;
        if (FenShuBool)
        {
            fenshutext.text = ZongFenShu.ToString();
        }
        if(DunBool)
        {
            jinengcao.fillAmount = JiNengCao;
        }
        if(HPBool)
        {
            // Both the statics and the two HUD labels are written, so the displayed values match
            // the override right away.
            JiNengZTSC.PlayerHp = PlayerHP;
            JiNengZTSC.PlayerHpMXA = PlayerMAXHP;
            playerhp.text = PlayerHP.ToString();
            playermaxhp.text = PlayerMAXHP.ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(zongbool)
        {
            ShiTiao();
        }
        
    }
}
