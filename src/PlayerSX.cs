/*
 * Plays the gongji trigger when the player touches a diren-tagged collider. If their JiNengZTSC
 * switches are on, it also rolls for the diancipao and dian effects, firing them through animators
 * found by path in Start.
 */
using UnityEngine;

public class PlayerSX : MonoBehaviour
{
    // Start is called before the first frame update
    Animator playerDH;
    Animator diancipao;
    Animator dian;
    GameObject diancipaofangxiang;
    void Start()
    {
        playerDH = GetComponent<Animator>();
        diancipaofangxiang = GameObject.Find("Grid/DiancipaoFangXiang");
        diancipao = GameObject.Find("Grid/DiancipaoFangXiang/JnY").GetComponent<Animator>();
        dian = GameObject.Find("Grid/DianJN").GetComponent<Animator>();
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "diren")
        {
            playerDH.SetTrigger("gongji");
            if(JiNengZTSC.DianCiPaoKaiGuan)
            {
                diancipaopanduan();
            }
            if(JiNengZTSC.DianKaiGuan)
            {
                dianpanduan();
            }
        }
    }

    void diancipaopanduan()
    {
        // Range(0, 101) yields 0 to 100, so a DianCiPaoGaiLv of 5 passes on 0 to 5, which is 6 of
        // 101 values. A hit also needs BDJN_diancipaobool and clears DianCiPaoKaiGuan, so no
        // further roll happens until something sets it again.
        int suijishu = Random.Range(0, 101);
        if(suijishu<=JiNengZTSC.DianCiPaoGaiLv&&JiNengZTSC.BDJN_diancipaobool)
        {
            JiNengZTSC.DianCiPaoKaiGuan = false;
            // DiancipaoFangXiang is turned to the player's current z rotation before the trigger
            // fires.
            diancipaofangxiang.transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z);
            diancipao.SetTrigger("diancipaotrg");
        }
    }
    void dianpanduan()
    {
        int suijishu = Random.Range(0, 101);
        if (suijishu <= JiNengZTSC.DianGaiLv&&JiNengZTSC.BDJN_dianbool)
        {
            JiNengZTSC.DianKaiGuan = false;
            dian.SetTrigger("diantrg");
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
