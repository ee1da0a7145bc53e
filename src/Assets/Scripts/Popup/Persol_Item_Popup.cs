/*
 * Shows a detail popup for one personal item, chosen by the category and item numbers that
 * MainPublisher holds as the current selection. Show reads that selection and picks the image,
 * bonus value and category label for one of six categories. It then fills the name, level and
 * bonus labels, calls Count_Update, and finally asks MainPublisher to open the popup. Count_Update
 * fills the quantity text and slider, then calls PlaceCheck. PlaceCheck scans every occupied place
 * and records, in up to 30 slots, each cartoonist whose item number in this category equals the
 * shown item number.
 */
using UnityEngine;

public class Persol_Item_Popup : MonoBehaviour
{
	public int Category_Number;
	public int Item_Number;
	public float Get_value;
	public decimal Price;
	public UI2DSprite[] main_image;
	public UISlider MainSlider;
	public UILabel label_Category;
	public UILabel label_GetValue;
	public UILabel label_Quantity;
	public UILabel label_Level;
	public UILocalize label_item_name_key;
	

	/// <summary>
	/// These are parallel 30-slot arrays: slot j holds a list entry, the place and the cartoonist
	/// number of one matching user. A PersonNum value of 100 marks a free slot.
	/// </summary>
	public Used_List[] used_list = new Used_List [30];
    public Place[] PlaceNum = new Place[30];
    public int[] PersonNum = new int[30];
	
    /// <summary>
    /// Holds the item number read for the current place in PlaceCheck. Because it is a field, it
    /// keeps its last value between places and between calls.
    /// </summary>
    int checkSum;


	public void Show()
    {
		Category_Number = MainPublisher.me.Selected_P_Item_Category;
		Item_Number = MainPublisher.me.Selected_P_Item_Number;
		SoundManager.me.Pop ();

		// Hides the six category images so that only the selected category's image is visible
		// after the next line. Category_Number must be 0 to 5, or the indexing throws.
		for (int i = 0; i < 6; i++) {
			main_image[i].gameObject.SetActive(false);		
		}
		main_image[Category_Number].gameObject.SetActive(true);
		// Each case reads the sprite from GameData and the bonus from the matching IxveRoData
		// table, both indexed by Item_Number.
		switch (Category_Number)
        {
		    case 0:
			    main_image [Category_Number].sprite2D = GameData.me.PC [Item_Number];
			    Get_value = IxveRoData.Speed_PerPC [Item_Number];
			    label_Category.text = Localization.Get ("PC");
			    break;
		    case 1:
			    main_image [Category_Number].sprite2D = GameData.me.Desk [Item_Number];
			    Get_value = IxveRoData.Speed_PerDesk [Item_Number];
			    label_Category.text = Localization.Get ("Desk");
			    break;
		    case 2:
			    main_image [Category_Number].sprite2D = GameData.me.Chair [Item_Number];
			    Get_value = IxveRoData.Critical_PerChair [Item_Number];
			    label_Category.text = Localization.Get ("Chair");
			    break;
		    case 3:
			    main_image [Category_Number].sprite2D = GameData.me.Cushion [Item_Number];
			    Get_value = IxveRoData.MaxFiverTime_PerCushion [Item_Number];
			    label_Category.text = Localization.Get ("Cushion");
			    break;
		    case 4:
			    main_image [Category_Number].sprite2D = GameData.me.Figure [Item_Number];
			    Get_value = IxveRoData.Honor_PerFigure [Item_Number];
			    label_Category.text = Localization.Get ("Figure");
			    break;
		    case 5:
			    main_image [Category_Number].sprite2D = GameData.me.NameTag [Item_Number];
			    Get_value = IxveRoData.Advantage_PerNameTag [Item_Number];
			    label_Category.text = Localization.Get ("NameTag");
			    break;
		}
		
		label_item_name_key.key = 
			string.Format ("Personal_Item_{0:000}_{1:000}", Category_Number, Item_Number);
		
		// Turning the label object off and on makes UILocalize look up the newly assigned key
		// again.
		label_item_name_key.gameObject.SetActive (false);
		label_item_name_key.gameObject.SetActive (true);
		
		
		
		label_Level.text = string.Format ("LV.{0}", Item_Number);
		// The default bonus text is the localized tip followed by the value to two decimals; for
		// example, 1.5 gives "+1.50". The branches below overwrite it for categories 2 to 5.
		label_GetValue.text = string.Format (
			Localization.Get(string.Format ("Personal_Item_{0:000}_tip", Category_Number))
			+
			string.Format ("+{0:N2}", Get_value));
		
		// Categories 2, 3 and 5 show the value as a percentage in default formatting, so 5 gives
		// "+5%". Category 4 shows it with no decimals, so 1234.6 gives "+1,235" in a culture that
		// groups with commas.
		if (Category_Number == 2 || Category_Number == 3 || Category_Number == 5) {
			label_GetValue.text = string.Format (
			Localization.Get(string.Format ("Personal_Item_{0:000}_tip", Category_Number))
			+
			string.Format ("+{0}%", Get_value));

		} else if (Category_Number == 4) {
			label_GetValue.text = string.Format (
			Localization.Get(string.Format ("Personal_Item_{0:000}_tip", Category_Number))
			+
			string.Format ("+{0:N0}", Get_value));

		}
		    
		// Counts and the user list are filled before the popup is opened.
		Count_Update ();

		MainPublisher.me.Popup(gameObject, true);
    }



	public void Count_Update()
	{
		// PS fills the "UseQuantity" part of the label and HV the "Quantity" part;
		// Personal_Items.Buy raises both by one.
		int PS = MainPublisher.me.Personal_Item_Possible_Quantoty[Category_Number, Item_Number];
		int HV = MainPublisher.me.Personal_Item_Have_Quantoty[Category_Number, Item_Number];
		
		label_Quantity.text = string.Format ("{0}" + Localization.Get ("UseQuantity") + "{1}" + Localization.Get ("Quantity"), PS, HV);
		// The slider shows PS as a share of HV; for example, 2 of 5 gives 0.4.
		MainSlider.value = (float)PS / (float)HV;

		PlaceCheck ();
	}



    public void PlaceCheck()
    {
       
        // Clears every slot: it hides the entry, gives it its index, marks it free with 100 and
        // drops its place. This assumes used_list and PlaceNum are at least as long as PersonNum.
        for (int i = 0; i < PersonNum.Length; i++)
        {

            used_list[i].gameObject.SetActive(false);
            used_list[i].Number = i;
            PersonNum[i] = 100;
            PlaceNum[i] = null;
        }

        // Only places whose Object_Number is below 100 are checked, and that number indexes
        // cartoonists.
        for (int i = 0; i < MainPublisher.me.Maximun_Place; i++)
            if (MainPublisher.me.Place[i].Object_Number < 100)
            {
                // Reads this cartoonist's item number for the shown category.
                switch (Category_Number)
                {
                    case 0:
                        checkSum = MainPublisher.me.cartoonists[MainPublisher.me.Place[i].Object_Number].PC_Number;
                        break;

                    case 1:
                        checkSum = MainPublisher.me.cartoonists[MainPublisher.me.Place[i].Object_Number].Desk_Number;
                        break;

                    case 2:
                        checkSum = MainPublisher.me.cartoonists[MainPublisher.me.Place[i].Object_Number].Chair_Number;
                        break;

                    case 3:
                        checkSum = MainPublisher.me.cartoonists[MainPublisher.me.Place[i].Object_Number].Cushion_Number;
                        break;

                    case 4:
                        checkSum = MainPublisher.me.cartoonists[MainPublisher.me.Place[i].Object_Number].Figure_Number;
                        break;

                    case 5:
                        checkSum = MainPublisher.me.cartoonists[MainPublisher.me.Place[i].Object_Number].NameTag_Number;
                        break;

                }

				Debug.Log (MainPublisher.me.Place[i].Object_Number + "번 작가는 - "+ checkSum+ "번 아이템을 사용중.");

                // A match goes into the first free slot. If all 30 slots are taken, the match is
                // not listed.
                if (checkSum== Item_Number)
                {

                    Debug.Log(MainPublisher.me.Place[i].Object_Number + "번 작가는 찾는 놈과 일치.");

                    for (int j = 0; j < PersonNum.Length; j++)
                        if (PersonNum[j] == 100)
                        {
                            PersonNum[j] = MainPublisher.me.Place[i].Object_Number;
                            PlaceNum[j] = MainPublisher.me.Place[i];
                            used_list[j].Setting(MainPublisher.me.Place[i].Object_Number);
                            break;
						}
                }
            }
    }


}
