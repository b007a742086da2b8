/*
 * Plays a sound and shakes the main camera briefly; its small methods set JiNengZTSC's
 * DianCiPaoKaiGuan and DianKaiGuan flags back to true.
 */
using UnityEngine;

public class diancipaoSC : MonoBehaviour
{
    public Camera xiangji;
    Vector3 deltaPos = Vector3.zero;
    float xjzd;
    bool zdkg;
    AudioSource  audioSource;
    // Start is called before the first frame update
    void Start()
    {
        xiangji = GameObject.Find("Main Camera").GetComponent<Camera>();
        audioSource = GetComponent<AudioSource>(); 

    }

    void diancipaoBOOLdakai()
    {
        JiNengZTSC.DianCiPaoKaiGuan = true;
    }
    void dianBOOLdakai()
    {
        JiNengZTSC.DianKaiGuan = true;
    }
    void zhengdongBOOLdakai()
    {
        zdkg = true;
    }
    void bofangyinxiaoDCP()
    {
        audioSource.Play();
    }
    /// <summary>
    /// Each frame removes last frame's offset before adding a new random one no longer than 1/6
    /// unit, so the camera jitters around its start point instead of drifting. An object named
    /// DianJN shakes for 0.4 s and one named JnY for 0.3 s, then the camera snaps to (0, 0, -10).
    /// </summary>
    void xiangjidoudong()
    {
        if (zdkg)
        {
            xjzd += Time.deltaTime;
            xiangji.transform.localPosition -= deltaPos;

            if(this.name=="DianJN")
            {
                deltaPos = Random.insideUnitSphere / 6f;
                xiangji.transform.localPosition += deltaPos;

                if (xjzd > 0.4f)
                {
                    xiangji.transform.localPosition = new Vector3(0, 0, -10);
                    xjzd = 0;
                    zdkg = false;
                }
            }

            else if (this.name== "JnY")
            {
                deltaPos = Random.insideUnitSphere / 6f; 
                xiangji.transform.localPosition += deltaPos;

                if (xjzd > 0.3f)
                {
                    xiangji.transform.localPosition = new Vector3(0, 0, -10);
                    xjzd = 0;
                    zdkg = false;
                }
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        xiangjidoudong();
    }
}
