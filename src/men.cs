/*
 * Makes a sprite pulse by moving the red channel of its color between 0 and 1, while green, blue
 * and alpha stay at 1.
 */
using UnityEngine;

public class men : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private float rr = 1;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        rr = Random.Range(1, 500) / 100;
    }
    // Update is called once per frame
    private bool yanseKG;
    /// <summary>
    /// yanseKG holds the direction: false lowers rr by 0.003 per frame and true raises it. One full
    /// sweep therefore takes about 334 frames, and its speed depends on the frame rate.
    /// </summary>
    void ColorJB()
    {
        if (rr >= 0&&yanseKG==false)
        {
            rr -= 0.003f;
            spriteRenderer.color = new Color(rr, 1, 1, 1);
            if (rr <= 0)
            {
                yanseKG = true;
            }
        }
        if(rr<=1&&yanseKG==true)
        {
            rr += 0.003f;
            spriteRenderer.color = new Color(rr, 1, 1, 1);
            if(rr>=1)
            {
                yanseKG = false;
            }
        }
    }
    void Update()
    {
        ColorJB();
    }
}
