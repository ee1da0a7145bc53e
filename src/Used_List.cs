/*
 * One row in a list of cartoonists for a personal item. Setting fills in the portrait and name for
 * a person and shows the row. GetItem collects the selected item category for the place at index
 * Number, sets the item on that place again, and refreshes the category text and item counts.
 */
using UnityEngine;

public class Used_List : MonoBehaviour
{
    public int Number;
    public UISprite charater_sprite;
    public UILabel Name;
    public GameObject BTN;


    public void Setting(int personNumber)
    {
        // The button is hidden only for category 1, item 1; every other selection shows it.
        if (MainPublisher.me.Selected_P_Item_Category == 1 && MainPublisher.me.Selected_P_Item_Number == 1)
            BTN.SetActive(false);

        else
        {
            BTN.SetActive(true);
        }
        charater_sprite.spriteName = string.Format("Cartoonist_{0:000}", personNumber);
        Name.text = Localization.Get(string.Format("Cartoonist_name_{0:000}", personNumber));
        gameObject.SetActive(true);
        print("켜져라 얍!");
    }

    public void GetItem()
    {
        // Spawns the basic effect at this row's position before the item state changes.
        GameData.Make_OBJ(GameData.me.effect_Basic, ref GameData.effect_Basic_Number, gameObject.transform.position, true);
        MainPublisher.me.persol_Item_Popup.PlaceNum[Number].Personal_Item_Collect(MainPublisher.me.Selected_P_Item_Category);

        // The item is set again with item number 1 for category 1 and 0 for every other category.
        if (MainPublisher.me.Selected_P_Item_Category != 1)
            MainPublisher.me.persol_Item_Popup.PlaceNum[Number].Personal_Item_Setting(MainPublisher.me.Selected_P_Item_Category, 0, true);

        else
            MainPublisher.me.persol_Item_Popup.PlaceNum[Number].Personal_Item_Setting(MainPublisher.me.Selected_P_Item_Category, 1, true);

        Personal_Item_Category.me.TextUpdate(MainPublisher.me.Selected_P_Item_Category);
        MainPublisher.me.persol_Item_Popup.Count_Update();
    }
}
