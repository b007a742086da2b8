/*
 * Keeps a best score in PlayerPrefs under the key in s_PlayerJiFen: every frame it parses the
 * score Text and, if that beats the stored int, saves it and copies it to the best-score Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SevePlayerData : MonoBehaviour
{
    public Text u_Jifentext;
    public Text u_Jifenmaxtext;
    public string s_PlayerJiFen;
    private void Awake()
    {
        u_Jifentext=transform.Find("Text").GetComponent<Text>();
        u_Jifenmaxtext=transform.Find("Text/zuigaofentext").GetComponent<Text>();
    }
    void Start()
    {
        u_Jifenmaxtext.text = PlayerPrefs.GetInt (s_PlayerJiFen).ToString();
    }


    void Save()
    {
        // A failed parse gives 0, which never beats a stored value of 0 or more.
        int.TryParse (u_Jifentext.text ,out int score);
        if (score>PlayerPrefs.GetInt (s_PlayerJiFen))
        {
            PlayerPrefs.SetInt(s_PlayerJiFen,score);
            u_Jifenmaxtext.text=u_Jifentext.text;
        }
    }
        // Update is called once per frame
    void Update()
    {
        Save();
    }
}
