/*
 * Runs one cartoonist slot in an idle game. While MainPublisher.me.GS is Play and the slot is
 * unlocked, Update advances a work timer each frame, and Click adds a flat chunk of progress. When
 * the timer reaches time_max, Finish_Toon pays gold and honor, rolls a critical and launches
 * pooled coin, crystal and like objects. Data_caculate, Unlocking and Restore take base numbers
 * from the static CartoonistDB table and its memoized Value and UpgradePrice formulas. Unlocking
 * or levelling a slot marks the next slot in MainPublisher.me.cartoonists as Unlock_Before.
 * Possible_Check flags when an unlock or upgrade is affordable, and Ungrade spends gold, raises
 * Level, recomputes and saves.
 */
using UnityEngine;

public class Cartoonist : MonoBehaviour 
{
	
	/// <summary>
	/// Used as the index into CartoonistDB.cartoonistDB, MainPublisher.me.cartoonists and
	/// charaters, and inside every PlayerPrefs key this slot reads or writes.
	/// </summary>
	public int Cartoonist_Number;		// 오른쪽에서 몇번째 화가

	public ComicsType CT;  //만화타입. 이스터에그에 사용된다!

	//인포와 관련된 정보
	public int Level;			// 현재 레벨
	public int PC_Number;
	public int Chair_Number;	// 현재 의자 샀는지 확인
	public int Cushion_Number;
	public int Figure_Number;
	public int NameTag_Number;

	public UISlider MainSlider;
	
	public UISprite MainImage;                        //만화가 얼굴
	
	public UILabel label_time;
	public UILabel label_Upgrade_Price;
	public UILabel label_GetValue;
	public UILabel label_GetValue_Plus;
	public UILabel label_Level;
	public UILabel label_ToonName;						// 만화책 이름
	public UILocalize label_cartoonist_name_key;
	public UILocalize label_Unlock;

	public GameObject Lock_BG;
	public GameObject Possible_sprite;
    public GameObject Flash;
    public GameObject RealLock;
    public UILabel RealLock_label;
	/// <summary>
	/// Scratch values for the countdown label, recomputed from time_regen on each
	/// Time_label_Update.
	/// </summary>
	int time_int;							// 정수로 만들어 사용함.
	int hour,minute, second;
	float time_regen;
	/// <summary>
	/// Seconds of scaled work per book; Data_caculate overwrites the default with the table's
	/// NeedTime.
	/// </summary>
	public float time_max=10;
	/// <summary>
	/// Gold paid per finished book, before the fivefold critical multiplier in Finish_Toon.
	/// </summary>
	public decimal Get_value = 0;
	public decimal Upgrade_Price;
	/// <summary>
	/// Honor the player must exceed before this slot can be unlocked; set to 0 once the slot is
	/// unlocked.
	/// </summary>
	public decimal needHonor;
	public float time_now = 0;

	/// <summary>
	/// Stored in PlayerPrefs as a string after each book and restored with decimal.Parse.
	/// </summary>
	public decimal toon_count = 1;					// 만화책 생산 정보
	/// <summary>
	/// Squared inside CartoonistDB.Value and cubed inside CartoonistDB.UpgradePrice, so it scales
	/// both income and price.
	/// </summary>
	public int Total_toon_count = 1;
	public string toon_name = "만화책 제목";			// 만화책 제목 기본은 "만화책 제목"
	public string history = "";
	public float PerValue=1.0f, PerHonor=1.0f;

	// 개인 보조스텟
	public float Personal_Critical_Per = 0, Personal_WorkSpeed = 0, AddOn_WorkSpeed = 0, Personal_ClickSpeed = 0, AddOn_ClickSpeed = 0;

	/// <summary>
	/// Unlock_Before means this slot may be bought, UnLock means it works, Possible means an unlock
	/// or upgrade is flagged as affordable, and Honor_Possible keeps the honor-ready notice from
	/// firing twice.
	/// </summary>
	public bool Unlock_Before = false , UnLock = false , Possible = false, Honor_Possible = false;
	public int Desk_Number = 1;

	public GameObject coin_img;          //코인모양.

	/// <summary>
	/// Coin count driver in Finish_Toon, Get_value divided by 1000.
	/// </summary>
	decimal c;
	/// <summary>
	/// Critical threshold that Finish_Toon compares against a roll of 0 to 149, so the cap of 6
	/// allows at most 6 in 150 (4%) criticals.
	/// </summary>
	public float FullCri = 0;

	#region --------------Methods--------------





	/// <summary>
	/// Refreshes timing, type, income and honor requirement from the tables. It must run before
	/// Start, because Start branches on the UnLock flag set here.
	/// </summary>
	public void Data_caculate()
	{
		time_max = CartoonistDB.cartoonistDB[Cartoonist_Number].NeedTime;
		CT = CartoonistDB.cartoonistDB[Cartoonist_Number].Comics_T;
		Get_value = CartoonistDB.Value(Cartoonist_Number, Level) * (decimal)PerValue * MainPublisher.me.Double_Pay;
		needHonor = IxveRoData.Cartoonist_Need_honor[Cartoonist_Number];

		// Slot 0 has no predecessor, so it is buyable from the start.
		if (Cartoonist_Number == 0)
		{
			Unlock_Before = true;
		}
		
		//레벨 1이상 이라면 잠긴 상태가 아님.
		if (Level > 0)
		{
			//원래부터 있던 화가.
			UnLock = true;
			MainImage.color = Color.white;
			needHonor = 0;

			// 다음 화가가 열려있지 않다면 -> 다음 화가를 열어준다.
			if (Cartoonist_Number < IxveRoData.ALLPlayerCount - 1)
			{
				// Only the first time: later calls leave the next slot's label untouched, so it is
				// not overwritten once it shows other text.
				if (!MainPublisher.me.cartoonists[Cartoonist_Number + 1].Unlock_Before)
				{
					MainPublisher.me.cartoonists[Cartoonist_Number + 1].Unlock_Before = true;
					MainPublisher.me.cartoonists[Cartoonist_Number + 1].label_ToonName.text = string.Format(Localization.Get("Honoris") + "{0:N0}" + Localization.Get("Needs"), MainPublisher.me.cartoonists[Cartoonist_Number + 1].needHonor);
				}
			}
			coin_img.SetActive(true);
			// Only unlocked slots get the formula price; locked slots get a placeholder price in
			// Start.
			Upgrade_Price = CartoonistDB.UpgradePrice(Cartoonist_Number, Level);

			CriticlaCount();
		}
		else
		{
			// A locked slot shows the table's base Value, not the level formula, scaled by the
			// same multipliers.
			Get_value = CartoonistDB.cartoonistDB[Cartoonist_Number].Value * (decimal)PerValue * MainPublisher.me.Double_Pay;
		}
	}
	
	public void Start()
	{
		// The {0:000} format zero-pads the number, so slot 7 uses key Cartoonist_name_007.
		// Toggling the object off and on re-runs its enable handling so the new key is applied;
		// the same toggle is used below for other labels and the Flash effect.
		label_cartoonist_name_key.key = string.Format("Cartoonist_name_{0:000}", Cartoonist_Number);
		label_cartoonist_name_key.gameObject.SetActive(false);
		label_cartoonist_name_key.gameObject.SetActive(true);
		MainImage.spriteName = string.Format("Cartoonist_{0:000}", Cartoonist_Number);

		// Also advances time_now by one frame; for a locked slot it resets time_now to 0.
		Time_label_Update();
		label_Level.text = string.Format("LV.{0}", Level);
		label_GetValue.text = IxveRoData.GToS(Get_value);

		Possible_sprite.SetActive(false);
		//해금이 열려있는 화가라면 그 번호로.
		if (UnLock)
		{
			AlreadyUnlock();

			TextUpdate();
		}
		//해금이 열려있지 않은 화가라면
		else
		{
			label_Unlock.key = "Join";
			label_Unlock.gameObject.SetActive(false);
			label_Unlock.gameObject.SetActive(true);
			MainSlider.value = 0;

			if (!Unlock_Before)
			{
				RealLock.SetActive(true);
                // Names the previous slot (Cartoonist_Number-1), the one that must be hired before
                // this one opens.
                RealLock_label.text = string.Format("[ffde43]" + Localization.Get(string.Format("Cartoonist_name_{0:000}", Cartoonist_Number-1)) + Localization.Get("NeedPerson"));
				label_ToonName.text = string.Format("[ffde43]" + Localization.Get(string.Format("Cartoonist_name_{0:000}", Cartoonist_Number-1))+Localization.Get("NeedPerson"));
			}
			else
			{
				// Language values below 2 put the honor word before the number; the others put the
				// number first, as in 1,000 followed by the two words.
				if (IxveRoData.Language < 2)
				{
					label_ToonName.text = string.Format("{1}{0:N0}{2}", needHonor, Localization.Get("Honoris"), Localization.Get("Needs"));
				}
				else
				{
					label_ToonName.text = string.Format("{0:N0}{1}{2}", needHonor, Localization.Get("Honoris"), Localization.Get("Needs"));
				}
			}
			label_ToonName.gameObject.SetActive(false);
			label_ToonName.gameObject.SetActive(true);

			Lock_BG.SetActive(true);
			MainImage.color = Color.gray;
			// Placeholder only; for slot 1 it is 1000 * 5 = 5000. The label is blanked, and
			// Unlocking replaces this price with the formula value.
			Upgrade_Price = CartoonistDB.cartoonistDB[Cartoonist_Number].Upgrade_Price * 5;
			label_Upgrade_Price.text = "";
			coin_img.SetActive(false);

		}
	}

	/// <summary>
	/// Shows the discounted price, the same value Possible_Check and Ungrade compare and spend. It
	/// then calls DPSUpdate so the global rate reflects this slot's new numbers.
	/// </summary>
	public void TextUpdate()
	{
		label_Level.text = string.Format("LV.{0}", Level);
		label_GetValue.text = IxveRoData.GToS(Get_value);
		label_ToonName.text = string.Format("{0} {1:N0}" + Localization.Get("writing"), toon_name, toon_count);
		label_Upgrade_Price.text = IxveRoData.GToS(Upgrade_Price * MainPublisher.me.Upgrade_Discount);

		MainPublisher.me.DPSUpdate();
	}

	// Update is called once per frame
	public void Update()
	{
		// OnClick switches to Pause, which freezes every slot's timer and affordability checks
		// until the state returns to Play.
		if(MainPublisher.me.GS == GameState.Play)
		{
			if(UnLock)
			{
				Work();
			}
            Possible_Check();
			
		}
	}
	
	
	public void Work()
	{
		Time_label_Update();

		if(time_now>=time_max)
		{
			Finish_Toon();
		}
	}
	
	public void Time_label_Update()
	{
		// Frame-rate independent progress. Example: deltaTime 0.02, speeds summing to 1,
		// Double_Work 2 gives 0.04 per frame, so a 5-second book takes 125 frames.
		time_now += Time.deltaTime * (MainPublisher.me.WorkSpeed + Personal_WorkSpeed + AddOn_WorkSpeed) * MainPublisher.me.Double_Work;
		if(!UnLock)
		{
			time_now = 0;
		}
		time_regen = time_max - time_now;
		// Can briefly exceed 1 when a click overshoots, until Finish_Toon resets time_now.
		MainSlider.value = time_now / time_max;
		
		// Adding 0.1 before truncating turns 4.95 remaining into 5. Example: 3725.3 remaining
		// gives 3725, shown as 01:02:05.
		time_int = (int)(time_regen + 0.1f);
		hour = time_int / 3600;
		minute = (time_int / 60) % 60;
		second = time_int % 60;
		label_time.text = string.Format("{0:00}:{1:00}:{2:00}", hour, minute, second);	
	}

	/// <summary>
	/// Adds a flat, not frame-scaled, amount. Any overshoot past time_max is dropped when the next
	/// Update calls Finish_Toon and zeroes the timer.
	/// </summary>
	public void Click()
	{
		if(UnLock)
		{
			time_now += (MainPublisher.me.ClickSpeed + Personal_ClickSpeed+AddOn_ClickSpeed) * MainPublisher.me.Double_Click;
			MainPublisher.me.charaters[Cartoonist_Number].anim.SetTrigger("Fast");
		}
	}
	
	// 버튼 누르면 팝업.
	public void OnClick()
	{
        // Pauses play and refreshes every slot's Possible flag so the popup sees current
        // affordability. A locked slot 0 opens no popup.
        Debug.Log("여기서 일단 스톱.");
		MainPublisher.me.GS = GameState.Pause;
        for (int a = 0; a < MainPublisher.me.cartoonists.Length; a++)
        {
            MainPublisher.me.cartoonists[a].Possible_Check();
        }
        SoundManager.me.Infomation();		
		MainPublisher.me.Selected_Person_Number = Cartoonist_Number;
		if(UnLock)
		{
			MainPublisher.me.popup_Person_window.Info_Setting(this);
			MainPublisher.me.Popup(MainPublisher.me.popup_Person_window.gameObject, true);
		}
		else
		{
			if (Cartoonist_Number != 0)
			{
				MainPublisher.me.popup_Lock_Person_window.Info_Setting(this);
				MainPublisher.me.Popup(MainPublisher.me.popup_Lock_Person_window.gameObject, true);
			}
		}
	}


	/// <summary>
	/// Example: personal 2 plus global 3 gives 5; times Double_Critical 2 gives 10; times 0.8 gives
	/// 8, which is capped to 6.
	/// </summary>
	public void CriticlaCount()
	{
		FullCri = (Personal_Critical_Per + MainPublisher.me.Critical_Per) * MainPublisher.me.Double_Critical * 0.8f;

		if (FullCri > 6)
		{
			FullCri = 6;
		}
	}

	/// <summary>
	/// Resets the timer first, so leftover progress is discarded, then counts and saves the book.
	/// </summary>
	public void Finish_Toon()
	{
		time_now = 0;
		toon_count += 1;
		label_ToonName.text = string.Format("{0} {1:N0}" + Localization.Get("writing"), toon_name, toon_count);
		PlayerPrefs.SetString(string.Format("Person_{0:000}_toon_count", Cartoonist_Number), toon_count.ToString());
		
		Flash.SetActive(false);
		Flash.SetActive(true);
		
		// Random.Range with ints excludes the upper bound, giving 0 to 149. Any roll below FullCri
		// is a critical: FullCri 2.4 lets rolls 0, 1 and 2 through, a 3 in 150 chance.
		if (Random.Range(0, 150) >= FullCri)
		{
			MainPublisher.me.GetGold(Get_value);
			MainPublisher.me.GetHonor((decimal)(PerHonor * MainPublisher.me.Double_Honor), true);

			MainPublisher.me.charaters[Cartoonist_Number].GetCoin(Get_value);
			// With a LowPhone value other than 0, a normal finish still pays but plays no sound
			// and launches no objects; the critical branch ignores this setting.
			if (IxveRoData.LowPhone == 0)
			{	
				SoundManager.me.GetCoin();
				c = Get_value / 1000;

				if (MainPublisher.me.FiverMode == false)
				{
					// Starting at -1 gives at least one coin and at most six. Get_value 500 gives
					// c = 0.5 and two coins; Get_value 2500 gives four coins.
					for (int a = -1; a < c && a < 5; a++)
					{
						MakeCoin();
					}

				}
				else
				{
					MakeCoin();
				}

				// One like per unit of PerHonor * Double_Honor, rounded up, capped at ten; 2.5
				// gives three likes.
				for (int a = 0; a < PerHonor * MainPublisher.me.Double_Honor; a++)
				{
					if (a >= 10)
					{
						break;
					}
					else
					{
						MakeLike();
					}
				}
			}
		}
		else
		{
			SoundManager.me.GetCoin();
			// A critical pays five times the gold and honor, launches two coins per loop (up to
			// twelve), adds one crystal and doubles the likes, still capped at ten.
			MainPublisher.me.GetGold(Get_value * 5);
			MainPublisher.me.GetHonor((decimal)(PerHonor * MainPublisher.me.Double_Honor * 5), true);
			MainPublisher.me.charaters[Cartoonist_Number].GetCoin(Get_value * 5);

			MainPublisher.me.charaters[Cartoonist_Number].Critical();

			c = Get_value / 1000;

			for (int a = -1; a < c && a < 5; a++)
			{
				MakeCoin();
				MakeCoin();
			}

			MainPublisher.me.GetCrystal(1);
			MakeCrystal();

			for(int a = 0; a < PerHonor * MainPublisher.me.Double_Honor*2; a ++)
			{
				if(a >= 10)
				{
					break;
				}
				else
				{
					MakeLike();
				}
			}
		}

		MainPublisher.me.charaters[Cartoonist_Number].anim.SetTrigger("Fin");

		//첫번째 만화일 경우 도전과제 달성.
		if (Cartoonist_Number == 0)
		{
			// Only slot 0's books count toward these two achievements.
			MainPublisher.me.AM.Arch_Get(0);
			MainPublisher.me.AM.Arch_Get(1);
		}

	}

	// 다음에 레벨 업 할 수 있는지 확인.
	public void Possible_Check()
	{
		// Once Possible is true nothing here is re-evaluated. Ungrade, LevelDown, LevelUp,
		// Unlocking or Restore must clear it.
		if (!Possible)
		{
			if (Unlock_Before)
			{
                RealLock.SetActive(false);
				// Unlocked slots have needHonor 0, so they only need 1 honor. Locked slots need
				// more than their unlock requirement.
				if (MainPublisher.me.Honor >= needHonor+1)
				{
					// For a locked slot, honor alone makes it Possible, and the alert is raised
					// only once through Honor_Possible.
					if (!Honor_Possible)
					{
						if (!UnLock)
						{
							Honor_Possible = true;
							label_ToonName.text = Localization.Get("Possible");
							label_ToonName.gameObject.SetActive(false);
							label_ToonName.gameObject.SetActive(true);
							Possible = true;
							Possible_sprite.SetActive(true);
							SoundManager.me.Possible();
							MainPublisher.me.AlramforCartoonist.SetActive(true);
						}
					}
					// Gold must exceed the discounted price by at least 1 before an upgrade is
					// flagged.
					if (MainPublisher.me.Gold >= Upgrade_Price * MainPublisher.me.Upgrade_Discount+1)
					{
						Possible = true;
						Possible_sprite.SetActive(true);
						SoundManager.me.Possible();
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Upgrades an unlocked slot, or opens the unlock popup for a locked one. Level 999 is checked
	/// before LevelMax, so 999 always gets the max-level warning, even if LevelMax is lower.
	/// </summary>
	public void Ungrade()
	{
		
		if(Possible)
		{
			if(UnLock)
			{
				if (Level == 999)
				{
					SoundManager.me.Warning();
					MainPublisher.me.popup_Warning_MaxLevel.SetActive(false);
					MainPublisher.me.popup_Warning_MaxLevel.SetActive(true);
					if (Cartoonist_Number == 0)
					{
						MainPublisher.me.AM.Arch_Get(6); // 업그레이드 최대치에 도달함.
					}
				}
				else if (Level >= IxveRoData.LevelMax)
				{
					SoundManager.me.Warning();
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.popup_NeedCompany, true);
				}
				else
				{
					// Spends the same discounted amount that Possible_Check tested.
					MainPublisher.me.GoldSpend(Upgrade_Price * MainPublisher.me.Upgrade_Discount);
					
					Level += 1;
					MainPublisher.me.charaters[Cartoonist_Number].LevelUP();
					MainPublisher.me.charaters[Cartoonist_Number].Make_Chat(99, Random.Range(0, 6));
					
					Upgrade_Price = CartoonistDB.UpgradePrice(Cartoonist_Number, Level);

					// Caps the price at 9,999 followed by 24 zeros, below decimal's maximum of
					// about 7.9e28, so later additions and multiplications stay in range.
					if (Upgrade_Price > 9999000000000000000000000000m)
					{
						Upgrade_Price = 9999000000000000000000000000m;
					}

					// Unscaled here; Data_caculate below recomputes it with PerValue and
					// Double_Pay.
					Get_value = CartoonistDB.Value(Cartoonist_Number, Level);
					// Shows the unscaled gain for this level. For slot 0 with Total_toon_count 1,
					// Value(0,2) 15 minus Value(0,1) 10 shows +5.
					label_GetValue_Plus.text = string.Format("+{0:N0}", CartoonistDB.Value(Cartoonist_Number, Level) - CartoonistDB.Value(Cartoonist_Number, Level -1));
					label_GetValue_Plus.gameObject.SetActive(false);
					label_GetValue_Plus.gameObject.SetActive(true);
					SoundManager.me.LevelUP();
					MainPublisher.me.charaters[Cartoonist_Number].anim.SetTrigger("Fin");
					Possible = false;
					Possible_sprite.SetActive(false);
					Data_caculate();
					TextUpdate();
					// Persists the new level so Restore can read it back.
					IxveRoData.Save_Person(Cartoonist_Number, Level);
					if (Cartoonist_Number == 0)
					{
						MainPublisher.me.AM.Arch_Get(5); // 레벨을 올림
					}
				}
			}
			else
			{
				// A locked slot that is affordable routes to the unlock popup instead of
				// upgrading.
				OnClick();
			}
		}
		else
		{
			//레벨업이 가능한 상태가 아닐 때
			if(UnLock)
			{
				// An unlocked slot without enough gold shows the gold-needed prompt.
				MainPublisher.me.Open_GoldNeed();
			}
			else
			{
				OnClick();
			}
		}
	}
	
	/// <summary>
	/// Never goes below level 1, so a slot that is unlocked stays unlocked.
	/// </summary>
	public void LevelDown(int value)
	{
		Level -= value;
		
		if(Level<1)
		{
			Level=1;
		}
		
		Data_caculate();
		TextUpdate();
		Possible = false;
		Possible_sprite.SetActive (false);
		IxveRoData.Save_Person(Cartoonist_Number, Level);
	}

	// 식이중 치트쑬!(테스트용...)
	public void LevelUp(int value)
	{
		// Clamped to LevelMax, which keeps Level inside the memo arrays as long as LevelMax is
		// below 1000.
		Level += value;

		if (Level > IxveRoData.LevelMax)
		{
			Level = IxveRoData.LevelMax;
		}

		Data_caculate();
		TextUpdate();
		Possible = false;
		Possible_sprite.SetActive(false);
		IxveRoData.Save_Person(Cartoonist_Number, Level);
	}
	
	//잠금을 해금.
	public void Unlocking()
	{
		Flash.SetActive(false);
		Flash.SetActive(true);
				
		UnLock = true;

		// Clears the global alert that Possible_Check raised for this slot.
		MainPublisher.me.AlramforCartoonist.SetActive(false);
		
		if (Cartoonist_Number < IxveRoData.ALLPlayerCount - 1)
		{
			if (!MainPublisher.me.cartoonists[Cartoonist_Number + 1].Unlock_Before)
			{
				MainPublisher.me.cartoonists[Cartoonist_Number + 1].Unlock_Before = true;
				MainPublisher.me.cartoonists[Cartoonist_Number + 1].label_ToonName.text = string.Format(Localization.Get("Honoris") + "{0:N0}" + Localization.Get("Needs"), MainPublisher.me.cartoonists[Cartoonist_Number + 1].needHonor);
			}
		}

		needHonor = 0;
		Level = 1;
		toon_count = 1;
		
		
		label_Unlock.key = "LevelUp";
		label_Unlock.gameObject.SetActive(false);
		label_Unlock.gameObject.SetActive(true);
		Lock_BG.SetActive(false);
		
		
		Upgrade_Price = CartoonistDB.UpgradePrice(Cartoonist_Number, Level);
		// Uses the same scaled formula as Data_caculate, replacing the locked placeholder income
		// and price.
		Get_value = CartoonistDB.Value(Cartoonist_Number, Level) * (decimal)PerValue * MainPublisher.me.Double_Pay;
		CriticlaCount();
		coin_img.SetActive(true);
		
		
		TextUpdate();
		MainPublisher.me.charaters[Cartoonist_Number].Make_Chat(Cartoonist_Number, 0);
		
		MainImage.color = Color.white;

		SoundManager.me.LevelUP();
		MainPublisher.me.charaters[Cartoonist_Number].anim.SetTrigger("Fin");
		
		Possible = false;
		Possible_sprite.SetActive(false);
		
		
		IxveRoData.Save_Person(Cartoonist_Number, Level);

	}
	
	//이미 잠금이 끝난 애들
	public void AlreadyUnlock()
	{
		label_Unlock.key = "LevelUp";
		label_Unlock.gameObject.SetActive(false);
		label_Unlock.gameObject.SetActive(true);
		Lock_BG.SetActive(false);
	}

	// 코인 만들기
	public void MakeCoin()
	{
		// Round-robin pool: takes the next coin in GameData.me.coins, a shared static index used
		// by every slot, and reuses the oldest coin when the index wraps.
		GameData.me.coins[GameData.coin_Number].transform.position = MainPublisher.me.charaters[Cartoonist_Number].transform.position;
		GameData.me.coins[GameData.coin_Number].gameObject.SetActive(true);
		// Zeroes the velocity so a reused coin's leftover motion doesn't add to the new launch
		// impulse of ±250 sideways and 250 to 500 upward.
		GameData.me.coins[GameData.coin_Number].rigidbody.velocity = new Vector2(0, 0);
		GameData.me.coins[GameData.coin_Number].rigidbody.AddForce(new Vector2(Random.Range(-250.0f, 250.0f), Random.Range(250.0f, 500.0f)));
		GameData.coin_Number += 1;
		
		if (GameData.coin_Number >= GameData.me.coins.Length)
		{
			GameData.coin_Number = 0;
		}
	}
	/// <summary>
	/// Same pooled launch as MakeCoin, over the crystal pool.
	/// </summary>
	public void MakeCrystal()
	{
		GameData.me.crystals[GameData.crystal_Number].transform.position = MainPublisher.me.charaters[Cartoonist_Number].transform.position;
		GameData.me.crystals[GameData.crystal_Number].gameObject.SetActive(true);
		GameData.me.crystals[GameData.crystal_Number].rigidbody.velocity = new Vector2(0, 0);
		GameData.me.crystals[GameData.crystal_Number].rigidbody.AddForce(new Vector2(Random.Range(-250.0f, 250.0f), Random.Range(250.0f, 500.0f)));
		GameData.crystal_Number += 1;
		
		if (GameData.crystal_Number >= GameData.me.crystals.Length)
		{
			GameData.crystal_Number = 0;
		}
	}
	
	/// <summary>
	/// Same pooled launch as MakeCoin, over the like pool.
	/// </summary>
	public void MakeLike()
	{
		GameData.me.likes[GameData.like_Number].transform.position = MainPublisher.me.charaters[Cartoonist_Number].transform.position;
		GameData.me.likes[GameData.like_Number].gameObject.SetActive(true);
		GameData.me.likes[GameData.like_Number].rigidbody.velocity = new Vector2(0, 0);
		GameData.me.likes[GameData.like_Number].rigidbody.AddForce(new Vector2(Random.Range(-250.0f, 250.0f), Random.Range(250.0f, 500.0f)));
		GameData.like_Number += 1;
		
		if (GameData.like_Number >= GameData.me.likes.Length)
		{
			GameData.like_Number = 0;
		}
	}
	
	//복원
	public void Restore()
	{
		// Rebuilds a slot from PlayerPrefs as unlocked. Missing keys read as 0, except Desk_Number
		// (1) and toon_count ("0"). A missing level therefore yields Level 0, which UpgradePrice
		// treats like level 1.
		Flash.SetActive(false);
		Flash.SetActive(true);

		UnLock = true;
		Level = PlayerPrefs.GetInt(string.Format("Person_{0:000}_LV", Cartoonist_Number));
		
		toon_name = PlayerPrefs.GetString(string.Format("Person_{0:000}_toon_name", Cartoonist_Number));
		history = PlayerPrefs.GetString(string.Format("Person_{0:000}_history", Cartoonist_Number));
        
        //이 값이 만약 코드에 없다면 1이다. 아니면 코드에 설정된 거다!!
        Total_toon_count = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Total_toon_count", Cartoonist_Number), 1);
		time_now = PlayerPrefs.GetFloat(string.Format("Person_{0:000}_time_now", Cartoonist_Number));
        // decimal.Parse throws on text that is not a number, so the stored string must be one
        // written by Finish_Toon.
        toon_count = System.Decimal.Parse(PlayerPrefs.GetString(string.Format("Person_{0:000}_toon_count", Cartoonist_Number), "0"));
        
        PC_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_PC_Number", Cartoonist_Number));
        Desk_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Desk_Number", Cartoonist_Number),1);
		Chair_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Chair_Number", Cartoonist_Number));
		Cushion_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Cushion_Number", Cartoonist_Number));
		Figure_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Figure_Number", Cartoonist_Number));
		NameTag_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_NameTag_Number", Cartoonist_Number));

		CT = CartoonistDB.cartoonistDB[Cartoonist_Number].Comics_T;

		AlreadyUnlock();
        RealLock.SetActive(false);
		Upgrade_Price = CartoonistDB.UpgradePrice(Cartoonist_Number, Level);
		// Recomputes income with Total_toon_count as just loaded, but only if Value has not
		// already cached this slot and level.
		Get_value = CartoonistDB.Value(Cartoonist_Number, Level) * (decimal)PerValue * MainPublisher.me.Double_Pay;
		CriticlaCount();
		coin_img.SetActive(true);

		TextUpdate();
		MainPublisher.me.charaters[Cartoonist_Number].Make_Chat(Cartoonist_Number, 0);
		
		MainImage.color = Color.white;

		SoundManager.me.LevelUP();
		MainPublisher.me.charaters[Cartoonist_Number].anim.SetTrigger("Fin");
		
		Possible = false;
		Possible_sprite.SetActive(false);

	}
	#endregion


}

#region ------------------만화가의 변수----------------------
/// <summary>
/// Holds the per-slot base table and the recursive income and upgrade-cost formulas, each memoized
/// per slot and level.
/// </summary>
[System.Serializable]
public static class CartoonistDB                     //만화가의 데이터베이스.
{
	[System.Serializable]
	public class CartoonistData
	{
		public int Unlock_Crystal = 10;
		public float NeedTime = 0f;
		public decimal Value = 1;
		public decimal Upgrade_Price = 1;
		public ComicsType Comics_T = ComicsType.Action;
	}

	/// <summary>
	/// Caches indexed [slot, level], so slot numbers must stay below 50 and levels below 1000. A
	/// stored 0 means "not computed", so a zero result would be recomputed each time. Entries keep
	/// the Total_toon_count in effect when they were first computed.
	/// </summary>
	public static decimal[,] memo = new decimal[50, 1000];
	public static decimal[,] memo_2 = new decimal[50, 1000];


	/// <summary>
	/// Base values per slot: NeedTime feeds time_max, Value and Upgrade_Price seed the formulas,
	/// and Comics_T sets CT.
	/// </summary>
	public static CartoonistData[] cartoonistDB = new CartoonistData[]
	{
		#region -----오리엔탈-----
		new CartoonistData(){Unlock_Crystal=250,NeedTime=5f,Value=10,Upgrade_Price=100,Comics_T=ComicsType.Oriental},//오리엔탈
		new CartoonistData(){Unlock_Crystal=500,NeedTime=18f,Value=500,Upgrade_Price=1000,Comics_T=ComicsType.Sports},
		new CartoonistData(){Unlock_Crystal=1000,NeedTime=60f,Value=10000,Upgrade_Price=5000,Comics_T=ComicsType.Education},
		new CartoonistData(){Unlock_Crystal=1500,NeedTime=90f,Value=30000,Upgrade_Price=10000,Comics_T=ComicsType.Fantasy},
		new CartoonistData(){Unlock_Crystal=2000,NeedTime=150f,Value=100000,Upgrade_Price=30000,Comics_T=ComicsType.Humor},
		new CartoonistData(){Unlock_Crystal=2500,NeedTime=240f,Value=500000,Upgrade_Price=50000,Comics_T=ComicsType.Fantasy},
		new CartoonistData(){Unlock_Crystal=3000,NeedTime=300f,Value=1000000,Upgrade_Price=200000,Comics_T=ComicsType.Love},
		new CartoonistData(){Unlock_Crystal=3500,NeedTime=450f,Value=5000000,Upgrade_Price=500000,Comics_T=ComicsType.Daily},
		new CartoonistData(){Unlock_Crystal=4000,NeedTime=540f,Value=10000000,Upgrade_Price=1000000,Comics_T=ComicsType.Mystery},
		new CartoonistData(){Unlock_Crystal=4500,NeedTime=600f,Value=20000000,Upgrade_Price=3000000,Comics_T=ComicsType.Horror},
		new CartoonistData(){Unlock_Crystal=5000,NeedTime=720f,Value=30000000,Upgrade_Price=5000000,Comics_T=ComicsType.Comic},
		new CartoonistData(){Unlock_Crystal=5500,NeedTime=900f,Value=100000000,Upgrade_Price=10000000,Comics_T=ComicsType.History},
		new CartoonistData(){Unlock_Crystal=6000,NeedTime=1024f,Value=200000000,Upgrade_Price=30000000,Comics_T=ComicsType.Adult},
		new CartoonistData(){Unlock_Crystal=6500,NeedTime=1100f,Value=300000000,Upgrade_Price=100000000,Comics_T=ComicsType.Mystery},
		new CartoonistData(){Unlock_Crystal=7000,NeedTime=1200f,Value=500000000,Upgrade_Price=300000000,Comics_T=ComicsType.Family},
		new CartoonistData(){Unlock_Crystal=7500,NeedTime=1800f,Value=2000000000,Upgrade_Price=1000000000,Comics_T=ComicsType.Sports},
		new CartoonistData(){Unlock_Crystal=8000,NeedTime=180f,Value=10000000,Upgrade_Price=50000000,Comics_T=ComicsType.Daily},
		new CartoonistData(){Unlock_Crystal=8500,NeedTime=300f,Value=50000000,Upgrade_Price=300000000,Comics_T=ComicsType.Action},
		new CartoonistData(){Unlock_Crystal=9000,NeedTime=600f,Value=500000000,Upgrade_Price=500000000,Comics_T=ComicsType.Humor},
		new CartoonistData(){Unlock_Crystal=9500,NeedTime=900f,Value=1000000000,Upgrade_Price=3000000000,Comics_T=ComicsType.Love},
		new CartoonistData(){Unlock_Crystal=10000,NeedTime=1200f,Value=2000000000,Upgrade_Price=5000000000,Comics_T=ComicsType.Oriental},
		new CartoonistData(){Unlock_Crystal=10500,NeedTime=1500f,Value=4000000000,Upgrade_Price=50000000000,Comics_T=ComicsType.Cook},
		new CartoonistData(){Unlock_Crystal=11000,NeedTime=1800f,Value=6000000000,Upgrade_Price=100000000000,Comics_T=ComicsType.Family},
		new CartoonistData(){Unlock_Crystal=12000,NeedTime=2400f,Value=10000000000,Upgrade_Price=200000000000,Comics_T=ComicsType.Action},
		new CartoonistData(){Unlock_Crystal=13000,NeedTime=3000f,Value=20000000000,Upgrade_Price=500000000000,Comics_T=ComicsType.Cook},
		new CartoonistData(){Unlock_Crystal=14000,NeedTime=3600f,Value=30000000000,Upgrade_Price=1000000000000,Comics_T=ComicsType.Education},
		new CartoonistData(){Unlock_Crystal=15000,NeedTime=4200f,Value=50000000000,Upgrade_Price=2000000000000,Comics_T=ComicsType.Adult},
		new CartoonistData(){Unlock_Crystal=16000,NeedTime=4800f,Value=200000000000,Upgrade_Price=10000000000000,Comics_T=ComicsType.History},
		new CartoonistData(){Unlock_Crystal=17000,NeedTime=5400f,Value=500000000000,Upgrade_Price=20000000000000,Comics_T=ComicsType.Comic},
		new CartoonistData(){Unlock_Crystal=18000,NeedTime=7200f,Value=1000000000000,Upgrade_Price=200000000000000,Comics_T=ComicsType.Horror},
		#endregion
		};
	
	
	// 만화가 버는 돈의 양 계산법.
	public static decimal Value(int Number, int Level)
	{
		// Value(n,0) = base * T², where T is Total_toon_count; Value(n,L) = Value(n,L-1) + (L-1) *
		// NeedTime * (n+1)² * T². Example for slot 1 (NeedTime 18, base 500, T 1): levels 0 and 1
		// give 500, level 2 gives 572, level 3 gives 716.
		decimal ans;
		if (memo[Number, Level] > 0)
		{
			return memo[Number, Level];
		}

		if(Level<1)
		{
			memo[Number, Level] = ans = cartoonistDB[Number].Value * (MainPublisher.me.cartoonists[Number].Total_toon_count * MainPublisher.me.cartoonists[Number].Total_toon_count);
			return ans;
		}			
		else
		{
			// The added term is computed in float, because NeedTime is a float, before being cast
			// to decimal. The recursion walks down to level 0 on the first call and is memoized
			// along the way.
			memo[Number, Level] = ans = Value(Number, Level - 1) + (decimal)((Level - 1) * cartoonistDB[Number].NeedTime * (Number + 1) * (Number + 1) * MainPublisher.me.cartoonists[Number].Total_toon_count * MainPublisher.me.cartoonists[Number].Total_toon_count);
			return ans;
		}
		 
	}

	// 업그레이드 비용 계산법
	public static decimal UpgradePrice(int Number, int Level)
	{
		// UpgradePrice(n,1) = base * T³; UpgradePrice(n,L) = UpgradePrice(n,L-1) + (L-1) *
		// Value(n,L-1) * T³. Example for slot 0 with T 1: level 1 costs 100, level 2 costs 110,
		// level 3 costs 140.
		decimal ans;

		if (memo_2[Number, Level] > 0)
		{
			return memo_2[Number, Level];
		}

		// Level 0 and level 1 share the base price, so a saved level of 0 still gets a valid
		// price.
		if (Level<=1)
		{
			memo_2[Number, Level] = ans = cartoonistDB[Number].Upgrade_Price * (MainPublisher.me.cartoonists[Number].Total_toon_count * MainPublisher.me.cartoonists[Number].Total_toon_count * MainPublisher.me.cartoonists[Number].Total_toon_count);
			return ans;
		}
		else
		{
			memo_2[Number, Level] = ans = UpgradePrice(Number, Level - 1) + ((Level - 1) * Value(Number, Level - 1)) * (MainPublisher.me.cartoonists[Number].Total_toon_count * MainPublisher.me.cartoonists[Number].Total_toon_count * MainPublisher.me.cartoonists[Number].Total_toon_count);
			return ans; 
		}
	}
}
#endregion
