using UnityEngine;

/// <summary>
/// Camera reset helper.
/// </summary>
public class Camer : MonoBehaviour
{
    Camera xiangji;
    // Start is called before the first frame update
    void Start()
    {
        xiangji = transform.GetComponent<Camera>();
    }
    public void  CamerHuiFu()
    {
        // Restores focal length and clears any rotation, such as one left by a debuff.
        xiangji.focalLength = 22;
        transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
