/*
 * Runs one food entry in a shop window. Each time it is enabled it recomputes a duration and a
 * crystal price from shared game state and fills its labels. For item 4 it checks an ad timer once
 * per second, showing the remaining wait, until the item becomes available. Buying either grants
 * the item free or deducts crystals, then closes the window and shows the result.
 */
using UnityEngine;

public class Food_tap : MonoBehaviour {

	public int Item_Number;
	public UILabel label_Price;
	public UILabel name;
	public UILabel word;
	public bool Free;
	public decimal price;
	public float Fivertime;

	public bool Haxen_P;

	public UILabel Seconds_label;
	int t,m,s;

	public void Start()
	{
		// The item number is zero-padded to three digits, so item 4 reads the key "Food_name_004".
		name.text = Localization.Get("Food_name_"+string.Format("{0:000}",Item_Number));
	}
	public void OnEnable () {

		Fivertime = (MainPublisher.me.default_fiver_time + MainPublisher.me.Add_Fiver_Time) * MainPublisher.me.Double_Fiver *(100+ MainPublisher.me.Fiver_Per)/100 * MainPublisher.me.FoodTimePer/100;

		price = IxveRoData.Food_Price [Item_Number]*MainPublisher.me.Person_Count;

		// The cast truncates the removed amount, so the price is rounded up. For example, a price
		// of 50 with FoodPricePer 80 gives a priceDown of 10 and a final price of 40. FoodPricePer
		// is therefore the percentage kept.
		int priceDown = (int)(price*(100 - MainPublisher.me.FoodPricePer) / 100);
		price = price - priceDown;
	
		label_Price.text = string.Format ("{0}",price);
		if (Free) {			
			label_Price.text = Localization.Get ("Free");
		}

		switch(Item_Number)
		{
		case 1:word.text = string.Format ("{0:N0}",Fivertime)+Localization.Get("Food_word_"+string.Format("{0:000}",Item_Number));break;
		case 2:word.text = string.Format ("{0:N0}",Fivertime*2)+Localization.Get("Food_word_"+string.Format("{0:000}",Item_Number));break;
		case 3:word.text = IxveRoData.GToS(MainPublisher.me.DPS*10000,10f)+Localization.Get("Food_word_003");break;
		case 4:name.text = Localization.Get("Food_name_"+string.Format("{0:000}",Item_Number));
			word.text = Localization.Get("Food_word_"+string.Format("{0:000}",Item_Number));
			// The flag is cleared first, so Haxen_P is true only if AD_Check sets it on this call.
			IxveRoData.Other_Possible[0] = false;
			AD_timer.AD_Check(0,0);
			Haxen_P = IxveRoData.Other_Possible[0];

			if(Haxen_P)
			{
				if(Seconds_label != null)
					Seconds_label.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				if(Seconds_label != null)
					Seconds_label.transform.parent.gameObject.SetActive(true);

				// m and s split t into minutes and seconds, so 125 becomes 2 and 5.
				t = AD_timer.LimitTime_Sec_Food[0] - AD_timer.GetRemainCount_Sec(0,0);

				m = t / 60;
				s = t % 60;

				if(Seconds_label != null)
					Seconds_label.text = string.Format ("{0}"+Localization.Get("M")+"{1}"+Localization.Get("Sec"),m,s) + Localization.Get("HaxenWait");

				// The first tick comes after one second. OnDisable cancels this repeat.
				InvokeRepeating("Food_Update",1f,1f);
			}

			break;
		case 5:word.text = IxveRoData.GToS(MainPublisher.me.DPS*10000,5f) + Localization.Get ("Food_word_099") + string.Format ("{0:N0}",Fivertime)+Localization.Get("Food_word_"+string.Format("{0:000}",Item_Number));break;
		case 6:word.text = IxveRoData.GToS(MainPublisher.me.DPS*100000,5f) + Localization.Get ("Food_word_099") + string.Format ("{0:N0}",Fivertime*2)+Localization.Get("Food_word_"+string.Format("{0:000}",Item_Number));break;
		}
	}
	public void OnDisable()
	{

		CancelInvoke("Food_Update");
	}

	public void Food_Update()
	{
		IxveRoData.Other_Possible[0] = false;
		AD_timer.AD_Check(0,0);
		Haxen_P = IxveRoData.Other_Possible[0];
		
		if(Haxen_P)
		{
			if(Seconds_label != null)
				Seconds_label.transform.parent.gameObject.SetActive(false);
			SoundManager.me.Congretu();

			// Polling stops once the item is available, after the congratulation sound plays.
			CancelInvoke("Food_Update");
		}
		else
		{
			if(Seconds_label != null)
				Seconds_label.transform.parent.gameObject.SetActive(true);
			
			t = AD_timer.LimitTime_Sec_Food[0] - AD_timer.GetRemainCount_Sec(0,0);
			
			m = t / 60;
			s = t % 60;

			if(Seconds_label != null)
				Seconds_label.text = string.Format ("{0}"+Localization.Get("M")+"{1}"+Localization.Get("Sec"),m,s) + Localization.Get("HaxenWait");

		}
	}
	
	public void Buy()
	{
		if (Free) {			
			// The free path deducts no crystals and marks the first meal.
			MainPublisher.me.FirstMeal = true;
			MainPublisher.me.Close_Food_Window();
			MainPublisher.me.actionPopup.resultWindow.Action_result_Setting(0,Item_Number);
		} else {
			// Item 4 cannot be bought while its wait is still running.
			if(Item_Number == 4 && !Haxen_P)
			{
				return;
			}
			// The player needs at least one crystal more than the price, so holding exactly the
			// price opens the crystal window.
			if(MainPublisher.me.Crystal >= price+1)
			{
				MainPublisher.me.Close_Food_Window();						
				MainPublisher.me.GetCrystal(-price);
				
				MainPublisher.me.actionPopup.resultWindow.Action_result_Setting(0,Item_Number);
				
				if(Item_Number == 4)
				{
					
					// Clearing Haxen_P makes any further tap on item 4 return early until it
					// becomes available again.
					AD_timer.Save(0,0);
					Haxen_P = false;
				}
			}
			else
			{
				Debug.Log("CrystalLock");
				MainPublisher.me.Open_CrystalBuy_Window();
			}
		}
	}
}
