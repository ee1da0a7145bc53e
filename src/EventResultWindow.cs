/*
 * Shows the outcome popup for random events and for ranked actions, counts it down, and applies
 * the outcome when it closes. Setting (events, win or loss) or Action_result_Setting (actions, by
 * rank) fills the title and text from localization keys, sets MainPublisher.me.GS to
 * GameState.Pause, arms a countdown and hands the window to MainPublisher.me.Popup. Update drains
 * the bar each second and calls End when the count reaches zero. End sends action popups on to
 * Action_End; for events it grants or takes gold, honor, levels or items. The fields Number, Rank,
 * SorF, Event_or_Action and Imsi carry the choice from the setup call to the closing call, so a
 * setup call must come first.
 */
using UnityEngine;
using System;

/// <summary>
/// Holds one pending outcome at a time: each setup call overwrites the shared fields, so a second
/// setup before End replaces the first outcome.
/// </summary>
public class EventResultWindow : MonoBehaviour {

	public UILabel result_Title;
	public UILabel result_Text;
	/// <summary>
	/// Whole seconds left on the countdown; Setting sets it to 10 and Action_result_Setting to 5,
	/// and End fires when Update brings it to exactly 0.
	/// </summary>
	public int Event_time;
	public UILabel time_label;
	/// <summary>
	/// Its fillAmount is driven straight from second_left, so it empties once per counted second.
	/// </summary>
	public UISprite time_bar;
	/// <summary>
	/// True when Setting was called with a success; End uses it to pick between its reward switch
	/// and its penalty switch.
	/// </summary>
	bool SorF;
	/// <summary>
	/// True after Setting and false after Action_result_Setting; End uses it to pass action popups
	/// to Action_End.
	/// </summary>
	bool Event_or_Action;
	/// <summary>
	/// Event or action index from the last setup call, read again by End and Action_End to choose
	/// what to apply.
	/// </summary>
	int Number;
	/// <summary>
	/// Action rank from Action_result_Setting; every rank switch here starts at case 1, and a rank
	/// a switch has no case for skips that step.
	/// </summary>
	int Rank;
	/// <summary>
	/// Fraction of the current second still to run, from 1 down past 0; Update resets it to 1 on
	/// each wrap.
	/// </summary>
	float second_left;
	/// <summary>
	/// Gold amount for event 13, computed in Setting and granted unchanged in End, so for that
	/// event the figure shown is the figure paid.
	/// </summary>
	decimal Imsi;

	/// <summary>
	/// Counts the popup down. Example at 60 fps with Event_time 10 and second_left 1: second_left
	/// drops about 0.0167 per frame and wraps after about 60 frames, Event_time becomes 9, and
	/// after ten wraps it reaches 0 and End runs.
	/// </summary>
	public void Update () {

		second_left = second_left - Time.deltaTime;
		// fillAmount takes second_left directly, so the bar goes from full to empty within each
		// second rather than across the whole countdown.
		time_bar.fillAmount = second_left;

		// The wrap resets to 1 instead of carrying the overshoot, so each counted second runs
		// slightly longer than a real one.
		if(second_left < 0f) {
			second_left = 1f;
			Event_time--;
			time_label.text = string.Format("{0:N0}",Event_time);
			// Only the exact value 0 triggers End; End and Action_End deactivate the object, which
			// stops further Update calls.
			if(Event_time == 0) End ();
		}
	}

	/// <summary>
	/// Prepares an event popup. Keys are built as Event_ plus the number padded to three digits
	/// plus a suffix: event 7 success reads Event_007_Result_A_Title and Event_007_Result_A_Text_F.
	/// Cases that add a figure append it inside [ffde43]...[-] label markup, then the _Text_B
	/// piece. Apart from event 13, the amounts shown here are not stored; End recomputes them from
	/// the same MainPublisher values when it runs.
	/// </summary>
	public void Setting(bool SuccessOrFail, int EventNumber) {

		// GS stays at GameState.Pause until End sets GameState.Play again.
		MainPublisher.me.GS = GameState.Pause;

		SorF = SuccessOrFail;
		// Marks this as an event so End does not pass it to Action_End.
		Event_or_Action = true;
		Number = EventNumber;
		// On success the Congretu sound plays once up front; on failure each case picks its own
		// sound.
		if( SuccessOrFail == true) {
			SoundManager.me.Congretu();
			result_Title.text = Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Title");
			result_Text.text = Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_F");
			// Events 0, 3, 5, 7, 9 and 15 add nothing after the _Text_F piece, and neither does
			// any number above 20.
			switch(EventNumber) {
				case 0: 
					break;
				case 1:
					// Gold figure is GetDPS() × 10000 × EventPerGet; for example, GetDPS() 3 and
					// EventPerGet 1 give 30000, passed through IxveRoData.GToS with 30 as its
					// second argument.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*10000*MainPublisher.me.EventPerGet,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 2:
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*10000*MainPublisher.me.EventPerGet,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 3:
					break;
				case 4:
					// Honor share for event 4 is 1%: Honor 5000 shows 50. Events 10 and 20 use 3%,
					// and event 14 uses 10%.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.HonorToString(MainPublisher.me.Honor*0.01m,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 5:
					break;
				case 6:
					// Event_Item_Name is read as it stands before this call; events 6, 12 and 16
					// show it, and End uses Event_Item_Number (and for 16 also
					// Event_Item_Category) for the matching reward.
					result_Text.text += "[ffde43]"+MainPublisher.me.Event_Item_Name+"[-]"+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 7:
					break;
				case 8:
					// 10% of Gold scaled by EventPerGet; event 18 below uses the full Gold times
					// EventPerGet.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.Gold*0.1m*MainPublisher.me.EventPerGet,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 9:
					break;
				case 10:
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.HonorToString(MainPublisher.me.Honor*0.03m,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 11:
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*10000,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 12:
					result_Text.text += "[ffde43]"+MainPublisher.me.Event_Item_Name+"[-]"+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 13:
					// Imsi starts at 100000 and gains one zero per three people, by integer
					// division. Person_Count 7 gives 7/3 = 2 steps and 10,000,000; Person_Count 2
					// gives 0 steps and 100000.
					Imsi = 100000;
					for (int i = 0 ; i < MainPublisher.me.Person_Count/3 ; i++)
					{
						Imsi*=10;
					}
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(Imsi,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 14:
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.HonorToString(MainPublisher.me.Honor*0.1m,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 15:
					break;
				case 16:
					result_Text.text += "[ffde43]"+MainPublisher.me.Event_Item_Name+"[-]"+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 17:
					// Event 17 multiplies by 50000, where events 1, 2, 11 and 19 use 10000.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*50000,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 18:
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.Gold*MainPublisher.me.EventPerGet,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 19:
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*10000,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
				case 20:
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.HonorToString(MainPublisher.me.Honor*0.03m,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_A_Text_B");
					break;
			}
		}
		else {
			// Failure keys use _Result_B_ in place of _Result_A_. Failures 11 to 20 still play
			// Congretu and several grant rewards, so a failure is not always a loss.
			result_Title.text = Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Title");
			result_Text.text = Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_F");
			switch(EventNumber) {
				case 0:
					break;
				case 1:
					// Category 0 swaps in the _Text_C text and plays Congretu; any other category
					// names the item as the loss.
					if(MainPublisher.me.Event_Item_Category == 0) {
						result_Text.text = Localization.Get("Event_001_Result_B_Text_C");
						SoundManager.me.Congretu();
					} else {
						SoundManager.me.Fail();
						result_Text.text += string.Format("[ffde43]{0:N0}[-]",MainPublisher.me.Event_Item_Name)+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					}
					// i is declared in this case, but the whole switch block is one scope, so
					// cases 2 and 8 reuse it after assigning it. Integer Random.Range excludes the
					// upper bound, so i is 0 to 11 and the check passes with chance
					// Thief_shield/12; for example, 3 gives 25%.
					int i = UnityEngine.Random.Range(0,12);
					if(i<MainPublisher.me.Thief_shield) {
						// Setting category 0 is what makes End skip the removal, since End's event
						// 1 failure acts only on categories 1 and 2.
						MainPublisher.me.Event_Item_Category = 0;
						result_Text.text = Localization.Get("Event_001_Result_B_Text_D");
						SoundManager.me.Congretu();
					}
					break;
				case 2:
					SoundManager.me.Fail();
					// Loss figure is GetDPS() × EventPerLoss × 10; End spends gold for this event
					// only if the shield roll below left Event_Item_Category nonzero.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerLoss*10,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					i = UnityEngine.Random.Range(0,12);
					// Same 12-value shield roll as event 1, here against Animal_shield; a pass
					// replaces the whole text with _Text_C.
					if(i<MainPublisher.me.Animal_shield) {
						MainPublisher.me.Event_Item_Category = 0;
						result_Text.text = Localization.Get("Event_002_Result_B_Text_C");
						SoundManager.me.Congretu();
					} else {
						// On a miss the category is set to 1, so End's nonzero check spends for
						// this event.
						MainPublisher.me.Event_Item_Category = 1;
					}
					break;
				case 3:
					SoundManager.me.Fail();
					result_Text.text += "[ffde43]"+MainPublisher.me.Event_Item_Name+"[-]"+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 4:
					SoundManager.me.Fail();
					// 2% of Honor, matched by the negative GetHonor call in End.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.HonorToString(MainPublisher.me.Honor*0.02m,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 5:
					SoundManager.me.Fail();
					// 5% of Gold scaled by EventPerLoss; End spends the same share.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.Gold*0.05m*MainPublisher.me.EventPerLoss,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 6:
					SoundManager.me.Fail();
					result_Text.text += "[ffde43]"+MainPublisher.me.Event_Item_Name+"[-]"+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 7:
					SoundManager.me.Fail();
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerLoss*50,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 8:
					SoundManager.me.Fail();
					// 20% of Gold scaled by EventPerLoss; the Fire_shield roll below follows the
					// same category-0 rule as event 2.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.Gold*0.2m*MainPublisher.me.EventPerLoss,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					 i = UnityEngine.Random.Range(0,12);
					if(i<MainPublisher.me.Fire_shield) {
						MainPublisher.me.Event_Item_Category = 0;
						result_Text.text = Localization.Get("Event_008_Result_B_Text_C");
						SoundManager.me.Congretu();
					} else {
						MainPublisher.me.Event_Item_Category = 1;
					}
					break;
				case 9:
					SoundManager.me.Fail();
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerLoss*50,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 10:
					SoundManager.me.Fail();
					// End spends this amount only when Event_Item_Category is nonzero, using
					// whatever value it holds at that point.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerLoss*100,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 11:
					SoundManager.me.Congretu();
					// Shows 0.1% of Honor; End takes that much away even though this case plays
					// Congretu.
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.HonorToString(MainPublisher.me.Honor*0.001m,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 12:
					SoundManager.me.Congretu();
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*1000,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 13:
					SoundManager.me.Congretu();
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*1000,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 14:
					SoundManager.me.Congretu();
					break;
				case 15:
					SoundManager.me.Congretu();
					// Names a person from a Cartoonist_name_ key padded from Event_Item_Number;
					// for example, 4 gives Cartoonist_name_004.
					result_Text.text += "[ffde43]"+Localization.Get("Cartoonist_name_"+string.Format("{0:000}",MainPublisher.me.Event_Item_Number))+"[-]"+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 16:
					SoundManager.me.Congretu();
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*1000,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 17:
					SoundManager.me.Congretu();
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.HonorToString(MainPublisher.me.Honor*0.01m,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 18:
					SoundManager.me.Congretu();
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.GToS(MainPublisher.me.Gold*0.1m*MainPublisher.me.EventPerGet,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
				case 19:
					SoundManager.me.Congretu();
					break;
				case 20:
					SoundManager.me.Congretu();
					result_Text.text += string.Format("[ffde43]{0:N0}[-]",IxveRoData.HonorToString(MainPublisher.me.Honor*0.01m,30))+Localization.Get("Event_"+string.Format("{0:000}",EventNumber)+"_Result_B_Text_B");
					break;
			}

		}
		// Ten one-second ticks before Update calls End.
		second_left = 1f;
		Event_time = 10;
		time_label.text = string.Format("{0:N0}",Event_time);

		// Called last, once the text and countdown are ready.
		MainPublisher.me.Popup(gameObject,true);
	}
	/// <summary>
	/// Closes the popup and applies the outcome chosen by the last setup call. For an action it
	/// only plays the Pop sound and defers to Action_End. For an event it sets GS to
	/// GameState.Play, deactivates the window, and clears Popup_count and slot 1 of Popup_Window.
	/// It then runs the success or failure switch on Number, reading reward amounts from
	/// MainPublisher at this moment.
	/// </summary>
	public void End() {

		SoundManager.me.Pop();

		if (Event_or_Action == false) {
			Action_End();
		}
		else {
		
		MainPublisher.me.GS = GameState.Play;

		// Deactivating here stops Update calls, so the countdown cannot reach End again.
		gameObject.SetActive(false);
		MainPublisher.me.Popup_count = 0;
		MainPublisher.me.Popup_Window[1] = null;
			
		if(SorF == true) {
				
			switch(Number) {
			case 0:
				// Event 0's success passes 15 to AM.Arch_Get, then sets DoubleMode and calls
				// FiverModeStart(0f,false), the same pair events 3, 5, 7 and 9 use; event 15
				// passes 1f instead.
				MainPublisher.me.AM.Arch_Get(15);
				MainPublisher.me.DoubleMode = true;
				MainPublisher.me.FiverModeStart(0f,false);
				break;
			case 1:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*10000*MainPublisher.me.EventPerGet);
				// Plays one GetCoin sound and makes six MakeCoin calls per person, since j runs
				// from -1 to 4. Gold rewards all use this loop shape, with upper bounds of 5, 3, 2
				// or 1 giving 6, 4, 3 or 2 coins. cartoonists must hold at least Person_Count
				// entries.
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 2:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*10000*MainPublisher.me.EventPerGet);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 3:
					MainPublisher.me.DoubleMode = true;
					MainPublisher.me.FiverModeStart(0f,false);
				break;
			case 4:
				MainPublisher.me.GetHonor(MainPublisher.me.Honor*0.01m,true);
				// Honor rewards use the same shape with Critical and MakeLike: three per person,
				// as j runs from -1 to 1.
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.Critical();
					for(int j = -1; j < 2 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeLike();
					}
				}
				break;
			case 5:
					MainPublisher.me.DoubleMode = true;
					MainPublisher.me.FiverModeStart(0f,false);
				break;
			case 6:
					// Event_Item_Number indexes cartoonists directly here, so it must be a valid
					// person index when this runs.
					MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].LevelUp(5);
				break;
			case 7:
					MainPublisher.me.DoubleMode = true;
					MainPublisher.me.FiverModeStart(0f,false);
				break;
			case 8:
				MainPublisher.me.GetGold(MainPublisher.me.Gold*0.1m*MainPublisher.me.EventPerGet);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 9:
					MainPublisher.me.DoubleMode = true;
					MainPublisher.me.FiverModeStart(0f,false);
				break;
			case 10:
				MainPublisher.me.GetHonor(MainPublisher.me.Honor*0.03m,true);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.Critical();
					for(int j = -1; j < 2 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeLike();
					}
				}
				break;
			case 11:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*10000);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 12:
					MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].LevelUp(10);
				break;
			case 13:
				// Grants the Imsi value stored by Setting, so Setting must have run for event 13
				// first.
				MainPublisher.me.GetGold(Imsi);
				MainPublisher.me.AM.Arch_Get(34);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 14:
				MainPublisher.me.GetHonor(MainPublisher.me.Honor*0.1m,true);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.Critical();
					for(int j = -1; j < 2 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeLike();
					}
				}
				break;
			case 15:
					MainPublisher.me.DoubleMode = true;
					MainPublisher.me.FiverModeStart(1f,false);
				break;
			case 16:
					// Both counts rise together, then the category label refreshes and the item is
					// saved. On the first copy (count 1) the code passes 37 + category to
					// Arch_Get; for example, category 2 gives 39.
					MainPublisher.me.Personal_Item_Have_Quantoty[MainPublisher.me.Event_Item_Category,MainPublisher.me.Event_Item_Number]++;
					MainPublisher.me.Personal_Item_Possible_Quantoty[MainPublisher.me.Event_Item_Category,MainPublisher.me.Event_Item_Number]++;
					Personal_Item_Category.me.TextUpdate(MainPublisher.me.Event_Item_Category);
					IxveRoData.Save_Personal_Item(MainPublisher.me.Event_Item_Category,MainPublisher.me.Event_Item_Number);
					if(MainPublisher.me.Personal_Item_Have_Quantoty[MainPublisher.me.Event_Item_Category,MainPublisher.me.Event_Item_Number] == 1) MainPublisher.me.AM.Arch_Get(37+MainPublisher.me.Event_Item_Category);
				break;
			case 17:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*50000);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 18:
				// Grants the full Gold times EventPerGet, ten times the share event 8 grants.
				MainPublisher.me.GetGold(MainPublisher.me.Gold*MainPublisher.me.EventPerGet);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 19:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*10000);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 20:
				MainPublisher.me.GetHonor(MainPublisher.me.Honor*0.03m,true);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.Critical();
					for(int j = -1; j < 2 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeLike();
					}
				}
				break;
			}
		} else {

			switch(Number) {
			case 0:
					// Event 0's failure calls FiverModeStart with 5f and does not set DoubleMode.
					MainPublisher.me.FiverModeStart(5f,false);
				break;
			case 1:
				MainPublisher.me.Selected_Person_Number = 100;
				// Category 1 removes a floor piece through Place and category 2 a wall piece
				// through Wall, both at Event_Place. Category 0, left by a passed shield roll in
				// Setting, removes nothing.
				switch(MainPublisher.me.Event_Item_Category) {
				case 1:
					// The Place click runs while GS is GameState.Pause, and Play is restored right
					// after it.
					MainPublisher.me.GS = GameState.Pause;
					MainPublisher.me.Place[MainPublisher.me.Event_Place].OnClick();
					MainPublisher.me.GS = GameState.Play;
					MainPublisher.me.Furniture_Have_Quantoty[MainPublisher.me.Event_Item_Number]--;
					MainPublisher.me.Furniture_Possible_Quantoty[MainPublisher.me.Event_Item_Number]--;
					// Decrements are clamped at 0, so a count already at 0 stays 0.
					if(MainPublisher.me.Furniture_Have_Quantoty[MainPublisher.me.Event_Item_Number] < 0) MainPublisher.me.Furniture_Have_Quantoty[MainPublisher.me.Event_Item_Number] = 0;
					if(MainPublisher.me.Furniture_Possible_Quantoty[MainPublisher.me.Event_Item_Number] < 0) MainPublisher.me.Furniture_Possible_Quantoty[MainPublisher.me.Event_Item_Number] = 0;
					Interior_Item_Category.me.TextUpdate(5);
					IxveRoData.Save_Furniture_count(MainPublisher.me.Event_Item_Number,true);
					// When the last copy goes, counter 43 in Arch_DB.Now_Number drops by one and
					// is written to PlayerPrefs under Arch_count_043; the wall branch does the
					// same with 44.
					if(MainPublisher.me.Furniture_Have_Quantoty[MainPublisher.me.Event_Item_Number] == 0) {
						Arch_DB.Now_Number[43] -= 1f;
						PlayerPrefs.SetFloat("Arch_count_"+string.Format("{0:000}",43),Arch_DB.Now_Number[43]);
					}
					break;
				case 2:
					MainPublisher.me.Wall[MainPublisher.me.Event_Place].OnClick();
					MainPublisher.me.Furniture_Wall_Have_Quantoty[MainPublisher.me.Event_Item_Number]--;
					MainPublisher.me.Furniture_Wall_Possible_Quantoty[MainPublisher.me.Event_Item_Number]--;
					if(MainPublisher.me.Furniture_Wall_Have_Quantoty[MainPublisher.me.Event_Item_Number] < 0) MainPublisher.me.Furniture_Wall_Have_Quantoty[MainPublisher.me.Event_Item_Number] = 0;
					if(MainPublisher.me.Furniture_Wall_Possible_Quantoty[MainPublisher.me.Event_Item_Number] < 0) MainPublisher.me.Furniture_Wall_Possible_Quantoty[MainPublisher.me.Event_Item_Number] = 0;
					Interior_Item_Category.me.TextUpdate(5);
					IxveRoData.Save_Furniture_count(MainPublisher.me.Event_Item_Number,false);
					if(MainPublisher.me.Furniture_Wall_Have_Quantoty[MainPublisher.me.Event_Item_Number] == 0) {
						Arch_DB.Now_Number[44] -= 1f;
						PlayerPrefs.SetFloat("Arch_count_"+string.Format("{0:000}",44),Arch_DB.Now_Number[44]);
					}
					break;
				}
				break;
			case 2:
				// Spends only when Setting's shield roll left a nonzero category.
				if(MainPublisher.me.Event_Item_Category != 0)  MainPublisher.me.GoldSpend(MainPublisher.me.DPS*10*MainPublisher.me.EventPerLoss);
				break;
			case 3:
					// Events 3 and 6 lower the person at Event_Item_Number by 5 levels.
					MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].LevelDown(5);
				break;
			case 4:
					// The Honor loss goes to GetHonor as a negative amount with false as the flag,
					// the reverse of the reward calls.
					MainPublisher.me.GetHonor(-(MainPublisher.me.Honor*0.02m),false);
				break;
			case 5:
					MainPublisher.me.GoldSpend(MainPublisher.me.Gold*0.05m*MainPublisher.me.EventPerLoss);
				break;
			case 6:
					MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].LevelDown(5);
				break;
			case 7:
					MainPublisher.me.GoldSpend(MainPublisher.me.DPS*50*MainPublisher.me.EventPerLoss);
				break;
			case 8:
				if(MainPublisher.me.Event_Item_Category != 0)  MainPublisher.me.GoldSpend(MainPublisher.me.Gold*0.2m*MainPublisher.me.EventPerLoss);
				break;
			case 9:
					MainPublisher.me.GoldSpend(MainPublisher.me.DPS*50*MainPublisher.me.EventPerLoss);
					break;
			case 10:
				// Spends only with a nonzero Event_Item_Category, the same guard as events 2 and
				// 8.
				if(MainPublisher.me.Event_Item_Category != 0)  MainPublisher.me.GoldSpend(MainPublisher.me.DPS*100*MainPublisher.me.EventPerLoss);
				break;
			case 11:
					MainPublisher.me.GetHonor(-(MainPublisher.me.Honor*0.001m),false);
				break;
			case 12:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*1000);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					// Failure 12 gives four coins per person; failures 13 and 16 give three.
					for(int j = -1; j < 3 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 13:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*1000);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 2 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 14:
					MainPublisher.me.FiverModeStart(0f,false);
				break;
			case 15:
					MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].LevelUp(5);
				break;
			case 16:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*MainPublisher.me.EventPerGet*1000);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 2 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 17:
					MainPublisher.me.GetHonor(MainPublisher.me.Honor*0.01m,true);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.Critical();
					for(int j = -1; j < 2 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeLike();
					}
				}
				break;
			case 18:
				MainPublisher.me.GetGold(MainPublisher.me.Gold*0.1m*MainPublisher.me.EventPerGet);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 19:
				// Event 19's failure changes nothing here.
				break;
			case 20:
					MainPublisher.me.GetHonor(MainPublisher.me.Honor*0.01m,true);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.Critical();
					for(int j = -1; j < 2 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeLike();
					}
				}
				break;
			}
		}
	}
	}
	/// <summary>
	/// Prepares an action popup for EventNumber at rank Ranking. Keys follow Action_ plus the
	/// three-digit number plus _Result_Text_F_ plus the three-digit rank, so action 2 at rank 1
	/// reads Action_002_Result_Text_F_001. Several cases roll the reward here and store it in
	/// MainPublisher.me.Event_value, Event_value_INT, Event_Item_Category or Event_Item_Number.
	/// Action_End reads those values later, so for those cases the amount shown is the amount
	/// applied.
	/// </summary>
	public void Action_result_Setting(int EventNumber,int Ranking) {

		// False makes End pass the countdown's close to Action_End.
		Event_or_Action = false;

		MainPublisher.me.GS = GameState.Pause;
		
		Number = EventNumber;
		Rank = Ranking;
		SoundManager.me.Congretu();
		result_Title.text = Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Title");
		result_Text.text = Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_F_"+string.Format("{0:000}",Rank));
		switch(EventNumber) {
		case 0: 
			// Shared duration for the rank texts: (default_fiver_time + Add_Fiver_Time) ×
			// Double_Fiver × (100 + Fiver_Per)/100 × FoodTimePer/100. For example, 10 + 5 with
			// Double_Fiver 1, Fiver_Per 20 and FoodTimePer 100 gives 15 × 1.2 × 1 = 18, shown as
			// 18.00; ranks 2 and 6 show twice that.
			float fiverTime = (MainPublisher.me.default_fiver_time+MainPublisher.me.Add_Fiver_Time)*MainPublisher.me.Double_Fiver*(100f+MainPublisher.me.Fiver_Per)/100f*MainPublisher.me.FoodTimePer/100f;
			switch(Rank) {
			case 1:
				result_Text.text += string.Format("[ffde43]{0:N2}[-]",fiverTime)+Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B_"+string.Format("{0:000}",Rank));
				break;
			case 2:
				result_Text.text += string.Format("[ffde43]{0:N2}[-]",fiverTime*2)+Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B_"+string.Format("{0:000}",Rank));
				break;
			case 3:
				// Ranks 3 and 4 show gold, either GetDPS() × 10000 or half of Gold; Action_End
				// grants the same amounts, recomputed when it runs.
				result_Text.text += string.Format("[ffde43]{0}[-]{1}",IxveRoData.GToS(MainPublisher.me.GetDPS()*10000,30),Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B_"+string.Format("{0:000}",Rank)));
				break;
			case 4:
				result_Text.text += string.Format("[ffde43]{0}[-]{1}",IxveRoData.GToS(MainPublisher.me.Gold*0.5m,30),Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B_"+string.Format("{0:000}",Rank)));
				break;
			case 5:
					// Ranks 5 and 6 show two lines: a gold figure with the shared
					// Action_000_Result_Text_B_099 suffix, then the duration. Rank 6 uses 100000
					// and doubles the duration.
					result_Text.text += string.Format("[ffde43]{0}[-]{1}\n",IxveRoData.GToS(MainPublisher.me.GetDPS()*10000,30),Localization.Get("Action_000_Result_Text_B_099"))+
										string.Format("[ffde43]{0:N2}[-]",fiverTime)+Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B_"+string.Format("{0:000}",Rank));
				break;
			case 6:
					result_Text.text += string.Format("[ffde43]{0}[-]{1}\n",IxveRoData.GToS(MainPublisher.me.GetDPS()*100000,30),Localization.Get("Action_000_Result_Text_B_099"))+
										string.Format("[ffde43]{0:N2}[-]",fiverTime*2)+Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B_"+string.Format("{0:000}",Rank));
				break;
			}
			break;
		case 1:
			// Action 1 shows no figure; the rank alone picks the text.
			result_Text.text += Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B_"+string.Format("{0:000}",Rank));
			break;
		case 2:
			switch(Rank) {
			case 1:
				// The gold share drops with rank: 15%, then 8%, then 5%. For example, Gold 2000 at
				// rank 2 shows 160.
				result_Text.text += string.Format("[ffde43]{0}[-]{1}",IxveRoData.GToS(MainPublisher.me.Gold*0.15m,30),Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B"));
				break;
			case 2:
				result_Text.text += string.Format("[ffde43]{0}[-]{1}",IxveRoData.GToS(MainPublisher.me.Gold*0.08m,30),Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B"));
				break;
			case 3:
				result_Text.text += string.Format("[ffde43]{0}[-]{1}",IxveRoData.GToS(MainPublisher.me.Gold*0.05m,30),Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B"));
				break;
			}
			break;
		case 3:
			switch(Rank) {
			case 1:
				// The crystal count is rolled here and granted in Action_End. The integer Range
				// excludes the top, so rank 1 gives 13 to 20, rank 2 gives 7 to 14 and rank 3
				// gives 2 to 4.
				MainPublisher.me.Event_value = UnityEngine.Random.Range(13,21);
				break;
			case 2:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(7,15);
				break;
			case 3:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(2,5);
				break;
			}
			result_Text.text += string.Format("[ffde43]{0:N0}[-]{1}",MainPublisher.me.Event_value,Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B"));
			break;
		case 4:
			// Event_Item_Name and Event_Item_Number come from earlier code; Action_End applies the
			// gain rolled below to cartoonists[Event_Item_Number].
			result_Text.text += MainPublisher.me.Event_Item_Name + Localization.Get("SLevel");
			switch(Rank) {
			case 1:
				// Rank 1 rolls 25 to 30 levels, and rank 5 rolls 5 to 7.
				MainPublisher.me.Event_value = UnityEngine.Random.Range(25,31);
				break;
			case 2:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(18,21);
				break;
			case 3:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(12,16);
				break;
			case 4:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(9,12);
				break;
			case 5:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(5,8);
				break;
			}
			result_Text.text += string.Format("[ffde43]{0:N0}[-]{1}",MainPublisher.me.Event_value,Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B"));
			break;
		case 5:
			// Picks category 0 to 5 and a number that rises with better rank: rank 1 gives 7 or 8
			// and rank 5 gives 3 or 4. Action_End then adds one of that personal item.
			MainPublisher.me.Event_Item_Category = UnityEngine.Random.Range(0,6);
			switch(Rank) {
			case 1:
				MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(7,9);
				break;
			case 2:
				MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(6,8);
				break;
			case 3:
				MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(5,7);
				break;
			case 4:
				MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(4,6);
				break;
			case 5:
				MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(3,5);
				break;
			}
			// The name is stored with its markup already around it, so later text that uses
			// Event_Item_Name shows it styled without adding tags.
			MainPublisher.me.Event_Item_Name = "[ffde43]"+Localization.Get("Personal_Item_"+string.Format("{0:000}",MainPublisher.me.Event_Item_Category)+"_"+string.Format("{0:000}",MainPublisher.me.Event_Item_Number))+"[-]";
			result_Text.text += MainPublisher.me.Event_Item_Name + Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B");
			break;
		case 6:
			// The category is 1 or 2, the only two cases Action_End handles for this action; it
			// chooses between floor and wall furniture keys below.
			MainPublisher.me.Event_Item_Category = UnityEngine.Random.Range(1,3);
			switch(Rank) {
			case 1:
				if(MainPublisher.me.Event_Item_Category == 1) {
					MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(11,14);
				} else {
					MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(15,19);
				}
				break;
			case 2:
				if(MainPublisher.me.Event_Item_Category == 1) {
					MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(6,10);
				} else {
					MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(7,9);
				}
				break;
			case 3:
				if(MainPublisher.me.Event_Item_Category == 1) {
					MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(16,18);
				} else {
					MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(11,15);
				}
				break;
			case 4:
				// Rank 4 draws 1 to 3 in either category.
				MainPublisher.me.Event_Item_Number = UnityEngine.Random.Range(1,4);
				break;
			}
			if(MainPublisher.me.Event_Item_Category == 1) {
				MainPublisher.me.Event_Item_Name = Localization.Get("Furniture_"+string.Format("{0:000}",MainPublisher.me.Event_Item_Number));
			} else {
				MainPublisher.me.Event_Item_Name = Localization.Get("Furniture_Wall_"+string.Format("{0:000}",MainPublisher.me.Event_Item_Number));
			}
			result_Text.text += "[ffde43]"+MainPublisher.me.Event_Item_Name + "[-]" + Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B");
			break;
		case 7:
			// Actions 7 and 8 replace the text rather than append to it, starting with
			// Event_Item_Name.
			result_Text.text = MainPublisher.me.Event_Item_Name + Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_F_"+string.Format("{0:000}",Rank));
			switch(Rank) {
			case 1:
				// Honor is rolled per rank and scaled by Action_Count for this action. For
				// example, at rank 1 a roll of 13000 with Action_Count 3 gives 39000.
				MainPublisher.me.Event_value = UnityEngine.Random.Range(12000,15001)*MainPublisher.me.Action_Count[EventNumber];
				break;
			case 2:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(8000,10001)*MainPublisher.me.Action_Count[EventNumber];
				break;
			case 3:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(6000,8001)*MainPublisher.me.Action_Count[EventNumber];
				break;
			case 4:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(4000,6001)*MainPublisher.me.Action_Count[EventNumber];
				break;
			case 5:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(2000,4001)*MainPublisher.me.Action_Count[EventNumber];
				break;
			}
			result_Text.text += string.Format("[ffde43]{0:N0}[-]{1}",MainPublisher.me.Event_value,Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B"));
			break;
		case 8:
			result_Text.text = MainPublisher.me.Event_Item_Name + Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_F_"+string.Format("{0:000}",Rank));
			switch(Rank) {
			case 1:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(45000,50001)*MainPublisher.me.Action_Count[EventNumber];
				// Event_value_INT holds a separate crystal count, 470 to 555 at rank 1; Action_End
				// grants both values.
				MainPublisher.me.Event_value_INT = UnityEngine.Random.Range(470,556);
				break;
			case 2:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(30000,40001)*MainPublisher.me.Action_Count[EventNumber];
				MainPublisher.me.Event_value_INT = UnityEngine.Random.Range(350,421);
				break;
			case 3:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(20000,30001)*MainPublisher.me.Action_Count[EventNumber];
				MainPublisher.me.Event_value_INT = UnityEngine.Random.Range(250,321);
				break;
			case 4:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(18000,25001)*MainPublisher.me.Action_Count[EventNumber];
				MainPublisher.me.Event_value_INT = UnityEngine.Random.Range(180,221);
				break;
			case 5:
				MainPublisher.me.Event_value = UnityEngine.Random.Range(10000,15001)*MainPublisher.me.Action_Count[EventNumber];
				MainPublisher.me.Event_value_INT = UnityEngine.Random.Range(90,121);
				break;
			}
			// Two figure blocks on one line: the honor amount with Action_008_Result_Text_B, then
			// the crystals with _B_2.
			result_Text.text += string.Format("[ffde43]{0:N0}[-]{1}",MainPublisher.me.Event_value,Localization.Get("Action_008_Result_Text_B"))+
								string.Format("[ffde43]{0}[-]{1}",MainPublisher.me.Event_value_INT,Localization.Get("Action_008_Result_Text_B_2"));
			break;
		case 9:
			// Action 9 rolls nothing here. It reads Event_value_INT and Event_value as already set
			// and uses Event_value_INT in both key names; Action_End acts only on values 0 (gold)
			// and 1 (honor).
			result_Text.text += Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_"+string.Format("{0:000}",MainPublisher.me.Event_value_INT));
			result_Text.text += string.Format("[ffde43]{0:N0}[-]{1}",MainPublisher.me.Event_value,Localization.Get("Action_"+string.Format("{0:000}",EventNumber)+"_Result_Text_B_"+string.Format("{0:000}",MainPublisher.me.Event_value_INT)));
			break;
		}
		second_left = 1f;
		// Five ticks, half the event countdown.
		Event_time = 5;
		time_label.text = string.Format("{0:N0}",Event_time);
		
		MainPublisher.me.Popup(gameObject,true);
	}
	/// <summary>
	/// Applies the action outcome stored by Action_result_Setting. GS returns to GameState.Play
	/// only when HumanEvent is false; otherwise it is left as it was. The window is deactivated and
	/// the popup bookkeeping cleared before any rewards are handed out.
	/// </summary>
	public void Action_End() {

		SoundManager.me.Pop();

		if(MainPublisher.me.HumanEvent == false) MainPublisher.me.GS = GameState.Play;
		
		gameObject.SetActive(false);
		MainPublisher.me.Popup_count = 0;
		MainPublisher.me.Popup_Window[1] = null;
		
		switch(Number) {
		case 0:
			// Action 0 passes 16 + Rank - 1 to AM.Arch_Get, so rank 1 gives 16 and rank 6 gives
			// 21. Ranks 1 and 2 pass true as the second FiverModeStart argument.
			MainPublisher.me.AM.Arch_Get(16+Rank-1);
			switch(Rank) {
			case 1:
				MainPublisher.me.FiverModeStart(0f,true);
				break;
			case 2:
				MainPublisher.me.FiverModeStart(1f,true);
				break;
			case 3:
				// Rank 3 grants GetDPS() × 10000 with four coins per person; rank 4 grants half of
				// Gold with six.
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*10000);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 3 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 4:
				MainPublisher.me.GetGold(MainPublisher.me.Gold*0.5m);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 5:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*10000);
				MainPublisher.me.DoubleMode = true;
				MainPublisher.me.FiverModeStart(0f,true);
				break;
			case 6:
				MainPublisher.me.GetGold(MainPublisher.me.GetDPS()*100000);
				MainPublisher.me.DoubleMode = true;
				MainPublisher.me.FiverModeStart(1f,true);
				break;
			}
			break;
		case 1:
			switch(Rank) {
			case 1:
				// Action 1 by rank: DoubleMode with 0f, then 1f, then 0f without DoubleMode.
				MainPublisher.me.DoubleMode = true;
				MainPublisher.me.FiverModeStart(0f,false);
				break;
			case 2:
				MainPublisher.me.FiverModeStart(1f,false);
				break;
			case 3:
				MainPublisher.me.FiverModeStart(0f,false);
				break;
			}
			break;
		case 2:
			switch(Rank) {
			case 1:
				MainPublisher.me.GetGold(MainPublisher.me.Gold*0.15m);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 5 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 2:
				MainPublisher.me.GetGold(MainPublisher.me.Gold*0.08m);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					for(int j = -1; j < 3 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			case 3:
				MainPublisher.me.GetGold(MainPublisher.me.Gold*0.05m);
				for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
				{
					SoundManager.me.GetCoin();
					// j runs from -1 to 0, which gives two coins per person at rank 3.
					for(int j = -1; j < 1 ; j++)
					{
						MainPublisher.me.cartoonists[i].MakeCoin();
					}
				}
				break;
			}
			break;
		case 3:
			// Makes one MakeCrystal call per crystal, all on cartoonists[0]; a roll of 15 gives 15
			// calls, so at least one person must exist.
			MainPublisher.me.GetCrystal(MainPublisher.me.Event_value);
			SoundManager.me.GetCoin();
			for (int i = 0 ; i < MainPublisher.me.Event_value ; i++)
			{
				MainPublisher.me.cartoonists[0].MakeCrystal();
			}
			break;
		case 4:
			SoundManager.me.LevelUP();
			// Event_value is cast to int for LevelUp; it holds the gain rolled for the rank in
			// Action_result_Setting.
			MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].LevelUp((int)MainPublisher.me.Event_value);
			// Language values 0 and 1 join the name and the action text with a space; other values
			// use a newline.
			if(IxveRoData.Language < 2) {
				MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history += MainPublisher.me.Event_Item_Name + Localization.Get("S")+" "+Localization.Get("Action_name_004")+Localization.Get("Rank_"+string.Format("{0:000}",Rank));
			} else {
				MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history += MainPublisher.me.Event_Item_Name + Localization.Get("S") + "\n" + Localization.Get("Action_name_004")+Localization.Get("Rank_"+string.Format("{0:000}",Rank));
			}
			// The person's whole history string is saved under a padded key; for example, person 4
			// writes Person_004_history.
			PlayerPrefs.SetString(string.Format("Person_{0:000}_history",MainPublisher.me.Event_Item_Number),MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history);
			break;
		case 5:
			// Same first-copy rule as event 16, Arch_Get(37 + category) when the count reaches 1,
			// but here it comes before the label refresh and save.
			MainPublisher.me.Personal_Item_Have_Quantoty[MainPublisher.me.Event_Item_Category,MainPublisher.me.Event_Item_Number]++;
			MainPublisher.me.Personal_Item_Possible_Quantoty[MainPublisher.me.Event_Item_Category,MainPublisher.me.Event_Item_Number]++;
			if(MainPublisher.me.Personal_Item_Have_Quantoty[MainPublisher.me.Event_Item_Category,MainPublisher.me.Event_Item_Number] == 1) MainPublisher.me.AM.Arch_Get(37+MainPublisher.me.Event_Item_Category);
			Personal_Item_Category.me.TextUpdate(MainPublisher.me.Event_Item_Category);
			IxveRoData.Save_Personal_Item(MainPublisher.me.Event_Item_Category,MainPublisher.me.Event_Item_Number);
			break;
		case 6:
			// Category 1 adds floor furniture and passes 43 to Arch_Get on the first copy;
			// category 2 adds wall furniture and passes 44. The true or false given to
			// Save_Furniture_count follows the list that was changed.
			switch(MainPublisher.me.Event_Item_Category) {
				case 1:
					MainPublisher.me.Furniture_Have_Quantoty[MainPublisher.me.Event_Item_Number]++;
					MainPublisher.me.Furniture_Possible_Quantoty[MainPublisher.me.Event_Item_Number]++;
					Interior_Item_Category.me.TextUpdate(5);
					IxveRoData.Save_Furniture_count(MainPublisher.me.Event_Item_Number,true);
					if(MainPublisher.me.Furniture_Have_Quantoty[MainPublisher.me.Event_Item_Number] == 1) MainPublisher.me.AM.Arch_Get(43);
					break;
				case 2:
					MainPublisher.me.Furniture_Wall_Have_Quantoty[MainPublisher.me.Event_Item_Number]++;
					MainPublisher.me.Furniture_Wall_Possible_Quantoty[MainPublisher.me.Event_Item_Number]++;
					Interior_Item_Category.me.TextUpdate(5);
					IxveRoData.Save_Furniture_count(MainPublisher.me.Event_Item_Number,false);
					if(MainPublisher.me.Furniture_Wall_Have_Quantoty[MainPublisher.me.Event_Item_Number] == 1) MainPublisher.me.AM.Arch_Get(44);
					break;
			}
			break;
		case 7:
			// Grants the honor rolled for the rank, then adds the history entry, then makes four
			// MakeLike calls per person.
			MainPublisher.me.GetHonor(MainPublisher.me.Event_value,true);
			if(IxveRoData.Language < 2) {
				MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history += MainPublisher.me.Event_Item_Name + Localization.Get("S")+" "+Localization.Get("Action_name_007")+Localization.Get("Rank_"+string.Format("{0:000}",Rank));
			} else {
				MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history += MainPublisher.me.Event_Item_Name + Localization.Get("S") + "\n" + Localization.Get("Action_name_007")+Localization.Get("Rank_"+string.Format("{0:000}",Rank));
			}
			PlayerPrefs.SetString(string.Format("Person_{0:000}_history",MainPublisher.me.Event_Item_Number),MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history);
			for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
			{
				SoundManager.me.Critical();
				for(int j = -1; j < 3 ; j++)
				{
					MainPublisher.me.cartoonists[i].MakeLike();
				}
			}
			break;
		case 8:
			MainPublisher.me.GetHonor(MainPublisher.me.Event_value,true);
			// Honor and crystals both come from Action_result_Setting; this makes five MakeCrystal
			// calls per person, then four MakeLike calls per person.
			MainPublisher.me.GetCrystal(MainPublisher.me.Event_value_INT);
			SoundManager.me.GetCoin();
			for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
			{
				for (int j = 0 ; j < 5 ; j++)
				{
					MainPublisher.me.cartoonists[i].MakeCrystal();
				}
			}
			for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
			{
				SoundManager.me.Critical();
				for(int j = -1; j < 3 ; j++)
				{
					MainPublisher.me.cartoonists[i].MakeLike();
				}
			}
			if(IxveRoData.Language < 2) {
				MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history += MainPublisher.me.Event_Item_Name + Localization.Get("S")+" "+Localization.Get("Action_name_008")+Localization.Get("Rank_"+string.Format("{0:000}",Rank));
			} else {
				MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history += MainPublisher.me.Event_Item_Name + Localization.Get("S") + "\n" + Localization.Get("Action_name_008")+Localization.Get("Rank_"+string.Format("{0:000}",Rank));
			}
			PlayerPrefs.SetString(string.Format("Person_{0:000}_history",MainPublisher.me.Event_Item_Number),MainPublisher.me.cartoonists[MainPublisher.me.Event_Item_Number].history);
			break;
		case 9:
			// Value 0 grants Event_value as gold and 1 grants it as honor; any other
			// Event_value_INT grants nothing.
			switch(MainPublisher.me.Event_value_INT) {
				case 0:
					MainPublisher.me.GetGold(MainPublisher.me.Event_value);
					for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
					{
						SoundManager.me.GetCoin();
						for(int j = -1; j < 3 ; j++)
						{
							MainPublisher.me.cartoonists[i].MakeCoin();
						}
					}
					break;
				case 1:
					MainPublisher.me.GetHonor(MainPublisher.me.Event_value,true);
					for (int i = 0 ; i < MainPublisher.me.Person_Count ; i++)
					{
						SoundManager.me.Critical();
						for(int j = -1; j < 3 ; j++)
						{
							MainPublisher.me.cartoonists[i].MakeLike();
						}
					}
					break;
			}
			break;
		}
	}

}
