/*
 * Drives an options panel: when enabled it copies stored on/off flags from IxveRoData into
 * indicator objects, flips and saves those flags through PlayerPrefs when buttons are pressed, and
 * lays out buttons for each mobile platform. Text typed into the code field is handled in
 * ChdeCheck, which first tries a date-dependent numeric code through CodeCheck and then a fixed
 * table of text codes. Most codes are one-shot; a used code is remembered as a PlayerPrefs key set
 * to 1. The rest of the class opens popups through MainPublisher.me and sends cloud save and load
 * to GoogleSavedGames, showing login or action buttons depending on the game service connection
 * state.
 */
using UnityEngine;
using UnionAssets.FLE;
using System;

public class Option_window : MonoBehaviour {

	public GameObject BGM_Label, Sound_Label, Manner_Label, LowPhone_Label, Drip_btn, Reset_btn, dalnenia_btn, Help_btn, 
	Restore_btn , Tutofin_Btn;

	/// <summary>
	/// Static handle set in Awake; if several instances wake, the last one to run Awake is kept.
	/// </summary>
	public static Option_window me;

	public GameObject Tip_Library, RealReset, CodeField, AlreadyUsed, Nojam, Old , EndingAgain_btn;

	/// <summary>
	/// Input label read by ChdeCheck; its text is copied into Checksum_Drip, which CodeCheck parses
	/// and which also serves as the PlayerPrefs key that marks a code as used.
	/// </summary>
	public UILabel Target_Drip;
	public string  Checksum_Drip;
	/// <summary>
	/// Index of the IxveRoData.CrystalGetValue entry matched by CodeCheck, which resets it to 0 on
	/// every call; ChdeCheck uses it to pick the crystal reward.
	/// </summary>
	public int	 RestoreNumber;

	public void Awake()
	{
		me = this;
	}

	/// <summary>
	/// Runs each time the panel is enabled, so the indicators match the current flags even if they
	/// changed elsewhere. A flag of 1 shows its indicator; any other value hides it.
	/// </summary>
	private void OnEnable()
	{
		if(IxveRoData.Manner == 1)
		{
		Manner_Label.SetActive(true);
		}
		else
		{
		Manner_Label.SetActive(false);
		}

		if(IxveRoData.LowPhone == 1)
		{
		LowPhone_Label.SetActive(true);
		}
		else
		{
		LowPhone_Label.SetActive(false);
		}

		if(IxveRoData.BGM == 1)
		{
		BGM_Label.SetActive(true);
		}
		else
		{
		BGM_Label.SetActive(false);
		}

		if(IxveRoData.Sound == 1)
		{
		Sound_Label.SetActive(true);
		}
		else
		{
		Sound_Label.SetActive(false);
		}

		// The replay-ending button appears only once at least one ending has been counted.
		if(IxveRoData.Ending_Count > 0)
		{
			EndingAgain_btn.SetActive(true);
		}
		else
		{
			EndingAgain_btn.SetActive(false);
		}

		// On iPhone the Drip button is hidden and the other three buttons fill the slots at x =
		// -160, 0 and 160 on the row y = -73. Android hides Reset instead and fills the same three
		// slots. Other platforms keep the layout set in the scene.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Drip_btn.SetActive(false);
			Reset_btn.transform.localPosition = new Vector3(0f, -73f, 0f);
			dalnenia_btn.transform.localPosition = new Vector3(160f, -73f, 0f);
			Help_btn.transform.localPosition = new Vector3(-160f, -73f, 0f);

		}

		else if(Application.platform == RuntimePlatform.Android)
		{
			Reset_btn.SetActive(false);
			Help_btn.transform.localPosition = new Vector3(0f, -73f, 0f);
			dalnenia_btn.transform.localPosition = new Vector3(160f, -73f, 0f);
			Drip_btn.transform.localPosition = new Vector3(-160f, -73f, 0f);
		}

		// Starts a connection if the service is not connected, so the save and load windows can
		// later find it connected.
		if(UM_GameServiceManager.instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			UM_GameServiceManager.Instance.Connect();
		}
	}

	/// <summary>
	/// Toggles a flag passed by reference, writes the new value to PlayerPrefs under Name, and
	/// shows gumji only when the value becomes 1. Any value other than 1 counts as off, so 0 or 2
	/// both become 1. Example: Value 1 becomes 0, the PlaceSetting sound plays, the key is set to 0
	/// and the indicator is hidden.
	/// </summary>
	private void Option_Switch(ref int Value ,string Name ,  GameObject gumji)
	{
		// Turning the indicator's parent off and back on makes Unity run its disable and enable
		// handlers again, even though the parent was already active.
		gumji.transform.parent.gameObject.SetActive(false);
		gumji.transform.parent.gameObject.SetActive(true);

		if(Value == 1)
		{
			
			Value = 0;

			SoundManager.me.PlaceSetting();

			PlayerPrefs.SetInt(Name, 0);
			gumji.SetActive(false);
		}
		else
		{

			Value = 1;

			SoundManager.me.Cancel();

			PlayerPrefs.SetInt(Name, 1);
			gumji.SetActive(true);
		}
	}

	public void Manner_Switch()
	{
		// Manner has to be a field, not a property, because it is passed with ref.
		Option_Switch(ref IxveRoData.Manner, "Manner" ,Manner_Label);
	}

	public void LowPhone_Switch()
	{
		Option_Switch(ref IxveRoData.LowPhone, "LowPhone" ,LowPhone_Label);
	}

	public void BGM_Switch()
	{
		// After the toggle, 0 means the music plays and 1 means it is muted, so a visible BGM
		// indicator marks the muted state.
		Option_Switch(ref IxveRoData.BGM, "BGM" ,BGM_Label);

		if(IxveRoData.BGM == 0)
		{
			SoundManager.me.BGM_On();
		}
		else
		{
			SoundManager.me.BGM_Mute();			
		}
	}

	public void Sound_Switch()
	{
		// Same rule as BGM: 1 mutes sound effects and shows the indicator.
		Option_Switch(ref IxveRoData.Sound, "Sound" ,Sound_Label);

		if(IxveRoData.Sound == 0)
		{
			SoundManager.me.Sound_On();
		}
		else
		{
			SoundManager.me.Sound_Mute();			
		}
	}

	public void Open_Library()
	{
		// Once the tutorial reward has been claimed, its button stays hidden in the library popup.
		if(PlayerPrefs.GetInt("TutoTutoFin",0) == 1)
		{
			Tutofin_Btn.SetActive(false);
		}

		MainPublisher.me.Popup( Tip_Library,true);
	}

	public void Reset()
	{
		MainPublisher.me.Popup( RealReset,true);
	}

	public void VisitCredit()
	{
		Application.OpenURL("https://www.facebook.com/dalnenia.f/");
	}


	/// <summary>
	/// Hides the three result messages before opening the code field, so no earlier result is still
	/// showing.
	/// </summary>
	public void CodeWriting()
	{
		SoundManager.me.Fail();
		AlreadyUsed.SetActive(false);
		Nojam.SetActive(false);
		Old.SetActive(false);
		MainPublisher.me.Popup(CodeField,true);
	}

	public void Restore()
	{
		UM_Billing.me.Restore();
	}

	public void EndingAgain()
	{
		MainPublisher.me.GoToEnding();
	}

	/// <summary>
	/// Runs in two stages. Text starting with "00" is first tried as a numeric restore code. Then,
	/// for every input, the text table below runs, unless PlayerPrefs already holds the text as a
	/// key with a nonzero value.
	/// </summary>
	public void ChdeCheck()
	{
		Checksum_Drip = Target_Drip.text;

		if(Checksum_Drip.StartsWith("00"))
		{
			Debug.Log("RestoreCode");

			// Numeric codes are one-shot as well: a nonzero PlayerPrefs value for this exact text
			// skips the check.
			if(PlayerPrefs.GetInt(Checksum_Drip,0) == 0)
			{
				if(CodeCheck(Checksum_Drip))
				{
					
					MainPublisher.me.PopupAllClose();
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);

					// The crystal amount comes from the CrystalGetValue entry whose index
					// CodeCheck matched.
					MainPublisher.me.GetCrystal(IxveRoData.CrystalGetValue[RestoreNumber]);

					MainPublisher.me.FiverModeStart(60f ,false);
				}
				else
				{

					SoundManager.me.Cancel();
				}
			}
		}

		// The key is read again here, after the block above. Any key set to 1 earlier, including a
		// numeric code stored just above, leads to the AlreadyUsed message in the else branch.
		if(PlayerPrefs.GetInt(Checksum_Drip,0) == 0)
		{
			switch (Checksum_Drip)
			{
			case "REFUND20000":

				// The test is strictly greater, so a balance of exactly 20000 takes the warning
				// branch. The refund codes never set their key, so they can be entered again.
				if(MainPublisher.me.Crystal >  20000)
				{
					SoundManager.me.Congretu();

					MainPublisher.me.GetCrystal(-20000);
					MainPublisher.me.REFUND_LABEL.text = "크리스탈 20000개가 제거되었습니다.\n개발자에게 문의하세요.";
				}
				else
				{
					SoundManager.me.Warning();

					MainPublisher.me.REFUND_LABEL.text = "크리스탈을 이미 사용하셨습니다.";
				}

				// Shows today's local date on the refund panel.
				MainPublisher.me.DATA_LABEL.text =  string.Format("{0}" , DateTime.Today);
				MainPublisher.me.Popup(MainPublisher.me.REFUND_PANEL,true);
				break;

			case "REFUND40000":

				if(MainPublisher.me.Crystal > 40000)
				{
					SoundManager.me.Congretu();

					MainPublisher.me.GetCrystal(-40000);
					MainPublisher.me.REFUND_LABEL.text = "크리스탈 40000개가 제거되었습니다.\n개발자에게 문의하세요.";
				}
				else
				{
					SoundManager.me.Warning();

					MainPublisher.me.REFUND_LABEL.text = "크리스탈을 이미 사용하셨습니다.";
				}

				MainPublisher.me.DATA_LABEL.text =  string.Format("{0}" , DateTime.Today);
				MainPublisher.me.Popup(MainPublisher.me.REFUND_PANEL,true);
				break;


			case "탄핵":
			case "PARKOUT":

				// These codes are known but expired; they only show the Old message again.
				SoundManager.me.Cancel();
				Old.SetActive(false);
				Old.SetActive(true);

				break;

			case "미사일RPG":
			case "MISSILERPG":
			case "MISSILE":
			case "DUDESOFT":

					// When all three arguments are 0, DateCheck accepts any day, so this reward is
					// granted whenever the code has not been used yet.
					if(DateCheck(0,0,0))
					{
						SoundManager.me.Congretu();
						// The key is set before the reward is given, so later entries of this text
						// reach the AlreadyUsed branch.
						PlayerPrefs.SetInt(Checksum_Drip, 1);

						MainPublisher.me.GetGold(999999999);

						MainPublisher.me.DoubleMode = true;
						MainPublisher.me.FiverModeStart(22f, false);

						MainPublisher.me.PopupAllClose();
					}
					else
					{
						SoundManager.me.Cancel();
						Old.SetActive(false);
						Old.SetActive(true);
					}

				break;

			case "던전을찾아서":
			case "던찾대박기원":
			case "던전999후속작":

					if(DateCheck(0,0, 0))
					{
						SoundManager.me.Congretu();
						PlayerPrefs.SetInt(Checksum_Drip, 1);

						MainPublisher.me.GetGold(999999999);

						MainPublisher.me.DoubleMode = true;
						MainPublisher.me.FiverModeStart(22f, false);

						MainPublisher.me.PopupAllClose();
					}
					else
					{
						SoundManager.me.Cancel();
						Old.SetActive(false);
						Old.SetActive(true);
					}

				break;


			case "GOOGLEPLAY":
			case "ILOVEGOOGLE":
			case "던전999는받았느냐":
			case "문틈팬클럽":

					if(DateCheck(0,0, 0))
					{
						SoundManager.me.Congretu();
						PlayerPrefs.SetInt(Checksum_Drip, 1);

						MainPublisher.me.GetGold(99990000);

						MainPublisher.me.DoubleMode = true;
						MainPublisher.me.FiverModeStart(5f, false);

						MainPublisher.me.PopupAllClose();
					}
					else
					{
						SoundManager.me.Cancel();
						Old.SetActive(false);
						Old.SetActive(true);
					}

				break;

			case "힘내라카툰999":

					if(DateCheck(0,0, 0))
					{
						SoundManager.me.Congretu();
						PlayerPrefs.SetInt(Checksum_Drip, 1);

						MainPublisher.me.GetGold(100000000);

						MainPublisher.me.DoubleMode = true;
						MainPublisher.me.FiverModeStart(5f, false);

						MainPublisher.me.PopupAllClose();
					}
					else
					{
						SoundManager.me.Cancel();
						Old.SetActive(false);
						Old.SetActive(true);
					}

				break;

			case "카툰999추천":
			case "CAFE999":
			case "COFFEE2018":

					if(DateCheck(0,0, 0))
					{
						SoundManager.me.Congretu();
						PlayerPrefs.SetInt(Checksum_Drip, 1);
						MainPublisher.me.PopupAllClose();
						// FreeFood is indexed by popup number; several cases below share index 2.
						MainPublisher.me.Popup(MainPublisher.me.FreeFood[1], true);
					}
					else
					{
						SoundManager.me.Cancel();
						Old.SetActive(false);
						Old.SetActive(true);
					}

				break;

			case "CHINESE999":
			case "CHINESE2018":

				if(DateCheck(0,0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[2], true);
				}
				else
				{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}

			break;

			case "FREEFOOD":
			case "FIZZAHUT":
			case "PIZZA999":
			case "GIFTPIZZA":
			case "エンディング":
			case "NEWUPDATE":
			case "PIZZA2018":

					if(DateCheck(0,0, 0))
					{
						SoundManager.me.Congretu();
						PlayerPrefs.SetInt(Checksum_Drip, 1);
						MainPublisher.me.PopupAllClose();
						MainPublisher.me.Popup(MainPublisher.me.FreeFood[2], true);
					}
					else
					{
						SoundManager.me.Cancel();
						Old.SetActive(false);
						Old.SetActive(true);
					}

				break;

			case "DEVFEST":

				if(DateCheck(0,0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[4], true);
				}
				else
				{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}

			break;

			case "던전을좀찾자":

				if(DateCheck(0,0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[5], true);
				}
				else
				{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}

				break;

			case "SUSHI999":
			case "SUSHI2018":

				if(DateCheck(0,0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[2], true);
				}
				else
				{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}

				break;

			case "STEAK999":
			case "BEEFPARTY":
			case "AWARD!":
			case "STEAK!":
			case "고기좀썰자":
			case "칼질좀하자":

				if(DateCheck(0,0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Popup(MainPublisher.me.FreeFood[6], true);
				}
				else
				{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}


			break;


			case "2017수고하셨습니다!":

					// The year argument limits this code to one calendar year; a month and day of
					// 0 accept any month and day.
					if(DateCheck(2017,0, 0))
					{
						SoundManager.me.Congretu();
						PlayerPrefs.SetInt(Checksum_Drip, 1);

						MainPublisher.me.GetGold(99990000);

						MainPublisher.me.DoubleMode = true;
						MainPublisher.me.FiverModeStart(30f, false);

						MainPublisher.me.PopupAllClose();
					}
					else
					{
						SoundManager.me.Cancel();
						Old.SetActive(false);
						Old.SetActive(true);
					}

				break;
			case "2018년도행복하길":

				if(DateCheck(0,0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);

					MainPublisher.me.GetGold(99990000);

					MainPublisher.me.DoubleMode = true;
					MainPublisher.me.FiverModeStart(30f, false);

					MainPublisher.me.PopupAllClose();
				}
				else
				{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}

				break;

			// Granted without a date check, but still marked as used.
			case "PACKAGAIN":

				SoundManager.me.Congretu();
				PlayerPrefs.SetInt(Checksum_Drip, 1);
				MainPublisher.me.Popup(MainPublisher.me.Package_Popup,true);

				break;

			case "천체망원경좀내놔":

				if(DateCheck(2017,0,0))
				{

					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);
					// Both counters for furniture index 18 go up by one; then category 5's text is
					// refreshed and the count saved. Achievement 43 is awarded only when furniture
					// index 3 has a count of exactly one.
					MainPublisher.me.Furniture_Have_Quantoty[18] +=1;
					MainPublisher.me.Furniture_Possible_Quantoty[18] +=1;
					Interior_Item_Category.me.TextUpdate(5);

					IxveRoData.Save_Furniture_count(18,true);

					if(MainPublisher.me.Furniture_Have_Quantoty[3] == 1)
					{
						MainPublisher.me.AM.Arch_Get(43);
					}

					MainPublisher.me.PopupAllClose();
				}
				else
				{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}

				break;

			case "FLEEMARKET":

				if(DateCheck(0,0, 0))
				{
					SoundManager.me.Congretu();
					PlayerPrefs.SetInt(Checksum_Drip, 1);

					MainPublisher.me.PopupAllClose();
					MainPublisher.me.Sale();
				}
				else
				{
					SoundManager.me.Cancel();
					Old.SetActive(false);
					Old.SetActive(true);
				}

				break;

			// These codes and the long list below only show the Old message.
			case "COFFEE12":
			case "CHINESE12":
			case "PIZZA12":
			case "SUSHI12":
			case "STEAK12":

				SoundManager.me.Cancel();
				Old.SetActive(false);
				Old.SetActive(true);
				break;

			case "NOVCOFFEE":
			case "NOVCHINESE":
			case "NOVPIZZA":
			case "11월의짜짜짜장":
			case "10월엔피자10판":
			case "NOVOBERFEST":
			case "11월학센":
			case "11회":
			case "NOVSUSHI":
			case "NOVSTEAK":
			case "11월의회식":

				SoundManager.me.Cancel();
				Old.SetActive(false);
				Old.SetActive(true);
				break;

			case "원사운드웹툰은코미카":
			case "999PANDAS":
			case "OCTOBERCHINESE":
			case "GIFTMEAL":
			case "GIFTCHINESEFOOD":
			case "THANKYOU":
			case "나는짜장면":
			case "회식의기본":
			case "PIZZAUPDATE":
			case "PPPIZZA":
			case "THANKYOUPIZZA":
			case "개나소나게임개발":
			case "업데이트핏자":
			case "바빠서죄송합니다":
			case "FISHLOVER":
			case "CHOBOB":
			case "아트덕의회사랑":
			case "ILIKESUSHI":
			case "SUSHILOVER":
			case "SUPERINDIE":
			case "RESPECT":
			case "BEERBEAR":
			case "GIFTHAXEN":
			case "HAPPYHOUR":
			case "학센매니아너드독":
			case "10월의커피":
			case "BEEFLOVER":
			case "GIFTBEEF":
			case "BESTFOOD":
			case "BEEFBEEF":
			case "GOOGLECOFFEE":
			case "STARBOOKS":
			case "OCTOBERCOFFEE":
			case "BMERICANO":
			case "GIFTCOFFEE":
			case "COFFEEMANIA":
			case "상담완료":
			case "감사합니다고갱님":
			case "커피정도야":
			case "제가쏩니다":
			case "이정도는괜찮아요":
			case "맛있는소고기":
			case "글로벌출시축하":
			case "소고기는진리":
			case "유저님힘내세요":
			case "믿고하는문틈":
			case "인디개발사문틈":
			case "데브카우의살점":
			case "얼룩소는원래흰색이다":
			case "드디어클라우드저장":
			case "싸구려커피":
			case "자스커피":
			case "수타벅수커피":
			case "커피뷘커피":
			case "폴바쉣커피":
			case "아메리카노VS라떼":
			case "역시프라푸치노":
			case "코피조심":
			case "6월의커피":
			case "짜라짜라짜짜짜":
			case "탕수육VS깐풍기":
			case "단무지VS짜사이":
			case "북경오리VS북경반점":
			case "피자내놔":
			case "6월의피자":
			case "마음쫙피자":
			case "고대기로머리피자":
			case "학센내놔":
			case "힘내세요!":
			case "더이상의버그는네이버":
			case "회는역시우럭":
			case "날로먹는회":
			case "회는역시동해안":
			case "초밥장인토나리":
			case "간장이나초장이냐":
			case "게장은왜없니":
			case "하하하하한우":
			case "소처럼일하고소고기먹기":
			case "해운대암소갈비":
			case "소고기는사리원":
			case "내가젖소":
			case "누렁소VS검은소":
			case "육우VS한우":
			case "장관상탄카툰999":
			case "콘진원은사랑입니다":
			case "복잡할땐짬짜면":
			case "광어반우럭반":
			case "홍길동님감사합니다":
			case "이몽룡의나무위키":
			case "성춘향님감사합니다":
			case "한우일까학센일까":
			case "학센일까한우일까":
			case "최고의템학센":
			case "도미노VS파파존스":
			case "돗자리피자":
			case "짜장VS짬뽕":
			case "커피는아이스":
			case "커피브레이크":
			case "따스한아이스아메리카노":
			case "갸라멜마키아토":
			case "커피는역시테라로사":
			case "드립엔역시커피지":
			case "짜증날땐짜장면":
			case "일요일엔짜장면":
			case "짜증내지말고짜장면":
			case "신속배달은짜장면":
			case "짬뽕보단짜장면":
			case "업데이트보상피자":
			case "피자는역시1인1판":
			case "옥토버페스트가고싶다":
			case "회식은역시회지":
			case "낼름낼름회한접시":
			case "회야말로회식":
			case "사시미보단회":
			case "육회는회회회회회회":
			case "회식의끝판왕한우":
			case "내사랑한우":
			case "한우먹고뿅갔음":
			case "소고기사묵겠지":
			case "쌍붓모드완전강화":
			case "아주그냥막그냥1억원씩막그냥":
			case "리뷰넘나감사한것":
			case "세명만추천하자":
			case "초미녀심청":
			case "30%확보!":
			case "아주그냥막그냥30%":
			case "자산30%증가지말입니다":
			case "3명추천하고30%":
			case "30만명돌파기원30%":
			case "세계정복하고만다":
			case "카툰999백만기원":
			case "중고장터소환1":
			case "던전999꿀잼":
			case "문틈게임완전대박":
			case "해외여행실패보상":
			case "한우먹고힘내보세":
			case "유니티는사랑입니다":
			case "권상우뺨때리는꽃미남전우치":
			case "미남작가원사운드!":
			case "농구의신워니!":
			case "엉덩국님만기전역축하":
			case "중년기사김봉식영원하라!":
			case "딩고프렌즈넘나귀여운것!":
			case "두둠치가아니라도톰치입니다!":
			case "두뇌웹툰최강자마사토끼!":
			case "피해의식의미남보컬크로커다일!":
			case "소소한하루넘나달달한것!":
			case "버프스튜디오짱짱맨!":
			case "간지아티스트우쿤!":
			case "냥냐라냥냥냥냥!":
			case "쿠아아앙빅베어좀받아!":
			case "던전에왜왔니도꿀잼이라고!":
			case "스타2스승현세형!":
			case "웹툰비지니스는워니프레임!":
			case "일해라원사운드!":
			case "비운의상급생임꺽정!":
			case "앙큼토끼바닐라!":
			case "대세펭귄은이제주디!":
			case "조만간코인공주가습격한다!":
			case "세계정복은오유인과함께":
			case "세계정복빼고다잘하는루리인!":
			case "인디개발은인디라와함께":
			case "거물커뮤니티스마게":
				SoundManager.me.Cancel();
				Old.SetActive(false);
				Old.SetActive(true);
				break;

			// This code and the next two set no key, so they work every time they are entered.
			case "회복":

				SoundManager.me.Congretu();
				MainPublisher.me.Resetting();
				MainPublisher.me.PopupAllClose();

				break;

			case "나만알자12341231356":
				
				SoundManager.me.Congretu();
				// The m suffix makes this a decimal literal; no built-in integer type can hold
				// this many digits.
				MainPublisher.me.GetGold(999999999999999999999990000m);
				MainPublisher.me.PopupAllClose();

				break;

			case "크리스탈제로":

				SoundManager.me.Congretu();
				// Passing the negated balance brings the crystal count to zero.
				MainPublisher.me.GetCrystal(-MainPublisher.me.Crystal);
				MainPublisher.me.PopupAllClose();
				
				break;

			case "좋아요회복만만":

				SoundManager.me.Congretu();
				PlayerPrefs.SetInt(Checksum_Drip, 1);

				// Honor is set to zero first, so the old balance is discarded before GetHonor
				// runs.
				MainPublisher.me.Honor = 0;
				MainPublisher.me.GetHonor(10000	, true);

				MainPublisher.me.PopupAllClose();

				MainPublisher.me.DoubleMode = true;
				MainPublisher.me.FiverModeStart(30f, false);
				break;

			case "좋아요오만으루":

				SoundManager.me.Congretu();
				PlayerPrefs.SetInt(Checksum_Drip, 1);

				MainPublisher.me.Honor = 0;
				MainPublisher.me.GetHonor(50000	, true);

				MainPublisher.me.PopupAllClose();

				MainPublisher.me.DoubleMode = true;
				MainPublisher.me.FiverModeStart(30f, false);
				break;

			// Unrecognised text: Nojam is turned off and on so it shows again even if it is
			// already visible.
			default:

				SoundManager.me.Cancel();
				Nojam.SetActive(false);
				Nojam.SetActive(true);

				break;
			}
		}
		else
		{
				SoundManager.me.Cancel();

				AlreadyUsed.SetActive(false);
				AlreadyUsed.SetActive(true);
		}
	}


	/// <summary>
	/// A zero in any argument matches any value for that part of the local date. Example:
	/// DateCheck(0,0,0) is always true; DateCheck(Y,0,0) is true only during year Y;
	/// DateCheck(0,5,1) is true only on the first day of the fifth month. Each part reads
	/// DateTime.Now separately.
	/// </summary>
	public bool DateCheck(int Year, int Month, int Day)
	{
		if(Year == 0 || Year == DateTime.Now.Year)
		{
			if(Month == 0 || Month == DateTime.Now.Month)
			{
				if(Day == 0 || DateTime.Now.Day == Day)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{	
				return false;
			}
		}		
		else
		{	
			return false;
		}
	
	}

	/// <summary>
	/// Parses the Checksum_Drip field, not the Code argument, and compares it with a value built
	/// from today's local year y, month m and day d, Person_Count, and each CrystalGetValue entry
	/// in turn. The first index that matches is stored in RestoreNumber. A code therefore matches
	/// only on the day it was made and only for the same Person_Count.
	/// </summary>
	public bool CodeCheck(string Code)
	{
		int y = DateTime.Now.Year;
		int m = DateTime.Now.Month;
		int d = DateTime.Now.Day;

		int AlphaLink = 137;

		RestoreNumber = 0;
		// Logs the expected value for index 3, using 47 and 1 in place of the Person_Count terms.
		// With Person_Count = 1, (48 - 1) gives 47 and the last term is 1 × value, so the log
		// equals the index-3 value tested below.
		Debug.Log(y * (y + m) + (y*d) + (d * IxveRoData.CrystalGetValue[3]) + m + d + (AlphaLink * d * m) + (AlphaLink * m * IxveRoData.CrystalGetValue[3]) + (47 *m *d) +(1 *IxveRoData.CrystalGetValue[3]));

		int Input;
		// Text that is not a number, or a number outside the int range, fails before the loop.
		// Leading zeros are dropped by parsing, so "00" followed by digits is compared as the
		// plain number.
		if(!int.TryParse(Checksum_Drip, out Input))
		{
			return false;
		}

		for(int i = 0 ;	i < IxveRoData.CrystalGetValue.Length ; i ++)
		{
			if(Input == y * (y + m) + (y*d) + (d * IxveRoData.CrystalGetValue[i]) + m + d + (AlphaLink * d * m) + (AlphaLink * m * IxveRoData.CrystalGetValue[i]) + ((48 - MainPublisher.me.Person_Count) *m *d) + (MainPublisher.me.Person_Count *IxveRoData.CrystalGetValue[i]))
			{
				RestoreNumber = i;
				return true;
			}else{
				Debug.Log("안맞음.");
			}

		}

		return false;
	}


	/// <summary>
	/// One-time reward: the TutoTutoFin key becomes 1 on the first claim, and later calls do
	/// nothing.
	/// </summary>
	public void TutoFin()
	{
		if(PlayerPrefs.GetInt("TutoTutoFin", 0) == 0)
		{
			SoundManager.me.Congretu();
			PlayerPrefs.SetInt("TutoTutoFin",1);
			MainPublisher.me.GetGold(9990000);
			MainPublisher.me.PopupAllClose();
		}
	}


	//세이브 로드 부분

	public GameObject Save_Window, Load_Window ,Save_Fin, No_Data,Login_forSave_Btn, Save_Btn, Login_forLoad_Btn, Load_Btn, Waiting; 
	public UILabel   Wait_label;

	/// <summary>
	/// Shows either the login button or the save button depending on whether the game service is
	/// connected right now, then opens the save window.
	/// </summary>
	public void OpenSave()
	{

		if(UM_GameServiceManager.instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			Login_forSave_Btn.SetActive(true);
			Save_Btn.SetActive(false);
		}
		else
		{
			Login_forSave_Btn.SetActive(false);
			Save_Btn.SetActive(true);
		}

		MainPublisher.me.Popup( Save_Window , true);
    }

	public void OpenLoad()
	{
		if(UM_GameServiceManager.instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			Login_forLoad_Btn.SetActive(true);
			Load_Btn.SetActive(false);
		}
		else
		{
			Login_forLoad_Btn.SetActive(false);
			Load_Btn.SetActive(true);
		}

		// Hides any no-data notice left over from an earlier load attempt.
		No_Data.SetActive(false);

		MainPublisher.me.Popup( Load_Window , true);
	}

	/// <summary>
	/// Android and iPhone take the same path; on any other platform nothing happens and no waiting
	/// indicator appears. Waiting is turned off and on so its enable handlers run again.
	/// </summary>
	public void CloudSave()
	{

		if(Application.platform == RuntimePlatform.Android)
		{
			Waiting.SetActive(false);
			Waiting.SetActive(true);
			GoogleSavedGames.Instance.Data_Merge();
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Waiting.SetActive(false);
			Waiting.SetActive(true);
			GoogleSavedGames.Instance.Data_Merge();
		}
	}

	/// <summary>
	/// Works like CloudSave but calls the load side instead.
	/// </summary>
	public void CloudLoad()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			Waiting.SetActive(false);
			Waiting.SetActive(true);
			GoogleSavedGames.Instance.Merged_Data_Load();
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Waiting.SetActive(false);
			Waiting.SetActive(true);
			GoogleSavedGames.Instance.Merged_Data_Load();
		}
	}

	public void Close()
	{
		MainPublisher.me.Popup(null, false);
	}

	/// <summary>
	/// Asks for a connection, then reads the state straight away. Whatever the state is at that
	/// moment decides whether the login buttons or the save and load buttons show in both windows.
	/// </summary>
	public void Init()
	{
		if(UM_GameServiceManager.instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			UM_GameServiceManager.Instance.Connect();
		}
		if(UM_GameServiceManager.instance.ConnectionSate != UM_ConnectionState.CONNECTED)
		{
			Login_forLoad_Btn.SetActive(true);
			Login_forSave_Btn.SetActive(true);
			Load_Btn.SetActive(false);
			Save_Btn.SetActive(false);

		}
		else
		{
			Login_forLoad_Btn.SetActive(false);
			Login_forSave_Btn.SetActive(false);
			Load_Btn.SetActive(true);
			Save_Btn.SetActive(true);
		}
	}
	
	/// <summary>
	/// Loads the merged cloud data directly, with neither the platform check nor the waiting
	/// indicator that CloudLoad uses.
	/// </summary>
	public void Ftech()
	{
		GoogleSavedGames.Instance.Merged_Data_Load();
	}

}
