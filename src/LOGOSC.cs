/*
 * Handles the title screen buttons: loading the scene at build index 1, quitting, and playing
 * credits clips on the object named GameObject, where the first credits button also shows the
 * Canvas group.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LOGOSC : MonoBehaviour
{
    Animator LOGO;
    public CanvasGroup canvas;
    // Start is called before the first frame update
    void Start()
    {
        LOGO=GameObject.Find("GameObject").GetComponent<Animator>();
        canvas=GameObject.Find("Canvas").GetComponent<CanvasGroup>();
    }

     public void qihuanchangjing()//ui按钮“开始挑战”
    {
        SceneManager.LoadScene(1);
    }
    public void zhizuomingdan()//ui按钮“制作名单”
    {
        LOGO.Play("zhizuomingdan");
        canvas.alpha=1;
        canvas.interactable = true;
        canvas.blocksRaycasts = true;
    }
    /// <summary>
    /// Only plays the clip; the canvas stays visible and interactable.
    /// </summary>
    public void zhizuomingdan2()
    {
        LOGO.Play("zhizuomingdan2");
    }
    public void tuichu()//ui按钮“退出游戏”
    {
        Application.Quit();
    }
}
