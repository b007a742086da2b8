/*
 * Turns mouse or touch swipes into a facing: a press records the start point, each later frame
 * measures the drag, and once that passes the threshold the dominant axis picks one of four Z
 * rotations for this object, mirrored while JiNengZTSC.IsFanXiang is set. Each press yields one
 * swipe, since the state stays at FINGER_STATE_ADD until release.
 */
using UnityEngine;
using UnityEngine.UI;
public class huadong : MonoBehaviour
{
    /// <summary>
    /// Screen.width is read in Start: Unity refuses it in a field initializer.
    /// </summary>
    float  fingerActionSensitivity = 0;   // 触屏的最小滑动距离

    float fingerBeginX = 0;//检查是否开始滑动
    float fingerBeginY = 0;
    float fingerCurrentX = 0;//在滑动情况下屏幕的当前位置
    float fingerCurrentY = 0;
    float fingerSegmentX = 0;//当前位置减去初始值得到的差值
    float fingerSegmentY = 0;

    int fingerTouchState;                // 滑动操作状态
    int FINGER_STATE_NULL = 0;
    int FINGER_STATE_TOUCH = 1;
    int FINGER_STATE_ADD = 2;


    void Start()
    {


        // The threshold is 5% of screen width, for example 54 px on a screen 1080 px wide.
        fingerActionSensitivity = Screen.width * 0.05f;

        fingerBeginX = 0;
        fingerBeginY = 0;

        fingerCurrentX = 0;
        fingerCurrentY = 0;

        fingerSegmentX = 0;
        fingerSegmentY = 0;

        fingerTouchState = FINGER_STATE_NULL;
    }

    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Mouse0) && fingerTouchState == FINGER_STATE_NULL)
        {
            fingerTouchState = FINGER_STATE_TOUCH;
            fingerBeginX = Input.mousePosition.x;
            fingerBeginY = Input.mousePosition.y;
        }

        if (fingerTouchState == FINGER_STATE_TOUCH)
        {
            fingerCurrentX = Input.mousePosition.x;
            fingerCurrentY = Input.mousePosition.y;

            fingerSegmentX = fingerCurrentX - fingerBeginX;
            fingerSegmentY = fingerCurrentY - fingerBeginY;
        }

        // Comparing squared lengths avoids a square root: on that 1080 px screen a drag of (30,
        // 40) gives 2500 against 2916 and does nothing, while (40, 40) gives 3200 and fires.
        if (fingerTouchState == FINGER_STATE_TOUCH && fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY > fingerActionSensitivity * fingerActionSensitivity)
        {
            toAddFingerAction();
        }

        // Release resets the state from either TOUCH or ADD, allowing the next swipe.
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            fingerTouchState = FINGER_STATE_NULL;
        }
    }

    void toAddFingerAction()//箭头方向
    {
        fingerTouchState = FINGER_STATE_ADD;

        // A tie such as (60, -60) falls to the else branch and counts as vertical.
        if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
        {
            fingerSegmentY = 0;
        }
        else
        {
            fingerSegmentX = 0;
        }

        // Swipes are ignored while timeScale is below 0.1, as when UItanchu sets it to 0.
        if (fingerSegmentX == 0  && Time.timeScale>=0.1f )
        {
            // Up maps to 0 degrees and down to 180, right to 270 and left to 90; IsFanXiang swaps
            // each pair.
            if (fingerSegmentY > 0)
            {
                if(JiNengZTSC.IsFanXiang)
                {
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180)); 
                }else{
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0)); 
                }
                 //上
               
            }
            else
            {
                if(JiNengZTSC.IsFanXiang)
                {
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                }else{
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
                }  
                 //下
               
            }

        }
        else if (fingerSegmentY == 0 && Time.timeScale >= 0.1f)
        {
            if (fingerSegmentX > 0)
            {
                if(JiNengZTSC.IsFanXiang)
                {
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
                }else{
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270));
                }
            }
            else
            {
                 if(JiNengZTSC.IsFanXiang)
                {
                    transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270));
                }else{
                    transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
                }
                
            }
        }
    }

}
