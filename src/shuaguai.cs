/*
 * Spawns enemies from the guaiwu array at this object's position. Every frame, shuaguaihs reads
 * the score from the Canvas/Text label and picks spawn settings for its range. It then runs two
 * timers: one re-rolls the spawn delay after each interval, and the other spawns each time that
 * delay elapses. suijisudushangxiandiren is static and is read by every enemy when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class shuaguai : MonoBehaviour
{
    public GameObject[] guaiwu;
    private float jiangeshijian=5f;
    private int suijijiangemin = 10;
    private int suijijiangemax = 100;
    private int suijishuaguaileixing =5;
    private bool chongxinsuijibool = true;
    private int jinengguai = 4;
    public static int suijisudushangxiandiren=200;
    // Start is called before the first frame update。
    Text fenshutext;
    int chushishijian;
    float duibishijian;
    float suijishijian;
    float shuaguaijishi;
    void Start()
    {
        chushishijian = Random.Range(1,5);
        suijishijian = Random.Range(1, 5);
        fenshutext=GameObject.Find("Canvas/Text").GetComponent<Text>();
    }

   void shuaguaihs()
    {
        // A score below 100 or unparsable text matches no range, so the last chosen settings stay,
        // starting with the field defaults.
        int.TryParse(fenshutext.text,out fenshu);
        jiangejishi += Time.deltaTime;
        if (fenshu>=100&&fenshu<=200)
        {
            jiangeshijian = 5f;

            suijijiangemin = 9;
            suijijiangemax = 90;
            suijishuaguaileixing = 15;//刷怪种类
            suijisudushangxiandiren = 250;
            jinengguai = 5;
        }
        else if(fenshu>=201&&fenshu<=400)
        {
            jiangeshijian = 4f;

            suijijiangemin = 8;
            suijijiangemax = 80;
            suijishuaguaileixing = 18;
            suijisudushangxiandiren = 333;
            jinengguai = 6;
        }
        else if(fenshu>=401&&fenshu<=701)
        {
            jiangeshijian = 3f;

            suijijiangemin = 2;
            suijijiangemax = 70;
            suijishuaguaileixing = 20;
            suijisudushangxiandiren = 444;
            jinengguai = 8;
        }
        else if(fenshu>=702&&fenshu<=1001)
        {
            jiangeshijian = 2f;

            suijijiangemin = 1;
            suijijiangemax = 60;
            suijishuaguaileixing = 21;
            suijisudushangxiandiren = 555;
            jinengguai = 9;
        }
        else if(fenshu>=1002)
        {
            jiangeshijian = 1f;
            suijijiangemin = 1;
            suijijiangemax = 30;
            suijishuaguaileixing = 21;
            suijisudushangxiandiren = 777;
            jinengguai = 10;
        }

        if (jiangejishi > jiangeshijian)
        {
            // The 0.2 factor turns the roll into seconds. With min 9 and max 90 the roll is 9 to
            // 89, a delay of 1.8 to 17.8 s.
            suijishijian = Random.Range(suijijiangemin, suijijiangemax);
            suijishijian *= 0.2f;
            if(chongxinsuijibool)
            {
                
                // One-in-10000 roll; 233 starts a 21 s event during which jiangejishi is not reset.
                suijishu =Random.Range(0, 10000);
                if(suijishu==233)
                {
                    Debug.Log("番茄潮来袭！！！！！");
                }
            }

            // While the 233 event lasts, jiangejishi stays above the interval. A new delay is
            // therefore rolled every frame, and chongxinsuijitime advances every frame.
            if (suijishu == 233)
            {
                chongxinsuijitime += Time.deltaTime;
                chongxinsuijibool = false;
                if (chongxinsuijitime > 21f)
                {
                    chongxinsuijibool = true;
                    Debug.Log("番茄潮已经关闭");
                    chongxinsuijitime = 0;
                }
            }
            else if (suijishu != 233)
            {
                jiangejishi = 0;
            }

            

            
        }
        duibishijian += Time.deltaTime;
        // No spawn happens until duibishijian passes chushishijian, an initial wait of 1 to 4 s
        // set in Start.
        if(chushishijian< duibishijian)
        {
            shuaguaijishi += Time.deltaTime;
            if(suijishijian< shuaguaijishi)
            {
                // Range(0, 100) gives 0 to 99, so a jinengguai of 4 spawns guaiwu[20] 5 times in
                // 100. Otherwise an index below suijishuaguaileixing is picked, so guaiwu needs at
                // least 21 entries.
                if(Random.Range(0,100)<=jinengguai)
                {
                    Instantiate(guaiwu[20], transform.position, transform.rotation);
                }
                else
                {
                    Instantiate(guaiwu[Random.Range(0, suijishuaguaileixing)], transform.position, transform.rotation);

                }
                shuaguaijishi = 0;
            }
        }
        
        
    }

    // Update is called once per frame
    float jiangejishi;
    int fenshu;
    void Update()
    {
        shuaguaihs();

    }

    int suijishu;
    float chongxinsuijitime;
}
