/*
 * Keeps one persistent object that holds sprite sets, animator controllers and pooled effect
 * objects, and offers static helpers that place pooled objects. Each helper turns an object off,
 * moves it and turns it back on. The array overload cycles through a pool using an index the
 * caller holds.
 */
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
        // The first instance becomes me and survives scene loads. Any later copy destroys its own
        // game object.
        if (me == null)
        {
            me = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
    }
    public static void Make_OBJ(GameObject obj, Vector3 position)
    {
        // Turning the object off before moving it and on again afterwards makes Unity run its
        // OnEnable again at the new spot. Depth is set to minus y.
        obj.SetActive(false);
       obj.transform.position = new Vector3(position.x, position.y, -(position.y));
        obj.SetActive(true);
    }
    /// <summary>
    /// Example: a pool of 3 with index 2 places object 2, and index then wraps to 0. The check
    /// before use also resets an index already past the end. Z_ignore puts z at 0 instead of minus
    /// y.
    /// </summary>
    public static void Make_OBJ(GameObject[] objs, ref int index, Vector3 position, bool Z_ignore)
    {
        if (index >= objs.Length)
            index = 0;

        objs[index].SetActive(false);
        if (Z_ignore == true)
            objs[index].transform.position = new Vector3(position.x, position.y, 0);
        else
            objs[index].transform.position = new Vector3(position.x, position.y, -position.y);
        objs[index].SetActive(true);

        index++;
        if (index >= objs.Length)
            index = 0;
    }
}
