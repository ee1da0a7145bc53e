/*
 * Fills a crystal product's labels and sends taps to billing by item number.
 */
using UnityEngine;
using System;

public class Crystal_tap : MonoBehaviour {

	public int Item_Number;

	public UILabel label_name;

	public UILabel label_count;

	public UILabel label_bonus;

	public void Start()
	{
		// On iPhone, items 4 and 5 become 7 and 8 for both labels and purchase.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Item_Number == 4)
			{
				Item_Number = 7;
			}
			if(Item_Number == 5)
			{
				Item_Number = 8;
			}
		}
		// Item 6's labels stay untouched.
		if(Item_Number!=6)
		{
			label_count.text = Localization.Get("Crystal_Before")+String.Format("{0}",IxveRoData.CrystalGetValue[Item_Number])+Localization.Get("GetGet");
			label_bonus.text = Localization.Get (String.Format ("Bonus_{0:000}", Item_Number));
		}
	}

	public void OnEnable()
	{
		// Billing resets each time this button is enabled.
		UM_Billing.me.Resetting ();
	}

	public void Buy()
	{
		SoundManager.me.Pop ();
		UM_Billing.me.BuyItem (Item_Number);
	}
}
