/*
 * Shows one achievement row and moves it through three states kept in Arch_DB.Fin_Get: 0 not yet
 * reached, 1 reached and waiting to be claimed, 2 claimed. OnEnable resets the row to its locked
 * look and then either shows the finished sprite or calls CheckUpdate to refresh progress and
 * unlock the row once Now_Number reaches Goal_Number. Get is the claim action: it moves state 1 to
 * 2, saves it to PlayerPrefs and grants the reward picked by RewardType. MainPublisher.me.AM.count
 * mirrors the claimable state: it is set to 1 when the row becomes claimable and back to 0 on
 * claim, and CountUpdate is called after each change.
 */
using UnityEngine;

/// <summary>
/// Every per-achievement value is read from the shared Arch_DB arrays at index Item_Number, so
/// several rows share state only through those arrays.
/// </summary>
public class Archievement : MonoBehaviour
{
	/// <summary>
	/// Indexes all Arch_DB arrays and is formatted with three digits in localization, sprite and
	/// PlayerPrefs keys, e.g. 7 gives "Arch_name_007" and "Arch_fin_get_007".
	/// </summary>
	public int Item_Number;
	public UILabel Arch_name_label;
	public UILabel arch_word_label;
	public UILabel arch_count_label;
	public UILabel reward_label;
	public GameObject Lock_A;
	public GameObject Get_Possible;
	public UISprite Fin;
	public GameObject Flash;
    public UISlider Slider;
    public GameObject btn;


	/// <summary>
	/// Indexed directly by RewardType, so it needs at least RewardType + 1 entries for every reward
	/// type used.
	/// </summary>
	public GameObject[] Reward_Icon;
	/// <summary>
	/// Set in Start from Arch_DB.Reward_T and read by the switch in Get to pick the reward.
	/// </summary>
	public int RewardType;

	/// <summary>
	/// True once the row has been shown as claimable; Get is gated on it and on Fin_Get being 1.
	/// </summary>
	public bool Possible;

	/// <summary>
	/// Unity runs OnEnable before Start, so on the first activation these labels and RewardType are
	/// filled only after OnEnable has already run.
	/// </summary>
	public void Start ()
	{
		Arch_name_label.text = Localization.Get(string.Format("Arch_name_{0:000}",Item_Number)); 
		arch_word_label.text = Localization.Get (string.Format ("Arch_word_{0:000}",Item_Number));
		// Shows the reward amount with a leading plus sign, using the same Arch_DB.Reward value
		// that Get later grants.
		reward_label.text = "+" + IxveRoData.GToS (Arch_DB.Reward [Item_Number], 6f);

		RewardType = Arch_DB.Reward_T [Item_Number];

		// Only turns the matching icon on; icons for other reward types keep whatever active state
		// they had in the scene.
		Reward_Icon [RewardType].SetActive (true);

		Fin.spriteName =string.Format ("arch_{0:000}",Item_Number);
    }
    /// <summary>
    /// Runs each time the row is activated, so the display is rebuilt from Arch_DB whenever the
    /// list is reopened.
    /// </summary>
    public void OnEnable ()
    {
        // Sets the default locked look first; the branches below change only the parts that
        // differ.
        Lock_A.SetActive (true);
        Get_Possible.SetActive (false);
        Fin.gameObject.SetActive (false);
        reward_label.gameObject.SetActive(true);


        // Claimed rows hide the reward panel and the slider and show only the finished sprite.
        if (Arch_DB.Fin_Get [Item_Number] == 2)
        {
			Lock_A.SetActive (false);
			Get_Possible.SetActive (false);
			reward_label.transform.parent.gameObject.SetActive (false);
            Slider.gameObject.SetActive(false);
            Fin.gameObject.SetActive (true);
		}
		else
		{
			// CheckUpdate may itself raise Fin_Get from 0 to 1, which the next check then picks
			// up.
			CheckUpdate();
			// Also covers rows that were already claimable before this activation, which
			// CheckUpdate skips once Fin is no longer 0.
			if (Arch_DB.Fin_Get [Item_Number] == 1)
            {
				Slider.value = 1;
                // Clamps the count so the stored progress never exceeds the goal.
                Arch_DB.Now_Number[Item_Number] = Arch_DB.Goal_Number[Item_Number];
                MainPublisher.me.AM.count [Item_Number] = 1;
				MainPublisher.me.AM.CountUpdate();


				Lock_A.SetActive (false);
				Get_Possible.SetActive (true);
                Slider.gameObject.SetActive(false);
				Possible = true;

			}
		}
	}

	/// <summary>
	/// Refreshes progress for one row and handles the change of state when the goal is reached; it
	/// can be called again while the row is visible.
	/// </summary>
	public void CheckUpdate ()
	{
		// Fin 0 means the goal has not been recorded as reached, so progress is still counted.
		if (Arch_DB.Fin [Item_Number] == 0)
        {
			// Shows progress as "now/goal", e.g. Now_Number 3 and Goal_Number 10 give "3/10".
			arch_count_label.text = string.Format ("{0}/{1}", Arch_DB.Now_Number [Item_Number], Arch_DB.Goal_Number [Item_Number]);
			// Saves the current count under the three-digit key, e.g. "Arch_count_012" for
			// Item_Number 12.
			PlayerPrefs.SetFloat(string.Format("Arch_count_{0:000}",Item_Number), Arch_DB.Now_Number[Item_Number]);
            Slider.value = Arch_DB.Now_Number[Item_Number] / Arch_DB.Goal_Number[Item_Number];
            // Possible is reset here, so the test below is decided by the count comparison alone.
            Possible = false;

			// Reaching or passing the goal unlocks the claim button and hides the slider.
			if (Arch_DB.Now_Number [Item_Number] >= Arch_DB.Goal_Number [Item_Number] && !Possible) {
				Slider.value = 1;
                Arch_DB.Now_Number[Item_Number] = Arch_DB.Goal_Number[Item_Number];

                MainPublisher.me.AM.count[Item_Number] = 1;
				MainPublisher.me.AM.CountUpdate();
                

                Lock_A.SetActive(false);
				Get_Possible.SetActive (true);
				Slider.gameObject.SetActive (false);
				Possible = true;

				// Fin becomes 1 so later calls skip the counting branch; Fin_Get only moves up
				// from 0, so a claimed row is never sent back to state 1.
				Arch_DB.Fin [Item_Number] = 1;
				if (Arch_DB.Fin_Get [Item_Number] == 0)
                {
					Arch_DB.Fin_Get [Item_Number] = 1;
                }
                // Reports the reached achievement to the game service under a "Cartoon_" key with
                // the same three-digit number.
                UM_GameService.me.ReportArchievement(string.Format("Cartoon_{0:000}", Item_Number));
            }
		}
		else if (Arch_DB.Fin_Get [Item_Number] == 0) {

			Debug.Log ("이전사람만 나와야 함.");
            // When Fin is set but Fin_Get is still 0, the row goes straight to claimed without
            // granting its reward, and both flags are saved.
            Arch_DB.Fin_Get [Item_Number] = 2;
			PlayerPrefs.SetInt (string.Format ("Arch_fin_{0:000}", Item_Number), 1);
			PlayerPrefs.SetInt (string.Format ("Arch_fin_get_{0:000}", Item_Number), 2);
            // Turning Flash off and on again re-runs its OnEnable, so its effect plays again even
            // if it was already active.
            Flash.SetActive(false);
            Flash.SetActive(true);
            Lock_A.SetActive (false);
			Get_Possible.SetActive (false);
			reward_label.transform.parent.gameObject.SetActive (false);
			Slider.gameObject.SetActive (false);
			Fin.gameObject.SetActive (true);

		}
	}

	/// <summary>
	/// Claims the reward of a reached achievement; called from the row's claim button.
	/// </summary>
	public void Get ()
	{
		if (Possible)
		{
			// Possible is not cleared after a claim, so this Fin_Get check is what stops a second
			// grant once the state is 2.
			if (Arch_DB.Fin_Get[Item_Number] == 1)
			{
			    // Sends the achievement report again at claim time, under the same key CheckUpdate
			    // uses.
			    UM_GameService.me.ReportArchievement(string.Format("Cartoon_{0:000}", Item_Number));
			
				SoundManager.me.Congretu();
				// Clearing the count and setting state 2 before granting the reward means a reward
				// step that calls Arch_Get on another row sees this one as already claimed.
				MainPublisher.me.AM.count [Item_Number] = 0;
				Arch_DB.Fin_Get [Item_Number] = 2;
				
				// Both flags are saved so the row still shows as claimed after a restart.
				PlayerPrefs.SetInt (string.Format ("Arch_fin_{0:000}", Item_Number), 1);
				PlayerPrefs.SetInt (string.Format ("Arch_fin_get_{0:000}", Item_Number), 2);
                Flash.SetActive(false);
                Flash.SetActive(true);
                Lock_A.SetActive(false);
				Get_Possible.SetActive (false);
				reward_label.transform.parent.gameObject.SetActive (false);
				Slider.gameObject.SetActive (false);
				Fin.gameObject.SetActive (true);

				MainPublisher.me.AM.LabelUpdate();
                MainPublisher.me.AM.CountUpdate();
				// Types 0 to 2 grant currency plus on-screen effects; types 3 to 24 each add one
				// copy of a fixed furniture, wallpaper or personal item; other values grant
				// nothing beyond the change of state above.
				switch (RewardType)
                {
				   case 0:
					     MainPublisher.me.GetCrystal(Arch_DB.Reward[Item_Number]);
                        // Plays one sound per person and spawns three crystal effects each, since
                        // j runs -1, 0, 1; with 4 people that is 12 MakeCrystal calls.
                        for (int i = 0; i < MainPublisher.me.Person_Count; i++)
                        {
                            SoundManager.me.Critical();
                            for (int j = -1; j < 2; j++)
                            {
                                MainPublisher.me.cartoonists[i].MakeCrystal();
                            }
                        }
                        // Only achievements 48 and 49 also add their reward to IAP_Crystal, which
                        // is saved as a string.
                        if (Item_Number == 48 || Item_Number == 49)
                        {
                            IxveRoData.IAP_Crystal += Arch_DB.Reward[Item_Number];
                            PlayerPrefs.SetString("IAP_Crystal", IxveRoData.IAP_Crystal.ToString());
                        }
                    break;
				   case 1:
					     MainPublisher.me.GetGold(Arch_DB.Reward[Item_Number]);
                        for (int i = 0; i < MainPublisher.me.Person_Count; i++)
                        {
                            SoundManager.me.Critical();
                            // This loop runs six times per person (j from -1 to 4), so 4 people
                            // give 24 MakeCoin calls.
                            for (int j = -1; j < 5; j++)
                            {
                                MainPublisher.me.cartoonists[i].MakeCoin();
                            }
                        }
                    break;
				   case 2:
					       MainPublisher.me.GetHonor(Arch_DB.Reward[Item_Number],true);
                        for (int i = 0; i < MainPublisher.me.Person_Count; i++)
                        {
                            SoundManager.me.Critical();
                            for (int j = -1; j < 2; j++)
                            {
                                MainPublisher.me.cartoonists[i].MakeLike();
                            }
                        }
                    break;
				   case 3:
					    //가구 
					      MainPublisher.me.Furniture_Have_Quantoty[3]++;
                        MainPublisher.me.Furniture_Possible_Quantoty[3]++;
					      Interior_Item_Category.me.TextUpdate (5);
					      IxveRoData.Save_Furniture_count (3, true);

					      // A count of exactly 1 means this is the first copy, and only then is
					      // achievement 43 passed to Arch_Get.
					      if (MainPublisher.me.Furniture_Have_Quantoty[3] == 1)
                            MainPublisher.me.AM.Arch_Get (43);
				    break;
				   case 4:
					    //가구 벽지
					      MainPublisher.me.Furniture_Wall_Have_Quantoty[3]++;
                        MainPublisher.me.Furniture_Wall_Possible_Quantoty[3]++;
					      Interior_Item_Category.me.TextUpdate (5);
					      IxveRoData.Save_Furniture_count (3, false);

					      if (MainPublisher.me.Furniture_Wall_Have_Quantoty [3] == 1)
						      MainPublisher.me.AM.Arch_Get (44);
				    break;
				   case 5:
					    //개인용품
					      MainPublisher.me.Personal_Item_Have_Quantoty[4,6]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[4,6]++;
					      Personal_Item_Category.me.TextUpdate (4);
					      IxveRoData.Save_Personal_Item (4, 6);

					      if (MainPublisher.me.Personal_Item_Have_Quantoty[4,6] == 1)
						      MainPublisher.me.AM.Arch_Get (41);
				    break;
				   case 6:
					      //개인용품2
					      MainPublisher.me.Personal_Item_Have_Quantoty[5,10]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[5,10]++;
					      Personal_Item_Category.me.TextUpdate (5);
					      IxveRoData.Save_Personal_Item (5, 10);
					
					      if (MainPublisher.me.Personal_Item_Have_Quantoty[5,10] == 1)
						      MainPublisher.me.AM.Arch_Get (42);
				    break;
				   case 7:
					    //개인용품3
					    MainPublisher.me.Personal_Item_Have_Quantoty[2,14]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[2,14]++;
					      Personal_Item_Category.me.TextUpdate (2);
					      IxveRoData.Save_Personal_Item (2, 14);
					
					      if (MainPublisher.me.Personal_Item_Have_Quantoty[2,14] == 1)
						      MainPublisher.me.AM.Arch_Get (39);
				    break;
					
				    case 8:
					    //가구
						  MainPublisher.me.Furniture_Have_Quantoty[16]++;
                        MainPublisher.me.Furniture_Possible_Quantoty[16]++;
						  Interior_Item_Category.me.TextUpdate (5);
						  IxveRoData.Save_Furniture_count (16, true);
						
						  if (MainPublisher.me.Furniture_Have_Quantoty[16] == 1)
							     MainPublisher.me.AM.Arch_Get (43);
				    break;
				   case 9:
					    //가구 벽지
					    MainPublisher.me.Furniture_Wall_Have_Quantoty[12]++;
                        MainPublisher.me.Furniture_Wall_Possible_Quantoty[12]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (12, false);
					
					    if (MainPublisher.me.Furniture_Wall_Have_Quantoty [12] == 1)
						    MainPublisher.me.AM.Arch_Get (44);
				    break;
				   case 10:
					    //가구
					    MainPublisher.me.Furniture_Have_Quantoty[19]++;
                        MainPublisher.me.Furniture_Possible_Quantoty[19]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (19, true);
					
					    if (MainPublisher.me.Furniture_Have_Quantoty[19] == 1)
						    MainPublisher.me.AM.Arch_Get (43);
				    break;
				   case 11:
					    //가구 벽지
					    MainPublisher.me.Furniture_Wall_Have_Quantoty[9]++;
                        MainPublisher.me.Furniture_Wall_Possible_Quantoty[9]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (9, false);
					
					    if (MainPublisher.me.Furniture_Wall_Have_Quantoty [9] == 1)
						    MainPublisher.me.AM.Arch_Get (44);
				    break;
				   case 12:
					    //가구 벽지
					    MainPublisher.me.Furniture_Wall_Have_Quantoty[16]++;
                        MainPublisher.me.Furniture_Wall_Possible_Quantoty[16]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (16, false);
					
					    if (MainPublisher.me.Furniture_Wall_Have_Quantoty [16] == 1)
						    MainPublisher.me.AM.Arch_Get (44);
				    break;
				   case 13:
					    //가구
					    MainPublisher.me.Furniture_Have_Quantoty[7]++;
                        MainPublisher.me.Furniture_Possible_Quantoty[7]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (7, true);
					
					    if (MainPublisher.me.Furniture_Have_Quantoty[7] == 1)
						    MainPublisher.me.AM.Arch_Get (43);
				    break;
				   case 14:
					    //가구 벽지
					    MainPublisher.me.Furniture_Wall_Have_Quantoty[17]++;
                        MainPublisher.me.Furniture_Wall_Possible_Quantoty[17]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (17, false);
					
					    if (MainPublisher.me.Furniture_Wall_Have_Quantoty [17] == 1)
						    MainPublisher.me.AM.Arch_Get (44);
				    break;
				   case 15:
					    //가구
					    MainPublisher.me.Furniture_Have_Quantoty[6]++;
                        MainPublisher.me.Furniture_Possible_Quantoty[6]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (6, true);
					
					    if (MainPublisher.me.Furniture_Have_Quantoty[6] == 1)
						    MainPublisher.me.AM.Arch_Get (43);
				    break;
				   case 16:
					    //가구 벽지
					    MainPublisher.me.Furniture_Wall_Have_Quantoty[15]++;
                        MainPublisher.me.Furniture_Wall_Possible_Quantoty[15]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (15, false);
					
					    if (MainPublisher.me.Furniture_Wall_Have_Quantoty [15] == 1)
						    MainPublisher.me.AM.Arch_Get (44);
				    break;
				    case 17:
					    //개인용품
					    MainPublisher.me.Personal_Item_Have_Quantoty[0,15]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[0,15]++;
					    Personal_Item_Category.me.TextUpdate (0);
					    IxveRoData.Save_Personal_Item (0, 15);
				    break;
				    case 18:
					    //개인용품
					    MainPublisher.me.Personal_Item_Have_Quantoty[1,15]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[1,15]++;
					    Personal_Item_Category.me.TextUpdate (1);
					    IxveRoData.Save_Personal_Item (1, 15);
				    break;
				    case 19:
					    //개인용품
					    MainPublisher.me.Personal_Item_Have_Quantoty[2,15]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[2,15]++;
					    Personal_Item_Category.me.TextUpdate (2);
					    IxveRoData.Save_Personal_Item (2, 15);
				    break;
				    case 20:
					    //개인용품
					    MainPublisher.me.Personal_Item_Have_Quantoty[3,10]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[3,10]++;
					    Personal_Item_Category.me.TextUpdate (3);
					    IxveRoData.Save_Personal_Item (3, 10);
				    break;
				    case 21:
					    //개인용품
					    MainPublisher.me.Personal_Item_Have_Quantoty[4,10]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[4,10]++;
					    Personal_Item_Category.me.TextUpdate (4);
					    IxveRoData.Save_Personal_Item (4, 10);
				    break;
				    case 22:
					    //개인용품2
					    MainPublisher.me.Personal_Item_Have_Quantoty[5,10]++;
                        MainPublisher.me.Personal_Item_Possible_Quantoty[5,10]++;
					    Personal_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Personal_Item (5, 10);
				    break;
				    case 23:
					    //가구
					    MainPublisher.me.Furniture_Have_Quantoty[20]++;
                        MainPublisher.me.Furniture_Possible_Quantoty[20]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (20, true);
				    break;
				   case 24:
					    //가구 벽지
					    MainPublisher.me.Furniture_Wall_Have_Quantoty[20]++;
                        MainPublisher.me.Furniture_Wall_Possible_Quantoty[20]++;
					    Interior_Item_Category.me.TextUpdate (5);
					    IxveRoData.Save_Furniture_count (20, false);
				    break;
				}
			}
		}
	}
}
