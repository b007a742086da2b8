/*
 * Shows or hides the intro image by moving it to x 0, on screen, or to x -2850, keeping y at -19.
 */
using UnityEngine;
using UnityEngine.UI;
public class youxijieshaoguanbi : MonoBehaviour
{
     RectTransform youxijieshao;
    void Start()
    {
        youxijieshao=GameObject.Find("Canvas/Image").GetComponent<RectTransform>();
    }
     public void youxijieshaodakai()
    {
        youxijieshao.localPosition=new Vector3(0,-19,0);
    }
     public void youxijieshaotuichu()
    {
        youxijieshao.localPosition=new Vector3(-2850,-19,0);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
