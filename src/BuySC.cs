/*
 * Runs a shop panel. OnBuy slides it open or shut through the Canvas/Buy animator, and the Buy
 * methods spend 10 from the static JiNengZTSC.JinBiShuLiang to raise stats. Update rewrites five
 * labels from those statics every frame, so a purchase shows at once. Start must find the labels
 * under PlayershuxingPanel before the first Update, because the sync reads them without checks.
 */
using UnityEngine;
using UnityEngine.UI;
public class BuySC : MonoBehaviour
{
    // Start is called before the first frame update
    Animator animator;
    void Start()
    {
        animator = GameObject.Find("Canvas/Buy").GetComponent<Animator>();
         sx_hpmax = transform.Find("PlayershuxingPanel/hpmax").GetComponent<Text>();
         sx_jinbimax = transform.Find("PlayershuxingPanel/jinbimax").GetComponent<Text>();
         sx_xixuemax = transform.Find("PlayershuxingPanel/xixuemax").GetComponent<Text>();
         sx_diancipaomax = transform.Find("PlayershuxingPanel/diancipaomax").GetComponent<Text>();
         sx_dianmax = transform.Find("PlayershuxingPanel/dianmax").GetComponent<Text>();

    }

    /// <summary>
    /// Buybool records whether the panel is open. When it is false, buyDHl plays and the panel is
    /// marked open; when it is true, buyDHh plays and the panel is marked closed. Closing also puts
    /// Time.timeScale back to 1, undoing zanting.
    /// </summary>
    public void OnBuy()
    {
        if(!animator.GetBool("Buybool"))
        {
            animator.SetBool("Buybool",true);
            animator.Play("buyDHl");
        }
        else
        {
            Time.timeScale = 1f;
            animator.SetBool("Buybool",false);
            animator.Play("buyDHh");
        }
    }
    /// <summary>
    /// Slows game time to 2 percent of normal; within these files only the closing branch of OnBuy
    /// restores it.
    /// </summary>
    public void zanting()
    {
        Time.timeScale = 0.02f;
    }

    Text sx_hpmax;
    Text sx_jinbimax;
    Text sx_xixuemax;
    Text sx_diancipaomax;
    Text sx_dianmax;

    void Shuxingmianbantongbu()
    {
        sx_hpmax.text= JiNengZTSC.PlayerHpMXA.ToString();
        sx_jinbimax.text = JiNengZTSC.JinBiBaoLv.ToString();
        sx_xixuemax.text = JiNengZTSC.XiXueGailv.ToString();
        sx_diancipaomax.text = JiNengZTSC.DianCiPaoGaiLv.ToString();
        sx_dianmax.text = JiNengZTSC.DianGaiLv.ToString();
    }

    public void BuyHp()
    {
        // With exactly 10 the purchase still goes through and leaves 0; PlayerHpMXA has no cap and
        // gains 2 per buy.
        if(JiNengZTSC.JinBiShuLiang-10>=0)
        {
            JiNengZTSC.JinBiShuLiang -= 10;
            JiNengZTSC.PlayerHpMXA += 2f;
        }
    }
    public void BuyJinBi()
    {
        // Allowed only below 66. A step of 2 can overshoot, so the clamp below turns 65 + 2 = 67
        // into 66.
        if(JiNengZTSC.JinBiShuLiang - 10 >= 0&& JiNengZTSC.JinBiBaoLv <66)
        {
            JiNengZTSC.JinBiShuLiang -= 10;
            JiNengZTSC.JinBiBaoLv += 2;
            if(JiNengZTSC.JinBiBaoLv>66)
            {
                JiNengZTSC.JinBiBaoLv = 66;
            }
        }
    }
    public void BuyXiXue()
    {
        // Same price and cap of 66 as BuyJinBi, raised by 1 per purchase; BuyDianCiPao and BuyDian
        // follow this pattern.
        if (JiNengZTSC.JinBiShuLiang - 10 >= 0  && JiNengZTSC.XiXueGailv <66)
        {
            JiNengZTSC.JinBiShuLiang -= 10;
            JiNengZTSC.XiXueGailv +=1;
            if (JiNengZTSC.XiXueGailv > 66)
            {
                JiNengZTSC.XiXueGailv = 66;
            }
        }
    }
    public void BuyDianCiPao()
    {
        if (JiNengZTSC.JinBiShuLiang - 10 >= 0 && JiNengZTSC.DianCiPaoGaiLv <66)
        {
            JiNengZTSC.JinBiShuLiang -= 10;
            JiNengZTSC.DianCiPaoGaiLv  +=1;
            if (JiNengZTSC.DianCiPaoGaiLv > 66)
            {
                JiNengZTSC.DianCiPaoGaiLv = 66;
            }
        }
    }
    public void BuyDian()
    {
        if (JiNengZTSC.JinBiShuLiang - 10 >= 0 && JiNengZTSC.DianGaiLv <66)
        {
            JiNengZTSC.JinBiShuLiang -= 10;
            JiNengZTSC.DianGaiLv +=1;
            if (JiNengZTSC.DianGaiLv > 66)
            {
                JiNengZTSC.DianGaiLv = 66;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        Shuxingmianbantongbu();
    }
}
