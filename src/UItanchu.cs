using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades in the pause or game-over panel over half a second, then freezes time.
/// </summary>
public class UItanchu : MonoBehaviour
{
    CanvasGroup PanelCanvasGroup;
    Text xuetiaoshuzi;
    bool UItanchuBool=false;
    bool zantingANbool=false;
    float PanelAlpha=0;
    void Start()
    {
        PanelCanvasGroup=GameObject.Find("Canvas/Panel").GetComponent<CanvasGroup>();
        xuetiaoshuzi=GameObject.Find("Canvas/xuetiaobeijing/dangqianxueliang").GetComponent<Text>();
    }

    void Uitanchuff()//如果玩家死亡或者暂停，UI面板从左边弹出
    {
        // Death only triggers the fade while PanelAlpha is below 1. After death PanelAlpha stays at 1,
        // so the fade does not repeat every frame; a pause always triggers it.
        if (JiNengZTSC.PlayerHp <= 0&&PanelAlpha<1||zantingANbool==true)
        {
            UItanchuBool = true;

            if (UItanchuBool == true)
            {
                // Fading at twice real time reaches alpha 1 after 0.5 seconds. This relies on
                // timeScale not yet being 0, because deltaTime is scaled.
                PanelAlpha += Time.deltaTime * 2;
                PanelCanvasGroup.interactable = true;
                PanelCanvasGroup.blocksRaycasts = true;
                PanelCanvasGroup.alpha = PanelAlpha;
                if(PanelAlpha>=1)
                {
                    UItanchuBool=false;
                    zantingANbool=false;
                    if(JiNengZTSC.PlayerCunHuo)
                    {
                        // PanelAlpha is reset only while the player is alive, so a later pause can
                        // fade in again.
                        PanelAlpha=0;
                    }
                    Gameover();
                }
            }
        }
     
    }
    /// <summary>
    /// Pause button handler.
    /// </summary>
    public void StopAN()
    {
        zantingANbool=true;
    }
    void Gameover()
    {
        Time.timeScale = 0;
    }
  

 

    // Update is called once per frame
    void Update()
    {
        Uitanchuff();    
    }
}
