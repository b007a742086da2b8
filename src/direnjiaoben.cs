/*
 * Drives one spawned enemy. Each frame, yidong moves it along an axis chosen from its z rotation
 * at a speed that grows with its age, and xiangjidoudong shakes the Main Camera after a hit. A
 * collider tagged Player or diancipao kills it, rolling for healing, JinBiShuLiang and diren6
 * effects. A collider tagged SW removes it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class direnjiaoben : MonoBehaviour
{
    Animator direnanimator;
    private Vector3 deltaPos = Vector3.zero;
    private AudioSource bofangqi;
    private Image JiNengAN;
    private CanvasGroup Jinengcaozengjiatiaojian;

    public Text jifen;

    private float sudu = 0.01f;
    public Camera xiangji;

    private float xjzd;

    private bool zdkg;

    private float xx;
    private float yy;

    public float suijisudu;
    // Start is called before the first frame update
    Text xuetiaoshuzi;
    Text xuetiaozongshu;
    void Start()
    {
        xuetiaoshuzi = GameObject.Find("Canvas/xuetiaobeijing/dangqianxueliang").GetComponent<Text>();
        xuetiaozongshu = GameObject.Find("Canvas/xuetiaobeijing/xueliangzongshu").GetComponent<Text>();
        bofangqi = GetComponent<AudioSource>();
        xiangji = GameObject.Find("Main Camera").GetComponent<Camera>();
        jifen=GameObject.Find("Canvas/Text").GetComponent<Text>();
        direnanimator = GetComponent<Animator>();
        // The int max is exclusive, so with a cap of 200 the roll is 1 to 199, scaled to 0.005 to
        // 0.995. The cap is read only here, so a later change affects only enemies spawned
        // afterwards.
        suijisudu =Random.Range(1, shuaguai.suijisudushangxiandiren);
        suijisudu *= 0.005f;
        JiNengAN = GameObject.Find("Canvas/JiNengButton").GetComponent<Image>();
        Jinengcaozengjiatiaojian= GameObject.Find("Canvas/JiNengButton").GetComponent<CanvasGroup>();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        
        if(collider.tag=="Player"||collider.tag=="diancipao")
        {
            xixuepanduan();
            Destroy(transform.Find("playeryinying").gameObject);
            bofangqi.Play();
            Destroy(GetComponent<BoxCollider2D>());
            lanseguaisuiji();
            direnanimator.SetTrigger("siwang");
            zdkg = true;
            gold();
            // The fill grows only while the button's CanvasGroup blocks raycasts; at 0.05 per
            // kill, 20 kills fill an empty bar.
            if (Jinengcaozengjiatiaojian.blocksRaycasts)
            {
                JiNengAN.fillAmount += 0.05f;
            }
        }
        else if(collider.tag=="SW")
        {
            Destroy(gameObject);
        }
    }

    void gold()
    {
        // Range(1, 101) gives 1 to 100, so a JinBiBaoLv of 66 pays out 66 times in 100.
        int suijishu = Random.Range(1, 101);
        if(suijishu<=JiNengZTSC.JinBiBaoLv)
        {
            JiNengZTSC.JinBiShuLiang++;
        }

    }

    void xixuepanduan()
    {
        int suijishu = Random.Range(0, 101);
        if(suijishu<=JiNengZTSC.XiXueGailv&& JiNengZTSC.BDJN_xixuebool)
        {
            // Healing never pushes HP above the maximum; the UI text is only a copy.
            if (JiNengZTSC.PlayerHp < JiNengZTSC.PlayerHpMXA)
            {
                JiNengZTSC.PlayerHp++;
                xuetiaoshuzi.text = JiNengZTSC.PlayerHp.ToString();
            }
        }
    }

    void xiangjidoudong()//相机抖动
    {
        if (zdkg == true)
        {

            xjzd += Time.deltaTime;
            // The previous offset is removed before a new one within radius 0.1 is added, so the
            // camera does not drift. After more than 0.1 s it snaps back to (0, 0, -10).
            xiangji.transform.localPosition -= deltaPos;
            deltaPos = Random.insideUnitSphere / 10;
            xiangji.transform.localPosition += deltaPos;
            if (xjzd > 0.1)
            {
                xiangji.transform.localPosition = new Vector3(0, 0, -10);
                xjzd = 0;
                zdkg = false;
            }
        }


    }

    void yidong()
    {
        // Only the exact angles 0, 90, 180 and 270 set a direction. Any other angle keeps the last
        // xx and yy, which start at 0, so the enemy does not move.
        if(this.transform.localEulerAngles.z == 0)//0
        {
            xx = 0;
            yy = 1;
        }
        else if (this.transform.localEulerAngles.z == 90)//90
        {
            xx = -1;
            yy = 0;
        }
        else if (this.transform.localEulerAngles.z == 180)//180
        {
            xx = 0;
            yy = -1;
        }
        else if (this.transform.localEulerAngles.z == 270)//270
        {
            xx = 1;
            yy = 0;
        }

        Vector3 movement = new Vector3(xx, yy, 0.00f);

        // sudu starts at 0.01 and gains deltaTime each frame, so speed rises linearly. After 2 s
        // sudu is about 2.01, and with a suijisudu of 0.5 the enemy covers about 1 unit per
        // second.
        sudu += Time.deltaTime;
        movement = movement*sudu* suijisudu*Time.deltaTime;
        transform.Translate(movement, Space.World);
    }
    void xiaohui()
    {
        // A failed parse leaves fenshu at 0, so unreadable score text becomes 1.
        int.TryParse(jifen.text, out int fenshu);
        jifen.text = (fenshu + 1).ToString();

        Destroy(gameObject);
    }
    void lanseguaisuiji()
    {
        if(name == "diren6(Clone)")
        {
            int suijishu= Random.Range(0, 4);//第一开始为0
            if(suijishu==0)
            {

                JiNengZTSC.BDJN_xixuebool = true;
                // Lowers XiXueTime by 60, but not below XiXueDCTime minus XiXueDCTimeMXA. For
                // example, with XiXueDCTime 100 and XiXueTime 50, an MXA of 120 gives -10, while
                // an MXA of 100 stops at 0.
                if(JiNengZTSC.XiXueDCTime-(JiNengZTSC.XiXueTime-60)>JiNengZTSC.XiXueDCTimeMXA)
                {
                    JiNengZTSC.XiXueTime = JiNengZTSC.XiXueDCTime - JiNengZTSC.XiXueDCTimeMXA;
                }
                else
                {
                    JiNengZTSC.XiXueTime = JiNengZTSC.XiXueTime - 60f;
                }
            }
            else if (suijishu == 1)
            {
                JiNengZTSC.BDJN_diancipaobool = true;
                if (JiNengZTSC.DianCiPaoDCTime - (JiNengZTSC.DianCiPaoTime - 60) > JiNengZTSC.DianCiPaoDCTimeMXA)
                {
                    JiNengZTSC.DianCiPaoTime = JiNengZTSC.DianCiPaoDCTime -JiNengZTSC.DianCiPaoDCTimeMXA;
                }
                else
                {
                    JiNengZTSC.DianCiPaoTime = JiNengZTSC.DianCiPaoTime - 60f;
                }
            }
            if (suijishu == 2)
            {
                JiNengZTSC.BDJN_dianbool = true;
                if (JiNengZTSC.DianDCTime - (JiNengZTSC.DianTime - 60) > JiNengZTSC.DianDCTimeMXA)
                {
                    JiNengZTSC.DianTime = JiNengZTSC.DianDCTime  - JiNengZTSC.DianDCTimeMXA;
                }
            }

            
        }
    }

    // Update is called once per frame
    void Update()
    {
        xiangjidoudong();
        yidong();
    }
}
