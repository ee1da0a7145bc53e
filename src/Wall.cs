/*
 * One wall slot that can hold a piece of wall furniture. Object_Number 100 means empty, and 100 +
 * k means piece k, which indexes Furniture_Wall_Possible_Quantoty and Funiture_Wall. Placing a
 * piece takes one from its quantity and removing it gives one back. Every placement saves the
 * number under a Wall_NNN_Number key.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    public int Wall_Number;
    public bool Empty;
    public SpriteRenderer Wall_Image;
    public SpriteRenderer Obj;
    public BoxCollider2D collider;
    public int Object_Number = 100;

    public void MakeEmpty()
    {
        // 비운 경우
        if (Object_Number > 100)
        {
            // Returns the removed piece to stock: Object_Number 103 adds one to quantity slot 3.
            MainPublisher.me.Furniture_Wall_Possible_Quantoty[Object_Number - 100]++;
            MainPublisher.me.Furniture_Wall_ADD(Object_Number - 100, false);
        }
        Object_Number = 100;
        Empty = true;
        Obj.gameObject.SetActive(false);
    }
    public void OnClick()
    {
        SoundManager.me.PlaceSetting();
        MainPublisher.me.Selected_Place_Number = Wall_Number;
        if (Empty == true)
        {
            // 구석 공간이 비어있을 경우
            PlaceSetting(MainPublisher.me.Selected_Person_Number, false);
        }
        else
        {
            // An occupied wall is emptied first, so its piece returns to stock before the selected
            // one is placed; Arch_Get(4) is called only on this path.
            MakeEmpty();
            MainPublisher.me.AM.Arch_Get(4);
            PlaceSetting(MainPublisher.me.Selected_Person_Number, false);
        }

        // The branches differ only in Furniture_Fin, which is called when a real piece rather than
        // 100 was selected.
        if (MainPublisher.me.Selected_Person_Number != 100)
        {
            MainPublisher.me.Furniture_Fin();
            if (Interior_Item_Category.me != null)
                Interior_Item_Category.me.TextUpdate(5);
        }
        else
        {
            if (Interior_Item_Category.me != null)
                Interior_Item_Category.me.TextUpdate(5);
        }

    }

    public void PlaceSetting(int Main_Number, bool FirstOrNot)
    {
        // The effect is shifted left by 0.15 of the x scale.
        GameData.Make_OBJ(GameData.me.effect_Basic, ref GameData.effect_Basic_Number, new Vector3(transform.position.x - transform.localScale.x * 0.15f, transform.position.y, transform.position.z), true);
        Object_Number = Main_Number;
        SoundManager.me.PlaceSetting();
        if (Main_Number == 100)
        {
            MakeEmpty();

        }
        else
        {
            Empty = false;
            // Number 102 takes one from slot 2 and shows the sprite Funiture_Wall[2].
            MainPublisher.me.Furniture_Wall_Possible_Quantoty[Main_Number - 100]--;
            MainPublisher.me.Furniture_Wall_ADD(Object_Number - 100, true);

            Obj.sprite = GameData.me.Funiture_Wall[Main_Number - 100];

            Obj.gameObject.SetActive(true);
        }
        // Wall 5 holding 104 saves 104 under Wall_005_Number; an emptied wall saves 100.
        PlayerPrefs.SetInt(string.Format("Wall_{0:000}_Number", Wall_Number), Main_Number);
    }

    public void Wall_Image_Setting(int Number)
    {
        SoundManager.me.PlaceSetting();
        Wall_Image.sprite = GameData.me.Wall[Number];
    }
    public void Move_Ready()
    {
        collider.enabled = true;
    }

}
