/*
 * Shows one purchasable colony entry, a company when Category_Number is 0 or a country when it is
 * 1, and handles its purchase. Start loads the price and honor requirement from IxveRoData tables
 * and sets the bought or locked display from MainPublisher's ownership arrays. It then fills in
 * the picture and the localized texts. While the game state is Play, Update re-runs Possible_Check
 * every frame, so the lock and buy marker follow current honor and gold. Buy reads the Possible
 * flag that this check leaves behind, and on success writes ownership back to MainPublisher and to
 * saved data.
 */
using UnityEngine;
using System;

public class Colony_Items : MonoBehaviour {
	//현재 항목의 종류   //회사 = 0  나라 = 1
	public int Category_Number;

	//현재 
	public int Item_Number;

	//상점의 아이템들
	public float Get_value;	

	//가격
	public decimal Price;

	//필요명예
	public decimal NeedHonor;

	//구입가능한 대상에 대한 GUI정보들을 갖고 있어야 함.
	public UILabel label_Price;
	public UILabel label_NeedHonor;
	public UILabel label_item_name_key;
	public UILabel label_item_explain;

	public UILocalize label_Unlock;

	//구입 했다.
	public bool Already_Buy;

	//구입가능 여부
	public bool Possible;

	//구입불가 표시
	public GameObject Real_Lock;

	//구입불가 대신 가격을 표시
	public GameObject Lock_BG;

	//구입 가능 표시
	public GameObject Possible_sprite;

	//대표사진.
	public UI2DSprite main_image;

	public GameObject Flash;

	public GameObject RealLock_image;

	public bool RealLock = true;

	public void Data_caculate()
	{
		// Both tables are indexed by [category, item], so the same item number means different
		// entries for companies and for countries.
		Price = IxveRoData.Price_Colony [Category_Number, Item_Number];
		NeedHonor = IxveRoData.Colony_NeedHonor [Category_Number, Item_Number];

		Possible_sprite.gameObject.SetActive(false);
			switch(Category_Number)
			{
			case 0 :
				
				// Any value above 0 counts as owned; Buy stores 1.
				if(MainPublisher.me.Colony_Company[Item_Number] > 0)					
				{					
					Real_Lock.SetActive(false);
					Lock_BG.SetActive(false);					
					label_Price.transform.parent.gameObject.SetActive(false);
					Already_Buy = true;
					label_NeedHonor.text = Localization.Get("BuyC_Already");
					label_Unlock.gameObject.SetActive (false);
					label_Unlock.gameObject.SetActive (true);
					Possible_sprite.gameObject.SetActive(false);
				}
				else
				{
					// Languages below 2 place the honor word before the number; the others put the
					// number first.
					if(IxveRoData.Language<2)
					{
						label_NeedHonor.text = string.Format(Localization.Get("Honoris")+IxveRoData.HonorToString(NeedHonor,9)+Localization.Get("Needs"));
					}
					else
					{
						label_NeedHonor.text = string.Format(IxveRoData.HonorToString(NeedHonor,9)+" "+Localization.Get("Honoris")+Localization.Get("Needs"));
					}

					Lock_BG.SetActive(true);
				}
				break;

			case 1 :
			
				if(MainPublisher.me.Colony_Country[Item_Number] > 0)					
				{
					Real_Lock.SetActive(false);
					Lock_BG.SetActive(false);					
					label_Price.transform.parent.gameObject.SetActive(false);
					Already_Buy = true;
					label_NeedHonor.text = Localization.Get("BuyC_Already");
					label_Unlock.gameObject.SetActive (false);
					label_Unlock.gameObject.SetActive (true);
				}
				else
				{
					// Countries show a localized condition text per item, such as
					// "Colony_country_002_condition" for item 2, instead of an honor amount.
					label_NeedHonor.text = Localization.Get(String.Format ("Colony_country_{0:000}_condition", Item_Number));
					Lock_BG.SetActive(true);
				}
				break;
			}
			// The price text is set in every case, though for owned entries its parent object is
			// hidden.
			label_Price.text = IxveRoData.GToS(Price,9);
	}

	public void Start()
	{
		Data_caculate ();
		Possible_Check ();
		switch (Category_Number){
		case 0 :
			main_image.sprite2D = GameData.me.Company [Item_Number];
			label_item_name_key.text = Localization.Get(String.Format("Colony_company_{0:000}_name",Item_Number));
			label_item_explain.text = Localization.Get(String.Format("Colony_company_{0:000}_word",Item_Number));
			break;
		case 1 :
			main_image.sprite2D = GameData.me.County [Item_Number];
			label_item_name_key.text = Localization.Get(String.Format("Colony_country_{0:000}_name",Item_Number));
			label_item_explain.text = Localization.Get(String.Format("Colony_country_{0:000}_word",Item_Number));
			break;
		}
	}

	public void Update()
	{
		if(MainPublisher.me.GS == GameState.Play)
		{
			Possible_Check();	
		}
	}

	public void Possible_Check()
	{
		// Owned entries are skipped, so a bought item keeps its bought display.
		if(!Already_Buy)
		{
			switch(Category_Number)
			{
					case 0 :
							// The comparisons add 1, so honor must exceed NeedHonor and gold must
							// exceed Price by at least 1. With a Price of 100, gold of 100 is not
							// enough and 101 is.
							if(MainPublisher.me.Honor >= NeedHonor + 1)
							{
									// Gray marks an entry that is unlocked but not yet bought; Buy
									// sets it back to white.
									main_image.color = Color.gray;
									Real_Lock.SetActive(false);
									if(MainPublisher.me.Gold >= Price + 1)
									{
										Possible = true;
										Possible_sprite.SetActive(true);
									}
									else
									{
										Possible = false;
										Possible_sprite.SetActive(false);
									}
							}
							else
							{
										Real_Lock.SetActive(true);
							}
							break;

					case 1 :
							// The first country unlocks only when exactly 10 company entries hold
							// 1; every later country needs the previous country owned.
							if(Item_Number == 0)
							{
								int comp = 0;
								for(int z = 0 ; z < MainPublisher.me.Colony_Company.Length ; z++)
								{
									if(MainPublisher.me.Colony_Company[z] == 1)
									{
									comp++;
									}
								}
								if(comp == 10)
								{
									main_image.color = Color.gray;
									Real_Lock.SetActive(false);
									if(MainPublisher.me.Gold >= Price + 1)
									{
										Possible = true;
										Possible_sprite.SetActive(true);
									}
									else
									{
										Possible = false;
										Possible_sprite.SetActive(false);
									}
								}
								else
								{
								comp = 0;
								Real_Lock.SetActive(true);
								Possible = false;
								Possible_sprite.SetActive(false);
							}
								
							}
							else
							{
							if(MainPublisher.me.Colony_Country[Item_Number-1] == 1)
							{
									main_image.color = Color.gray;
									Real_Lock.SetActive(false);
									if(MainPublisher.me.Gold >= Price + 1)
									{
										Possible = true;
										Possible_sprite.SetActive(true);
									}
									else
									{
										Possible = false;
										Possible_sprite.SetActive(false);
									}
							}
							else
							{
										Real_Lock.SetActive(true);
							}
							}
							break;
			}
		}
	}

	public void Buy()
	{
		// There are three outcomes. An owned entry gives a warning, a Possible entry is bought,
		// and otherwise a popup names the missing resource.
		if(Already_Buy)
		{
			SoundManager.me.Warning();
			MainPublisher.me.popup_Warning_AlreadyBuy.SetActive(false);
			MainPublisher.me.popup_Warning_AlreadyBuy.SetActive(true);
		}
		else if(Possible)
		{			
			main_image.color = Color.white;
			label_Price.transform.parent.gameObject.SetActive(false);
			Already_Buy = true;
			label_NeedHonor.text = Localization.Get("BuyC_Already");
			label_Unlock.gameObject.SetActive (false);
			label_Unlock.gameObject.SetActive (true);
			Possible_sprite.gameObject.SetActive(false);
			Lock_BG.SetActive(false);

			SoundManager.me.LevelUP();
		
			// Gold is spent before ownership is recorded and saved.
			MainPublisher.me.GoldSpend(Price);
			switch(Category_Number)
			{
					case 0 :				
							MainPublisher.me.Colony_Company[Item_Number] = 1;
				
							MainPublisher.me.AM.Arch_Get(46);
							break;
								
					case 1 :
				
							MainPublisher.me.Colony_Country[Item_Number] = 1;

							MainPublisher.me.AM.Arch_Get(47);

							// Buying country 5 ends the run. The ending count is raised and saved,
							// two more achievements are granted, each cartoonist's history gets a
							// new line, and the ending starts.
							if(Item_Number == 5)
							{
								IxveRoData.Ending_Count++;
								PlayerPrefs.SetInt("Ending_Count",IxveRoData.Ending_Count);
								MainPublisher.me.AM.Arch_Get(48);
								MainPublisher.me.AM.Arch_Get(49);

								for(int i=0;i<MainPublisher.me.Person_Count;i++)
								{
									// The format appends the work name, "1-" and the count, the
									// localized word, and then a backslash followed by n, since
									// the doubled backslash is not a line break in C#.
									MainPublisher.me.cartoonists[i].history += string.Format("{0} 1-{1} "+Localization.Get("Writing")+"\\n",MainPublisher.me.cartoonists[i].toon_name,MainPublisher.me.cartoonists[i].toon_count);
						
									//지난 저작기록을 저장한다.
									PlayerPrefs.SetString(string.Format("Person_{0:000}_history",i),MainPublisher.me.cartoonists[i].history); 
								}

								MainPublisher.me.GoToEnding();
							}
							break;				
			}
			// ColonyCheck and Save_Colony still run after the ending path, with the same category
			// and item.
			MainPublisher.me.ColonyCheck(false , Category_Number,Item_Number);		
			IxveRoData.Save_Colony(Category_Number,Item_Number);
		}
		else 
		{
			// Honor is tested first, so when both honor and gold are short the honor popup opens.
			// The required amount is passed to it through MainPublisher.NeedHonor.
			if(MainPublisher.me.Honor < NeedHonor + 1)
			{
				MainPublisher.me.NeedHonor = NeedHonor;
				MainPublisher.me.Open_HonorNeed();
			}
			else
			{
				MainPublisher.me.Open_GoldNeed();
			}
		}	
	}	
}
