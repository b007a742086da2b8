/*
 * Runs the shield skill button: once its Image fill reaches 1 the button turns interactable, and
 * pressing it enlarges the player's collider and starts the shield animation. Each frame it then
 * advances the shared JiNengZTSC.DunTime until DunDcTime, restores the collider and resets the
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class JinengSC : MonoBehaviour
{
    Animator PlayerJNobject; //玩家动画机控制
    BoxCollider2D PlayerBox;
    CanvasGroup JiNengCanvasGroup;
    Image jinengcao;

    bool jinengKG = false;
    // Start is called before the first frame update
    void Start()
    {
        JiNengCanvasGroup = GetComponent<CanvasGroup>();
        jinengcao = GetComponent<Image>();

        PlayerJNobject = GameObject.Find("Player/jineng").GetComponent<Animator>();
        PlayerBox=GameObject.Find("Player").GetComponent<BoxCollider2D>();
    }

    /// <summary>
    /// This script never raises fillAmount; it only unlocks the button once the fill reaches 1.
    /// </summary>
    void jinengguanli()
    {
        if (jinengcao.fillAmount >= 1)
        {
            JiNengCanvasGroup.interactable = true;
        }
    }

    public void shifangjinengKG()
    {
        PlayerBox.size = new Vector2(1.2f, 1.2f);
        PlayerBox.offset = new Vector2(0, 0);
        jinengcao.fillAmount = 0;
        // Turning off raycasts stops repeat presses while the shield runs; the expiry branch turns
        // them back on.
        JiNengCanvasGroup.blocksRaycasts = false;

        jinengKG = true ;
    }
    void jinengshifang()
    {
        if (jinengKG == true)
        {
            JiNengZTSC.DunTime += Time.deltaTime;
            PlayerJNobject.SetBool("jineng",true);

            if (JiNengZTSC.DunTime >= JiNengZTSC.DunDcTime)
            {
                JiNengZTSC.DunTime = 0;
                PlayerBox.size = new Vector2(0.3f, 0.3f);
                PlayerBox.offset = new Vector2(0,0.58f);
                jinengKG = false;
                PlayerJNobject.SetBool("jineng", false);
                JiNengCanvasGroup.interactable = false;
                jinengcao.fillAmount = 0;
                JiNengCanvasGroup.blocksRaycasts = true;
            }

        }
    }
    // Update is called once per frame
    void Update()
    {
        jinengguanli();
        jinengshifang();
    }
}
