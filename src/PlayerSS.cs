/*
 * Reacts to enemy contact. Each collider tagged diren costs JiNengZTSC.XiaoBinShangHai HP and
 * refreshes the HP label, and a diren5 clone may also switch on a random effect in the shared
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSS : MonoBehaviour
{
    AudioClip audioClip;

    AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        xuetiaoshuzi = GameObject.Find("Canvas/xuetiaobeijing/dangqianxueliang").GetComponent<Text>();
        audioSource = GetComponent<AudioSource>();
    }

     Text xuetiaoshuzi;
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag=="diren")
        {
            audioSource.Play();
            JiNengZTSC.PlayerHp-= JiNengZTSC.XiaoBinShangHai;
            xuetiaoshuzi.text = JiNengZTSC.PlayerHp.ToString();
            // At zero or below, PlayerCunHuo is cleared and the parent object is destroyed, taking
            // this component with it.
            if (JiNengZTSC.PlayerHp <= 0)
            {
                JiNengZTSC.PlayerCunHuo = false;
                Destroy(transform.parent.gameObject);
            }
        }
        if(collider.name == "diren5(Clone)")
        {
            // The int max is exclusive, giving 0 to 3. Values 0, 1 and 2 each set one flag, and 3
            // sets none, so a flag is set 3 times in 4.
            int suijishu= Random.Range(0, 4);//第一开始为0
            if (suijishu == 0)
            {
               JiNengZTSC.IsFanXiang = true;
            }
            else if(suijishu==1)
            {
                JiNengZTSC.IsGuanDeng = true;
            }
            else if(suijishu==2)
            {
                JiNengZTSC.IsXuanZhuan = true;
            }
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
