/*
 * Drives one shop entry for the personal item given by Category_Number and Item_Number. Start
 * computes the price and bonus value, then fills the labels and image. During play, Update
 * rechecks every frame whether gold covers the price. Buy spends gold, raises the owned and usable
 * counts, saves, reprices and then runs OnClick. OnClick stores the selection in MainPublisher and
 * then either starts equipping, opens the detail popup or asks for a purchase first.
 */
using UnityEngine;

public class Personal_Items : MonoBehaviour {

	public int Category_Number;
	public int Item_Number;
	public float Get_value;
	public decimal Price;
	public UISlider MainSlider;
	public UILabel label_Price;
	public UILabel label_GetValue;
	public UILabel label_Quantity;
	public UILabel label_Level;
	public UILocalize label_item_name_key;
	public bool Equip_Possible;
	public bool Possible;
	public GameObject Lock_BG;
	public GameObject Possible_sprite;
	public UI2DSprite main_image;

	/// <summary>
	/// Picks the bonus from the IxveRoData table for the category, indexed by item number. Any
	/// other category number leaves Get_value unchanged.
	/// </summary>
	public void Data_caculate()
	{
		switch (Category_Number) {
		case 0:
			Get_value =  IxveRoData.Speed_PerPC [Item_Number];
			break;
		case 1:
			Get_value =  IxveRoData.Speed_PerDesk [Item_Number];
			break;
		case 2:
			Get_value =  IxveRoData.Critical_PerChair [Item_Number];
			break;
		case 3:
			Get_value =  IxveRoData.MaxFiverTime_PerCushion [Item_Number];
			break;
		case 4:
			Get_value =  IxveRoData.Honor_PerFigure [Item_Number];
			break;
		case 5:
			Get_value =  IxveRoData.Advantage_PerNameTag [Item_Number];
			break;	
		}
	}

	public void Price_Calculate()
	{
		// The base price is multiplied by the discount, then doubled once per owned copy. For
		// example, base 100, discount 0.9 and 3 owned give 90, 180, 360 and finally 720.
		Price = IxveRoData.Price_Per_Personal_Item[Category_Number, Item_Number] * MainPublisher.me.Personal_Discount;
	
		if(MainPublisher.me.Personal_Item_Have_Quantoty[Category_Number, Item_Number] > 0)
		{
		   for(int i = 0 ; i < MainPublisher.me.Personal_Item_Have_Quantoty[Category_Number, Item_Number] ; i++)
		   {
				Price *= 2;
				
				// Once the price is under the cap, one doubling reaches at most about 2×10^28,
				// which is below decimal's maximum of about 7.9×10^28. Capping and stopping here
				// therefore keeps the loop from overflowing.
				if(Price > 9999000000000000000000000000m)
				{
					Price = 9999000000000000000000000000m;
					break;
				}
		   }
		}
        	
		label_Price.text = IxveRoData.GToS (Price, 9);
	}

	public void Start()
	{
		// Price is computed first because Possible_Check below compares gold against it.
		Price_Calculate ();
		Data_caculate ();

		label_item_name_key.key = 
		string.Format ("Personal_Item_{0:000}_{1:000}", Category_Number, Item_Number);

		label_item_name_key.gameObject.SetActive (false);
		label_item_name_key.gameObject.SetActive (true);
	
	

		label_Level.text = string.Format ("LV.{0}", Item_Number);
		// Here the default text has no decimals; categories 2, 3 and 5 then switch to the
		// percentage form.
		label_GetValue.text = string.Format (
			Localization.Get(string.Format ("Personal_Item_{0:000}_tip", Category_Number))
			+
			string.Format ("+{0:N0}", Get_value));
		
		if (Category_Number == 2 || Category_Number == 3 || Category_Number == 5) {

			label_GetValue.text = string.Format (
			Localization.Get(string.Format ("Personal_Item_{0:000}_tip", Category_Number))
			+
			string.Format ("+{0}%", Get_value));
						
		} else if (Category_Number == 3) {
						
			label_GetValue.text = string.Format (
			Localization.Get(string.Format ("Personal_Item_{0:000}_tip", Category_Number))
			+
			string.Format ("+{0}", Get_value) +
			Localization.Get("Sec"));
		}


         else if (Category_Number == 4) {

			label_GetValue.text = string.Format (
			Localization.Get(string.Format ("Personal_Item_{0:000}_tip", Category_Number))
			+
			string.Format ("+{0:N0}", Get_value));
		}


		// TextUpdate sets Equip_Possible, which OnClick later reads.
		TextUpdate ();

		Possible_Check ();

		switch (Category_Number) {
		case 0:
			main_image.sprite2D = GameData.me.PC [Item_Number];
			break;
		case 1:
			main_image.sprite2D = GameData.me.Desk [Item_Number];
			break;
		case 2:
			main_image.sprite2D = GameData.me.Chair [Item_Number];
			break;
		case 3:
			main_image.sprite2D = GameData.me.Cushion [Item_Number];
			break;
		case 4:
			main_image.sprite2D = GameData.me.Figure [Item_Number];
			break;
		case 5:
			main_image.sprite2D = GameData.me.NameTag [Item_Number];
			break;
		}
	
	}
	public void Update()
	{
		// Rechecking every frame during play keeps the affordability marker in step with gold.
		if (MainPublisher.me.GS == GameState.Play) 
		{
			Possible_Check();
		}
	}

	public void Possible_Check()
	{
		// Gold must exceed the price by at least 1; for example, a price of 720 needs 721 gold.
		if (MainPublisher.me.Gold >= Price + 1) {
			Possible = true;
			Possible_sprite.SetActive(true);
				}else {
			Possible = false;
			Possible_sprite.SetActive(false);
				}
	}

	public void TextUpdate()
	{
		int PS = MainPublisher.me.Personal_Item_Possible_Quantoty[Category_Number, Item_Number];
		int HV = MainPublisher.me.Personal_Item_Have_Quantoty[Category_Number, Item_Number];
		
		label_Quantity.text = string.Format ("{0}" + Localization.Get ("UseQuantity") + "{1}" + Localization.Get ("Quantity"), PS, HV);
		MainSlider.value = (float)PS / (float)HV;


		// When PS is 0, the slider is forced to 0, which also replaces the 0/0 result when nothing
		// is owned.
		if (PS > 0) {
						Equip_Possible = true;
				} else {
						Equip_Possible = false;
						MainSlider.value = 0;
				}


		// With no copies owned, the lock background is shown and the count slider and label are
		// hidden.
		if (HV > 0)
        {
            Lock_BG.SetActive(false);
            MainSlider.gameObject.SetActive(true);
            label_Quantity.gameObject.SetActive(true);
        }
        else
        {
            Lock_BG.SetActive(true);
            MainSlider.gameObject.SetActive(false);
            label_Quantity.gameObject.SetActive(false);
        }

	}

	public void Buy()
	{
		// Possible comes from the last Possible_Check, which runs in Start and on every frame of
		// play.
		if (Possible) {
			SoundManager.me.LevelUP();

        MainPublisher.me.GoldSpend (Price);
		MainPublisher.me.Personal_Item_Have_Quantoty[Category_Number, Item_Number]++;
		MainPublisher.me.Personal_Item_Possible_Quantoty[Category_Number, Item_Number]++;
         
		// Refreshes the category list, saves this item, and then reprices, so the next copy costs
		// double.
		Personal_Item_Category.me.TextUpdate (Category_Number);
		IxveRoData.Save_Personal_Item (Category_Number, Item_Number);   
		Price_Calculate ();

        // OnClick then stores the selection and routes to equipping or the popup.
        OnClick();

			// Calls AM.Arch_Get with 37 plus the category (37 to 42 for categories 0 to 5), but
			// only when the first copy has just been bought.
			if(MainPublisher.me.Personal_Item_Have_Quantoty[Category_Number, Item_Number] == 1)
			{
				MainPublisher.me.AM.Arch_Get(37 + Category_Number);
			}
				}else {

			MainPublisher.me.Open_GoldNeed ();
				}
	}

	public void OnClick()
	{
		MainPublisher.me.Selected_P_Item_Category = Category_Number;
		MainPublisher.me.Selected_P_Item_Number = Item_Number;
		
		// Usable copies lead to equipping. If copies are owned but none is usable, the detail
		// popup opens and reads the selection set above. If none is owned, the player is asked to
		// buy first.
		if (Equip_Possible)
				{	Setting();	}
		else if(MainPublisher.me.Personal_Item_Have_Quantoty[Category_Number, Item_Number] > 0)
		        {	MainPublisher.me.persol_Item_Popup.Show();	}
		else
				{	MainPublisher.me.Open_Buy_First ();	}
	}

	public void Setting()
	{
		// Setting stores the selection itself, so it also works when called without OnClick.
		MainPublisher.me.Selected_P_Item_Category = Category_Number;
		MainPublisher.me.Selected_P_Item_Number = Item_Number;
		
			MainPublisher.me.Item_Setting_Ready();
				
	}
	
}
