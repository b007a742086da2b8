/*
 * Controls the pause and game-over panel: while the panel is interactable it copies the live score
 * into its total, every 0.3 s it picks the retry button sprite from PlayerCunHuo, and the button
 * either resumes play or starts a fresh run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class panljiaoben : MonoBehaviour
{
    public Sprite[] UItupian;
    Button zailaiyicibtn;
    CanvasGroup PanelCanvasGroup;
    Text zongfen;
    Text fenshutext;
    float genghuanjishi=0;

    void Start()
    {
        zongfen=transform.Find("zuihoudefen").GetComponent<Text>();
        PanelCanvasGroup=GetComponent<CanvasGroup>();
        zailaiyicibtn=transform.Find("zailaiyiciButton").GetComponent<Button>();
    }
    void jifentongbu()
    {
         // Canvas/Text is looked up every frame while the panel is open; the copy stops once the
         // panel is closed.
         if(PanelCanvasGroup.interactable)
        {
            fenshutext=GameObject.Find("Canvas/Text").GetComponent<Text>();
            zongfen.text=fenshutext.text;
        }

    }
    void genghuantupian()//ui按钮切换
    {
        genghuanjishi+=Time.deltaTime;
        if(genghuanjishi>0.3f)
        {
            if(JiNengZTSC.PlayerCunHuo)
                {//fanhui
                    // Alive means UItupian[1] and dead means UItupian[0], so the array needs at
                    // least two sprites.
                    zailaiyicibtn.image.sprite=UItupian[1];
                }
                else
                {
                    zailaiyicibtn.image.sprite=UItupian[0];
                }
                genghuanjishi=0;
        }
    }
    public void zailaiyici()//ui按钮“重新喝啤酒”
    {
        // The branch depends on the sprite asset's name, so the sprite used for resuming must be
        // named fanhui.
        if (zailaiyicibtn.image.sprite.name == "fanhui")
        {
            // Hides the panel and restores timeScale, undoing UItanchu's pause without a reload.
            PanelCanvasGroup.alpha = 0;
            Time.timeScale = 1;
            PanelCanvasGroup.interactable = false;
            PanelCanvasGroup.blocksRaycasts = false;
        }
        else
        {
            // Static fields keep their values across LoadScene, so every changed field is set back
            // here by hand before scene 1 reloads; any field left out would carry into the new
            // run.
            Time.timeScale = 1;


            JiNengZTSC.PlayerHpMXA = 10f;
            JiNengZTSC.PlayerHp = 10f;
            JiNengZTSC.JinBiBaoLv = 30;
            JiNengZTSC.JinBiShuLiang = 10;
            JiNengZTSC.PlayerCunHuo = true;
            JiNengZTSC.DunTime = 0;
            JiNengZTSC.DunDcTime = 6;
            JiNengZTSC.IsFanXiang = false;
            JiNengZTSC.FanXiangDeBuffTime = 0;
            JiNengZTSC.FanXiangDeBuffDcTime = 8;
            JiNengZTSC.IsGuanDeng = false;
            JiNengZTSC.KaiGuanDengDeBuffTime = 0;
            JiNengZTSC.KaiGuanDengDeBuffDcTime = 11;
            JiNengZTSC.IsXuanZhuan = false;
            JiNengZTSC.XuanZhuanDeBuffTime = 0;
            JiNengZTSC.XuanZhuanDeBuffDcTime = 12;
            JiNengZTSC.DianCiPaoGaiLv = 3;
            JiNengZTSC.DianCiPaoKaiGuan = true;
            JiNengZTSC.DianGaiLv = 3;
            JiNengZTSC.DianKaiGuan = true;
            JiNengZTSC.XiXueGailv = 1;
            JiNengZTSC.BDJN_xixuebool = false;
            JiNengZTSC.BDJN_diancipaobool = false;
            JiNengZTSC.BDJN_dianbool = false;
            JiNengZTSC.XiXueTime = 0;
            JiNengZTSC.DianCiPaoTime = 0;
            JiNengZTSC.DianTime = 0;
            JiNengZTSC.XiXueDCTime = 60;
            JiNengZTSC.DianCiPaoDCTime = 60;
            JiNengZTSC.DianDCTime = 60;
            JiNengZTSC.XiXueDCTimeMXA = 60;
            JiNengZTSC.DianCiPaoDCTimeMXA = 60;
            JiNengZTSC.DianDCTimeMXA = 60;
            JiNengZTSC.XiaoBinShangHai = 1;
            shuaguai.suijisudushangxiandiren = 200;
            SceneManager.LoadScene(1);
        }
   
    }
    public void tuichuyouxi()//ui按钮“啊这杯子碎了”
    {
        Application.Quit();
    }
    // Update is called once per frame
    void Update()
    {
       
        jifentongbu();
        genghuantupian();
    }
}
