using UnityEngine;

public class GameData : MonoBehaviour
{
    public static GameData me;

    public  RuntimeAnimatorController[] Player_Animators;

    // Object_Sprsite0
    public Sprite[] Desk;
    public Sprite[] PC;
    public Sprite[] Chair;
    public Sprite[] Cushion;
    public Sprite[] Figure;
    public Sprite[] NameTag;
    // Object_Sprsite1
    public Sprite[] Funiture;
    public Sprite[] Funiture_Wall;
    // Object_Sprsite2
    public Sprite[] Place;
    public Sprite[] Ground;
    public Sprite[] Wall;
    // Object_Sprsite3
    public Sprite[] Company;
    public Sprite[] County;


    // Effect
    public GameObject[] Effects;
    public GameObject[] Click_EF; public static int click_EF_Number;
    public GameObject[] effect_Basic; public static int effect_Basic_Number;
    public Coin[] coins; public static int coin_Number;
    public Coin[] crystals; public static int crystal_Number;
    public Coin[] likes; public static int like_Number;

    public void Awake()
    {
        if (me == null)
        {
            me = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
    }
    public static void Make_OBJ(GameObject A, Vector3 C)
    {
        A.SetActive(false);
       A.transform.position = new Vector3(C.x, C.y, -(C.y));
        A.SetActive(true);
    }
    public static void Make_OBJ(GameObject[] A, ref int B, Vector3 C, bool Z_ignore)
    {
        if (B >= A.Length)
            B = 0;

        A[B].SetActive(false);
        if (Z_ignore == true)
            A[B].transform.position = new Vector3(C.x, C.y, 0);
        else
            A[B].transform.position = new Vector3(C.x, C.y, -C.y);
        A[B].SetActive(true);

        B++;
        if (B >= A.Length)
            B = 0;
    }
}
