/*
 * Manages one seat in the office, which holds a cartoonist character (Object_Number below 100, an
 * index into MainPublisher.me.cartoonists), a piece of furniture (above 100, with furniture index
 * Object_Number - 100) or nothing (exactly 100). PlaceSetting and MakeEmpty switch between these
 * states, and PlaceSetting saves the choice to PlayerPrefs under a key built from the zero-padded
 * Place_Number. Direction_Setting mirrors the seat and saves its facing. In pause mode, Move_Ready
 * lifts the selected character out and records the origin place and direction in MainPublisher,
 * and OnClick then drops, swaps or replaces on the clicked place. In item mode OnClick calls
 * Personal_Item_Collect and then Personal_Item_Setting, which move items between a character and
 * the shared availability table and remove or add their stat bonuses.
 */
using UnityEngine;

public class Place : MonoBehaviour {

	public int Place_Number;
	/// <summary>
	/// 100 means empty, values below 100 are character indexes and values above 100 are furniture
	/// offset by 100, e.g. 103 is furniture index 3.
	/// </summary>
	public int Object_Number = 100;
	public bool Empty;
	/// <summary>
	/// Used as the x scale of Person_Set and Obj, so 1 keeps the sprites as drawn and a negative
	/// value mirrors them.
	/// </summary>
	public int Direction = 1;
	public Transform Base;
	public SpriteRenderer Ground;

	public SpriteRenderer Desk;
	public SpriteRenderer PC;
	public SpriteRenderer Chair;
	public SpriteRenderer Cushion;
	public SpriteRenderer Figure;
	public SpriteRenderer Obj;
	public GameObject Person_Set;
	public Character character;

	/// <summary>
	/// Move_Ready enables it on every place and Equip_Ready only on character places; nothing here
	/// disables it again.
	/// </summary>
	public BoxCollider2D collider;

	/// <summary>
	/// Adds the freed slot back to Possible_Place but writes nothing to PlayerPrefs;
	/// PlaceSetting(100) saves the empty state after calling this.
	/// </summary>
	public void MakeEmpty()
	{
		Object_Number = 100;
		Empty = true;
		Person_Set.SetActive (false);
		Obj.gameObject.SetActive (false);
		MainPublisher.me.Possible_Place++;
	}

	/// <summary>
	/// FirstOrNot is passed on as the stats flag of Personal_Item_Setting, so item bonuses are
	/// added only when it is true; every call from OnClick passes false, so moving a character only
	/// redraws it.
	/// </summary>
	public void PlaceSetting(int Main_Number, bool FirstOrNot)
	{
		GameData.Make_OBJ (GameData.me.effect_Basic, ref GameData.effect_Basic_Number, transform.position, true);
		Object_Number = Main_Number;
		SoundManager.me.PlaceSetting ();
		Empty = false;


		if (Main_Number < 100) {

						// Must run before the Personal_Item_Setting calls below, which look up
						// charaters[Object_Number] to show a chat, and Object_Number was set just
						// above.
						MainPublisher.me.charaters[Main_Number] = character;
						character.anim.runtimeAnimatorController = GameData.me.Player_Animators[Main_Number];

						// Each Personal_Item_Setting call takes one of its item out of stock, so
						// adding one back first leaves counts unchanged on a move, e.g. a count of
						// 0 goes to 1 and back to 0. With FirstOrNot true only the decrement
						// happens, taking the equipped items out of stock.
						if (!FirstOrNot)
            {            
							MainPublisher.me.Personal_Item_Possible_Quantoty[0, MainPublisher.me.cartoonists[Main_Number].PC_Number]++;
							MainPublisher.me.Personal_Item_Possible_Quantoty[1, MainPublisher.me.cartoonists[Main_Number].Desk_Number]++;
							MainPublisher.me.Personal_Item_Possible_Quantoty[2, MainPublisher.me.cartoonists[Main_Number].Chair_Number]++;
							MainPublisher.me.Personal_Item_Possible_Quantoty[3, MainPublisher.me.cartoonists[Main_Number].Cushion_Number]++;
							MainPublisher.me.Personal_Item_Possible_Quantoty[4, MainPublisher.me.cartoonists[Main_Number].Figure_Number]++;
							MainPublisher.me.Personal_Item_Possible_Quantoty[5, MainPublisher.me.cartoonists[Main_Number].NameTag_Number]++;           
						
		}       

						Personal_Item_Setting (0, MainPublisher.me.cartoonists[Main_Number].PC_Number, FirstOrNot);
						Personal_Item_Setting (1, MainPublisher.me.cartoonists[Main_Number].Desk_Number, FirstOrNot);
						Personal_Item_Setting (2, MainPublisher.me.cartoonists[Main_Number].Chair_Number, FirstOrNot);
						Personal_Item_Setting (3, MainPublisher.me.cartoonists[Main_Number].Cushion_Number, FirstOrNot);
						Personal_Item_Setting (4, MainPublisher.me.cartoonists[Main_Number].Figure_Number, FirstOrNot);
						Personal_Item_Setting (5, MainPublisher.me.cartoonists[Main_Number].NameTag_Number, FirstOrNot);

						Person_Set.SetActive (true);
						Obj.gameObject.SetActive (false);
				 
				} 

				else if(Main_Number == 100)
				{

          MainPublisher.me.AM.Arch_Get(4); // 다음 도전과제

          // The Place_..._Number key is still written below, with the value 100.
          MakeEmpty();          

        }
        else
                {

						// Main_Number 103 takes one unit of furniture index 3 out of stock, and
						// the same index picks the Obj sprite.
						MainPublisher.me.Furniture_Possible_Quantoty [Main_Number - 100]--;
                        MainPublisher.me.Furniture_ADD((Main_Number - 100), true);

						Obj.sprite = GameData.me.Funiture [Main_Number-100];
						Person_Set.SetActive (false);
						Obj.gameObject.SetActive (true); 
					
						if(Interior_Item_Category.me != null)
						{
							Interior_Item_Category.me.TextUpdate(5);
						}
				}
		
		
		// Runs for all three branches; Place_Number 7 gives the key "Place_007_Number".
		PlayerPrefs.SetInt (string.Format ("Place_{0:000}_Number", Place_Number), Main_Number);
	}

	/// <summary>
	/// Person_Set and Obj are flipped together and the character is told too, so body and furniture
	/// face the same way; the value is saved so it can be restored.
	/// </summary>
	public void Direction_Setting(int direction)
	{
         Person_Set.transform.localScale = new Vector3 (direction, 1, 1);
		 character.Direction_Change(direction);
		 Obj.transform.localScale = new Vector3 (direction, 1, 1);
         Direction = direction;
         
		PlayerPrefs.SetInt (string.Format ("Place_{0:000}_Direction", Place_Number), direction);
	}

    /// <summary>
    /// Only swaps the ground sprite; it is not saved here and does not change Empty or
    /// Object_Number.
    /// </summary>
    public void GroundSetting(int Number)
    {
		SoundManager.me.PlaceSetting ();
        Ground.sprite = GameData.me.Ground[Number];
    }

    /// <summary>
    /// Undoes what Personal_Item_Setting added for the character's current item in the category:
    /// the item goes back to stock and its stat bonus is subtracted. It leaves the sprite and
    /// stored item number alone, because the following Personal_Item_Setting overwrites both.
    /// Object_Number must be a character index.
    /// </summary>
    public void Personal_Item_Collect(int Category_Number)
    {
	
		switch (Category_Number) {
		case 0:
			MainPublisher.me.Personal_Item_Possible_Quantoty [Category_Number, MainPublisher.me.cartoonists [Object_Number].PC_Number]++;
			MainPublisher.me.cartoonists [Object_Number].Personal_ClickSpeed -= IxveRoData.Speed_PerPC [MainPublisher.me.cartoonists [Object_Number].PC_Number];
				break;
		case 1:
			MainPublisher.me.Personal_Item_Possible_Quantoty [Category_Number, MainPublisher.me.cartoonists [Object_Number].Desk_Number]++;
			MainPublisher.me.cartoonists [Object_Number].Personal_WorkSpeed -= IxveRoData.Speed_PerDesk [MainPublisher.me.cartoonists [Object_Number].Desk_Number];
				break;
		case 2:
			MainPublisher.me.Personal_Item_Possible_Quantoty [Category_Number, MainPublisher.me.cartoonists [Object_Number].Chair_Number]++;
			MainPublisher.me.cartoonists [Object_Number].Personal_Critical_Per  -= IxveRoData.Critical_PerChair [MainPublisher.me.cartoonists [Object_Number].Chair_Number];
			MainPublisher.me.cartoonists [Object_Number].CriticlaCount ();
			break;
		case 3:
			MainPublisher.me.Personal_Item_Possible_Quantoty [Category_Number, MainPublisher.me.cartoonists [Object_Number].Cushion_Number]++;
			// The cushion bonus is on the global Fiver_Per, not on the character.
			MainPublisher.me.Fiver_Per -= IxveRoData.MaxFiverTime_PerCushion [MainPublisher.me.cartoonists [Object_Number].Cushion_Number];
			
			// Max_Fiver_Time is recomputed only outside FiverMode; with base time 10, added time
			// 0, Fiver_Per 20 and Double_Fiver 1 it becomes 10 * 120 / 100 * 1 = 12.
			if (!MainPublisher.me.FiverMode) {
				MainPublisher.me.Max_Fiver_Time = (MainPublisher.me.default_fiver_time + MainPublisher.me.Add_Fiver_Time)*(100 + MainPublisher.me.Fiver_Per)/100*MainPublisher.me.Double_Fiver ;
			}
			
			break;
		case 4:
			MainPublisher.me.Personal_Item_Possible_Quantoty [Category_Number, MainPublisher.me.cartoonists [Object_Number].Figure_Number]++;
			MainPublisher.me.cartoonists [Object_Number].PerHonor -= IxveRoData.Honor_PerFigure [MainPublisher.me.cartoonists [Object_Number].Figure_Number];
				break;
		case 5:
			MainPublisher.me.Personal_Item_Possible_Quantoty [Category_Number, MainPublisher.me.cartoonists [Object_Number].NameTag_Number]++;
			
			// The table holds percentages, so 5 becomes 0.05; Data_caculate and TextUpdate then
			// refresh the derived values and the shown text.
			MainPublisher.me.cartoonists [Object_Number].PerValue -= IxveRoData.Advantage_PerNameTag [MainPublisher.me.cartoonists [Object_Number].NameTag_Number] * 0.01f;
			MainPublisher.me.cartoonists [Object_Number].Data_caculate ();
			MainPublisher.me.cartoonists [Object_Number].TextUpdate ();
				break;
		}
    }

	/// <summary>
	/// Always plays the effect, sound and chat, takes the item out of stock, updates the sprite and
	/// saves the item number; the stat bonus is added only when the flag is true.
	/// </summary>
	public void Personal_Item_Setting(int  Category_Number, int Item_Number, bool StatChange_Only_ImageChange)
	{    
		GameData.Make_OBJ (GameData.me.effect_Basic, ref GameData.effect_Basic_Number, transform.position, true);
				SoundManager.me.PlaceSetting ();


        // Random.Range with ints excludes the upper bound, so the second argument is 7 to 12.
        MainPublisher.me.charaters[Object_Number].Make_Chat(99, Random.Range(7, 13));

        // Happens even for item 0, so the empty choice is counted in stock as well.
        MainPublisher.me.Personal_Item_Possible_Quantoty[Category_Number, Item_Number]--;


		switch (Category_Number) {
		case 0:
			// Item 0 stands for no PC, so the sprite is hidden instead of drawn.
			if (Item_Number == 0) {
				PC.gameObject.SetActive (false);     
					} else {
			PC.sprite = GameData.me.PC [Item_Number];
			PC.gameObject.SetActive (true);
					}
			MainPublisher.me.cartoonists [Object_Number].PC_Number = Item_Number;
			// Keyed by the character number, not the place, so equipment follows the character
			// when it moves; Object_Number 3 gives "Person_003_PC_Number".
			PlayerPrefs.SetInt (string.Format ("Person_{0:000}_PC_Number", Object_Number), Item_Number);
			
				if(StatChange_Only_ImageChange)
				{
				MainPublisher.me.cartoonists [Object_Number].Personal_ClickSpeed +=  IxveRoData.Speed_PerPC [Item_Number];
				}
				break;
		case 1:
			// A desk cannot be empty: the unit of item 0 taken above is returned and desk 1 is
			// taken instead, so item 1 is shown, stored and used for the bonus.
			if (Item_Number == 0) {
					MainPublisher.me.Personal_Item_Possible_Quantoty[Category_Number, 0]++;
					Item_Number = 1;
					MainPublisher.me.Personal_Item_Possible_Quantoty[Category_Number, 1]--;
					Desk.sprite = GameData.me.Desk [Item_Number]; 
					Desk.gameObject.SetActive (true);
				} else {
					Desk.sprite = GameData.me.Desk [Item_Number];       
					Desk.gameObject.SetActive (true);
				}				
			MainPublisher.me.cartoonists [Object_Number].Desk_Number = Item_Number;
			PlayerPrefs.SetInt (string.Format ("Person_{0:000}_Desk_Number", Object_Number), Item_Number);
			
			if(StatChange_Only_ImageChange)
			{
			MainPublisher.me.cartoonists [Object_Number].Personal_WorkSpeed +=  IxveRoData.Speed_PerDesk [Item_Number];
			}
			break;
		case 2:
			if (Item_Number == 0) {
				Chair.gameObject.SetActive (false);
			} else {         
			Chair.sprite = GameData.me.Chair [Item_Number];
			Chair.gameObject.SetActive (true);
			}			
			
			MainPublisher.me.cartoonists [Object_Number].Chair_Number = Item_Number ;
			PlayerPrefs.SetInt (string.Format ("Person_{0:000}_Chair_Number", Object_Number), Item_Number);
			if(StatChange_Only_ImageChange)
			{
			MainPublisher.me.cartoonists [Object_Number].Personal_Critical_Per +=  IxveRoData.Critical_PerChair [Item_Number];
			MainPublisher.me.cartoonists [Object_Number].CriticlaCount ();
			}
				break;
		case 3:
			if (Item_Number == 0) {
				Cushion.gameObject.SetActive (false);
			} else {         
			Cushion.sprite = GameData.me.Cushion [Item_Number];
			Cushion.gameObject.SetActive (true);
			}									
			MainPublisher.me.cartoonists[Object_Number].Cushion_Number = Item_Number;
			PlayerPrefs.SetInt (string.Format ("Person_{0:000}_Cushion_Number", Object_Number), Item_Number);
			
			if(StatChange_Only_ImageChange)
			{
			MainPublisher.me.Fiver_Per +=  IxveRoData.MaxFiverTime_PerCushion [Item_Number];
			
			if(!MainPublisher.me.FiverMode)
			{
				MainPublisher.me.Max_Fiver_Time = (MainPublisher.me.default_fiver_time + MainPublisher.me.Add_Fiver_Time)*(100 + MainPublisher.me.Fiver_Per)/100 * MainPublisher.me.Double_Fiver;	
			} 
			}	
			
				break;
		case 4:
			if (Item_Number == 0) {
				Figure.gameObject.SetActive (false);
			} else {         
			Figure.sprite = GameData.me.Figure [Item_Number];
			Figure.gameObject.SetActive (true);
				}
			MainPublisher.me.cartoonists [Object_Number].Figure_Number = Item_Number;
			PlayerPrefs.SetInt (string.Format ("Person_{0:000}_Figure_Number", Object_Number), Item_Number);
			
			if(StatChange_Only_ImageChange)
			{
			MainPublisher.me.cartoonists [Object_Number].PerHonor +=  IxveRoData.Honor_PerFigure [Item_Number];
			}	
				break;
		case 5:

			// The name tag has no sprite on the place; only its number and bonus are kept.
			MainPublisher.me.cartoonists [Object_Number].NameTag_Number = Item_Number;
			PlayerPrefs.SetInt (string.Format ("Person_{0:000}_NameTag_Number", Object_Number), Item_Number);
			
			if(StatChange_Only_ImageChange)
			{
			MainPublisher.me.cartoonists [Object_Number].PerValue += IxveRoData.Advantage_PerNameTag [Item_Number] * 0.01f;
			MainPublisher.me.cartoonists [Object_Number].Data_caculate ();
			MainPublisher.me.cartoonists [Object_Number].TextUpdate ();
			}	

				break;
		}
	}	
	
	/// <summary>
	/// Only the place holding the selected character records itself as origin and empties; the
	/// collider line sits outside both ifs and runs on every place.
	/// </summary>
	public void Move_Ready()
	{
		if(MainPublisher.me.Selected_Person_Number < 100)     // 이 자리 비우기를 할 경우.
		if(Object_Number == MainPublisher.me.Selected_Person_Number)
		    {
			
			MainPublisher.me.Origin_Place_Number = Place_Number;
			MainPublisher.me.Origin_Direction = Direction;
			
			GameData.Make_OBJ (GameData.me.effect_Basic, ref GameData.effect_Basic_Number, transform.position, true);             	
			
			MakeEmpty ();
			
			}		
		collider.enabled = true;
	}
	
		
	/// <summary>
	/// Only character places become clickable for equipping, each marked with the effect.
	/// </summary>
	public void Equip_Ready()
	{
		if(Object_Number < 100)
		{
			collider.enabled = true;
		GameData.Make_OBJ (GameData.me.effect_Basic, ref GameData.effect_Basic_Number, transform.position, true);            
		}
	}
	


    /// <summary>
    /// In play mode a touch counts as a work click; in pause mode it either rearranges seats or
    /// equips an item, depending on Item_Setting.
    /// </summary>
    public void OnClick()
    {
		
		if (MainPublisher.me.GS == GameState.Play) // 게임 중일 때 터치.
				MainPublisher.me.Click ();
		else if(MainPublisher.me.GS == GameState.Pause) // 자리 정리를 할 때 터치.
		{
				SoundManager.me.PlaceSetting();
						
				// Recorded before any branch, whether or not the click changes anything.
				MainPublisher.me.Selected_Place_Number = Place_Number;
				
								if(!MainPublisher.me.Item_Setting)   // 캐릭 및 가구 옮김.
								{
									if(Empty)                        // 빈 자리. - 캐릭 자리의 경우, 누적 +1 , 가구는 쓰기
									{

										// With nothing selected (100), clicking an empty place
										// changes nothing.
										if(MainPublisher.me.Selected_Person_Number != 100)
                                        {

                                            // Furniture takes up a free slot; a moved character
                                            // already freed its origin slot in Move_Ready.
                                            if (MainPublisher.me.Selected_Person_Number > 100)                  // 가구의 경우, 재고 차감.
                                            {
                                                MainPublisher.me.Possible_Place--;
                                            }
                                            else                                                                // 캐릭의 경우, 원 자리는 비우고 현 자리 설정.
                                            {
                                                // The origin place object was emptied by MakeEmpty,
                                                // and its saved state is rewritten as empty with its
                                                // old facing.
                                                PlayerPrefs.SetInt(string.Format("Place_{0:000}_Number", MainPublisher.me.Origin_Place_Number), 100);
                                                PlayerPrefs.SetInt(string.Format("Place_{0:000}_Direction", MainPublisher.me.Origin_Place_Number), MainPublisher.me.Origin_Direction);
                                            }


                                            PlaceSetting(MainPublisher.me.Selected_Person_Number, false);
											// The dropped object takes the facing the character
											// had at its origin.
											Direction_Setting(MainPublisher.me.Origin_Direction);
                            
                                            if(Interior_Item_Category.me != null)
                                            {
                                                Interior_Item_Category.me.TextUpdate(5);
                                            }
                                        }

                                    }
                                    else if(Object_Number > 100)                  // 다른 자리에 가구가 있는 경우 "장ㄷ소로 복귀"
                                    {
                                        // Swap: the furniture here goes back to stock, then the
                                        // origin place's PlaceSetting takes it out again, so stock
                                        // is unchanged while the furniture lands where the
                                        // character stood.
                                        if(MainPublisher.me.Selected_Person_Number < 100)
                                        {
											MainPublisher.me.Furniture_Possible_Quantoty[Object_Number - 100]++;
                                            MainPublisher.me.Furniture_ADD((Object_Number - 100), false);
                                            MainPublisher.me.Place[MainPublisher.me.Origin_Place_Number].PlaceSetting(Object_Number, false);                                    
                                            PlaceSetting(MainPublisher.me.Selected_Person_Number, false);
											Direction_Setting(MainPublisher.me.Origin_Direction);

                                            if(Interior_Item_Category.me != null)
                                            {
                                                Interior_Item_Category.me.TextUpdate(5);
                                            }
                                        }
                                        else
                                        {
											// The furniture here goes back to stock; a selected
											// furniture replaces it, and a selection of 100
											// empties the place through PlaceSetting.
											MainPublisher.me.Furniture_Possible_Quantoty[Object_Number - 100]++;
                                            MainPublisher.me.Furniture_ADD((Object_Number - 100), false);
                                            PlaceSetting(MainPublisher.me.Selected_Person_Number, false);

                                            if (Interior_Item_Category.me != null)
                                            {
                                                Interior_Item_Category.me.TextUpdate(5);
                                            }
                                        }

                                    }
					else if(MainPublisher.me.Selected_Person_Number == 100)
						{                
							// The place holds a character but nothing is selected. Turning the
							// popup off before on makes it re-enable even when it is already
							// showing.
							SoundManager.me.Warning();
							MainPublisher.me.popup_Warning_Select.SetActive(false);
							MainPublisher.me.popup_Warning_Select.SetActive(true);
							}
                                    else                                          // 차있을때 차있을때는 그냥 위치 반전
									{
										// The origin gets this place's character and direction
										// first, because PlaceSetting and Direction_Setting below
										// overwrite Object_Number and Direction.
										MainPublisher.me.Place[MainPublisher.me.Origin_Place_Number].PlaceSetting(Object_Number, false);
										MainPublisher.me.Place[MainPublisher.me.Origin_Place_Number].Direction_Setting(Direction);
										PlaceSetting(MainPublisher.me.Selected_Person_Number, false);
										Direction_Setting(MainPublisher.me.Origin_Direction);
									}
						
					
		// Skipped when nothing was selected, where nothing was placed.
		if(MainPublisher.me.Selected_Person_Number != 100)
		{                                        
		MainPublisher.me.Direction_Ready();
		}
								}     //캐릭 및 가구 옮김 - 끝
							
								else  // 아이템 장착.
								{								
									// Items can be equipped only on a character, so empty places
									// and furniture (above 99) get the warning.
									if(Empty)                        //  비었으면 클릭 또 시 처음으로 사운드(띠잉).
									{		
						SoundManager.me.Warning();
						MainPublisher.me.popup_Warning_Select.SetActive(false);
						MainPublisher.me.popup_Warning_Select.SetActive(true);


                    }
                                    else if(Object_Number > 99)        // 가구 또 시 사운드.
									{
						SoundManager.me.Warning();
						MainPublisher.me.popup_Warning_Select.SetActive(false);
						MainPublisher.me.popup_Warning_Select.SetActive(true);
					}
                                    else                               // 생성
									{
										
						// Collect must come first, since it reads the character's current item
						// number, which Setting overwrites.
						Personal_Item_Collect(MainPublisher.me.Selected_P_Item_Category); //  현재 아이템 회수.
						Personal_Item_Setting(MainPublisher.me.Selected_P_Item_Category, MainPublisher.me.Selected_P_Item_Number, true);   // 아이템 생성.
						MainPublisher.me.Item_Setting_Fin();
						
					}
								}
								
		// Recalculates the output rate after the rearranging or equipping work above.
		MainPublisher.me.DPSUpdate ();			
		
    }
}
}
