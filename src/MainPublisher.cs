/*
 * Runs the main scene of a clicker game about a comics studio. It holds the three currencies, the
 * HP gauge that taps fill and that opens events when full, fever mode, furniture and wall
 * placement, and a stack of popup windows. Awake publishes the instance in me and numbers
 * cartoonists and places, then IxveRoData.Load restores saved values, and Start refreshes labels
 * and schedules periodic saving. Update drains or fills HP, picks random chats and events, and
 * sends Escape into Popup(null, false). Popup ends whichever placement mode flag is set before it
 * opens or closes any window.
 */
using UnityEngine;
using System;

public class MainPublisher : MonoBehaviour {
    //* SOCIAL COLONY */
    public int[] Colony_Company;
    /// <summary>
    /// Perk flags read by ColonyCheck with Category 1; only indexes 0 to 3 change any value, while
    /// 4 and 5 are accepted but do nothing.
    /// </summary>
    public int[] Colony_Country;

    /* BILLING */
    public bool PREMIUM;

    /* GAMESTATE */
    public GameState GS;

    /// <summary>
    /// Awake and AllUnlock unlock entries 0 through IxveRoData.Lock_Lv inclusive, so the array
    /// needs at least Lock_Lv + 1 entries or those loops run past its end.
    /// </summary>
    public Tap_button[] Lock_Taps;
    public HonorLock Lock_window;

    /// <summary>
    /// Set in Awake; code in this class reaches shared state through it, so it is only usable after
    /// this component's Awake has run.
    /// </summary>
    public static MainPublisher me;

    public ComicsType Now_decimal_Speed_Type;
    public ComicsType Now_decimal_Value_Type;
    public ComicsType Need_Type;

    /// <summary>
    /// Passed back to Personal_Item_Category.me.TextUpdate when item giving ends, so it must hold
    /// the category whose counts changed.
    /// </summary>
    public int Selected_P_Item_Category;
    public int Selected_P_Item_Number;
    /// <summary>
    /// Also works as a slot-content code: below 100 it is a cartoonist index, 100 marks an empty
    /// slot (Eraser_Ready sets it), and 100 plus a number names a furniture piece, as FindFurniture
    /// builds it.
    /// </summary>
    public int Selected_Person_Number;
    /// <summary>
    /// Popup reads these two when a move is cancelled: Origin_Direction is put back onto
    /// Selected_Place_Number, or the cartoonist is put back into Origin_Place_Number.
    /// </summary>
    public int Origin_Direction;
    public int Origin_Place_Number;
    public int Selected_Place_Number;

    /* UPDATE VALUE */
    // HP
    public float HP = 1000;
    /// <summary>
    /// Raised by 500 for each placed ground item 20 or wall item 19; Click clamps HP to it, and
    /// Update uses it to scale the fever bar.
    /// </summary>
    public float HP_MAX = 1000;

    /// <summary>
    /// Maximun_Place bounds every loop over Place and also FindEmpty; NewHouse sets it from
    /// IxveRoData.Possible_PlaceNumber for the level held in Place_Lv.
    /// </summary>
    public int Place_Lv = 1;
    public int Maximun_Place = 4; // 갯수
    /// <summary>
    /// Lowered by one on each hire in Name_Accept, on each Move_Fin, and once per place in
    /// Resetting.
    /// </summary>
    public int Possible_Place = 4; // 배치가능 갯수

	/// <summary>
	/// Indexed [category, item] in a 6 by 16 grid; Name_Accept adds one of item [1, 1] to both the
	/// owned and the placeable count on every hire.
	/// </summary>
	public int[,] Personal_Item_Have_Quantoty = new int[6, 16];    // 보유 개인 템 종류 및 개수
    public int[,] Personal_Item_Possible_Quantoty = new int[6, 16];    // 배치 가능 개인템 종류 및 개수

	/// <summary>
	/// Indexed by ground-furniture number, 0 to 19; FindFurniture scans down only to index 1, so
	/// index 0 is never picked as a best piece.
	/// </summary>
	public int[] Furniture_Have_Quantoty = new int[20];    // 보유 가구 종류 및 개수
    public int[] Furniture_Possible_Quantoty = new int[20];    // 배치 가능 가구 종류 및 개수

    /// <summary>
    /// Same layout as the ground arrays but for wall furniture; FindFurniture falls back to these
    /// when no ground piece is owned.
    /// </summary>
    public int[] Furniture_Wall_Have_Quantoty = new int[20];    // 보유 벽가구 종류 및 개수
    public int[] Furniture_Wall_Possible_Quantoty = new int[20];    // 배치 가능 벽가구 종류 및 개수

    /// <summary>
    /// Scene-assigned wall groups; Wall_Setting copies one to four of them into Wall at offsets 0,
    /// 8, 16 and 24, chosen by the place level.
    /// </summary>
    public Wall[] Wall_Gruop_000;
    public Wall[] Wall_Gruop_001;
    public Wall[] Wall_Gruop_002;
    public Wall[] Wall_Gruop_003;
    public Wall[] Wall_Gruop_004;
    public Wall[] Wall_Gruop_005;
    public Wall[] Wall_Gruop_006;
    public Wall[] Wall_Gruop_007;
    public Wall[] Wall_Gruop_008;
    public Wall[] Wall_Gruop_009;
    public Wall[] Wall_Gruop_010;
    public Wall[] Wall_Gruop_011;
    public Wall[] Wall_Gruop_012;
    public Wall[] Wall_Gruop_013;
    public Wall[] Wall_Gruop_014;
    public Wall[] Wall_Gruop_015;
    public Wall[] Wall_Gruop_016;
    public Wall[] Wall_Gruop_017;
    public Wall[] Wall_Gruop_018;
    public Wall[] Wall_Gruop_019;
    /// <summary>
    /// The live wall slots for the current level; entries that the level does not use stay null, so
    /// every loop over Wall checks for null first.
    /// </summary>
    public Wall[] Wall = new Wall[50];

    /// <summary>
    /// Awake writes a number into every one of the 50 entries and Ground_Change calls GroundSetting
    /// on each, so all 50 must be assigned in the scene, not just the first Maximun_Place.
    /// </summary>
    public Place[] Place = new Place[50];

    /// <summary>
    /// Number of hired cartoonists; loops treat indexes 0 to Person_Count - 1 as hired, and
    /// HonorCheck uses the value itself as the index of the next cartoonist whose honor requirement
    /// is tested.
    /// </summary>
    public int Person_Count = 0;

    /// <summary>
    /// Decimal keeps large late-game amounts exact; GetGold caps gold at 28 nines, while GetHonor
    /// and GetCrystal cap at 24 nines.
    /// </summary>
    public decimal Gold = 0;
    public decimal Crystal = 0;
    public decimal Honor = 0;

    public decimal NeedHonor = 0;

    public int Ground_Number;
    public int Ground_Lv;
    public int Wall_Number;
    public int Wall_Lv;

    /// <summary>
    /// HP added per tap outside fever mode; Click clamps the sum to HP_MAX.
    /// </summary>
    public float perClickFire = 1;

    /// <summary>
    /// HP removed per second by Update. The furniture methods set it to -1 once HP_MAX passes 1000,
    /// so the same subtraction then adds one HP per second.
    /// </summary>
    public float perHeal;

    public float Critical_Per = 0;

    /// <summary>
    /// Seconds of play since the last random chat; Update resets it each time it passes 2.
    /// </summary>
    public float PlayTime = 0.0f;

    public float ClickSpeed = 1.0f;
    public float WorkSpeed = 1.0f;
    /// <summary>
    /// default_fiver_time is the base fever length; Max_Fiver_Time is the length of the fever now
    /// running, and Update divides the remaining Fiver_Time by it to draw the bar.
    /// </summary>
    public float default_fiver_time = 10.0f;
    public float Max_Fiver_Time = 10.0f;

    /// <summary>
    /// Percent chances out of 100 that EventStart opens a bad or a good event; the roll also passes
    /// when it is below 20, so neither chance falls under 20 percent.
    /// </summary>
    public int Luck_Bad = 50;
    public int Luck_Good = 50;

    /// <summary>
    /// Multipliers that ColonyCheck raises: Double_Work scales GetDPS, Double_Fiver scales fever
    /// length, and the others are set there for the cartoonists' own calculations.
    /// </summary>
    public float Double_Click = 1f;
    public decimal Double_Pay = 1;
    public float Double_Work = 1f;
    public float Double_Critical = 1f;
    public float Double_Fiver = 1f;
    public float Double_Honor = 1f;

    /// <summary>
    /// Price multipliers; ColonyCheck lowers each one to 0.9 when its perk is owned.
    /// </summary>
    public decimal Upgrade_Discount = 1;
    public decimal Furniture_Discount = 1;
    public decimal Personal_Discount = 1;
    public decimal Action_Discount = 1;

    public decimal[] Action_Count = new decimal[10];

    /// <summary>
    /// Counts 2-second chat ticks in Update; at 90, which is 180 seconds of play at normal speed,
    /// Update tries a random event.
    /// </summary>
    public int Event_Count = 0;

    /// <summary>
    /// Changed by 0.1 for each placed wall item 16 (EventPerGet) or wall item 15 (EventPerLoss).
    /// </summary>
    public decimal EventPerGet = 1;
    public decimal EventPerLoss = 1;

    /// <summary>
    /// Percent scales where 100 means no change: FoodTimePer multiplies the length of a fever that
    /// food starts in FiverModeStart, and FoodPricePer drops by 2 per wall item 17 and by 10 with
    /// country perk 3.
    /// </summary>
    public int FoodPricePer = 100;
    public float FoodTimePer = 100f;

    public UISlider slider_HP;

    public UILabel label_HP;
    public UILabel label_HP_heal;
    public UILabel label_Crystal;
    public UILabel label_Crystal_Plus;
    public UILabel label_Honor;
    public UILabel label_Honor_Plus;
    public UILabel label_Gold;
    public UILabel label_Gold_Plus;

    /* WINDOW */
    public Popup_Person popup_Person_window;
    public Popup_Lock_Person popup_Lock_Person_window;

    public GameObject popup_CrystalNeed;
    public GameObject popup_HonorNeed;
    public GameObject popup_PlaceNeed;
    public GameObject popup_HPNeed;
    public GameObject window_Crystal_Charge;
    public GameObject window_FoodTruck;
    public GameObject window_Option;
    public GameObject popup_MoveReady;
    public GameObject popup_GiveItemToPerson;
    public GameObject popup_Furniture_to_Ground;
    public GameObject popup_Furniture_to_Wall;
    public GameObject popup_Earaser;
    public GameObject popup_PersonNeed;
    public GameObject popup_GoldNeed;
    public GameObject popup_Buy_First;
	public GameObject popup_Warning_Need_Before_Upgrade;
    public GameObject popup_Warning_AlreadyBuy;
    public GameObject popup_Warning_Select;
    public GameObject popup_DirectionReady;
    public GameObject popup_Warning_MaxLevel;
    public GameObject popup_NeedCompany;
    public GameObject Window_Arch;

    public Persol_Item_Popup persol_Item_Popup;
    public Cartoonist[] cartoonists;
    public Character[] charaters;

    public GameObject[] Tap_windows;
    // 타 윈도우....
    public int Popup_count = 0;
    /// <summary>
    /// Needs at least 10 slots, because Popup writes up to index 9.
    /// </summary>
    public GameObject[] Popup_Window;
    public GameObject popup_Naming_Window;

    // 이름 정하기...
    public UIInput default_name;
    public UILabel who;
    public UILabel label_Naming;
    
    /* 사전 작업 */
    public bool Eraser_mode = false;
    public bool Furniture_Moving = false;
    public bool Item_Setting = false;
    public bool Naming = false;
    public bool Moving = false;
    public bool Directioning = false;

    /* 미리 잡아놔야하는 대상들 */
    public GameObject ClickerGround;
    public GameObject Direction_Arrow;


    /* Action 관련 */
    public bool FiverMode = false;
    /// <summary>
    /// Fiver_Per is a percent added to the default fever length, and Add_Fiver_Time is the seconds
    /// that placed furniture adds to it.
    /// </summary>
    public float Fiver_Per = 0;
    public float Add_Fiver_Time = 0;
    public float Fiver_Time = 0;
    public GameObject FiverMSG;
    public GameObject FiverMSG_Cho;
    public ActionPopup actionPopup;

    /* EVENT 관련 */
    public EventPopup eventPopup;
    public EventResultWindow eventResult;

    /// <summary>
    /// Event_Number is the event that EventStart passes to eventPopup; 0 is the full-HP event.
    /// </summary>
    public int Event_Number = 0;
    public float Event_time = 0;



    /// <summary>
    /// Filled by FindFurniture: category 1 for ground furniture, 2 for wall furniture, 0 when
    /// nothing is owned, plus that piece's number, localized name and slot.
    /// </summary>
    public int Event_Item_Category;
    public int Event_Item_Number;
    public decimal Event_value;
    public int Event_value_INT;

    public string Event_Item_Name;
    public int Event_Place;
    /* UI관련 */
    public UILabel DPS_label;
    public UILabel FiverTime_label;
    public GameObject Flash;
    public GameObject AlramforCartoonist;
    public GameObject FirstFreeFood;
    public TalkingWindow TW;
    public ArchievementManager AM;

    /// <summary>
    /// While true, Update does not start the full-HP event or random events; any tap clears it
    /// through Wakeup.
    /// </summary>
    public bool Sleep = false;
    public GameObject Sleepmode_label;

    /* 튜토리얼 관련 */

    private int TutoLength;
    public GameObject Seolmun;

    /// <summary>
    /// imsi holds the Person_Count that HonorCheck last handled, so the hire prompt for one
    /// cartoonist does not fire again on later honor updates; its start value of 4444 does not
    /// match an ordinary count.
    /// </summary>
    public bool HumanEvent;
    public int imsi = 4444;

    public GameObject ReviewWindow;
    public GameObject Popup_QUIT;

    /// <summary>
    /// Set by ClicktoTitle and GoToEnding so a second tap during the 1.5-second fade does not queue
    /// another scene change.
    /// </summary>
    public bool Going = false;
    public GameObject FadeOut;

    /// <summary>
    /// Empty; Unity creates MonoBehaviours itself, so all setup lives in Awake and Start.
    /// </summary>
    public MainPublisher()
    {

    }


    /* 상수 */
    private float max_ground = 3;

    /// <summary>
    /// Which ground section is shown, 0 to 3; each step moves MainGround by -9.5 on x and -5 on y.
    /// </summary>
    public float Ground_Position;

    public GameObject MainGround;

    public GameObject BTN_right;
    public GameObject BTN_left;

    /*네가추 */

    public GameObject AskNewCartoon;    // 웹툰작가 다음편 나오는 팝업

    public UILabel now_cartoon_label; // 네컷만화 몇화까지 연재했는지


    public UILabel Get_crystal_count_label;   // 네컷 연재로 몇면을 얻었는지 표시.
    public UILabel now_cartoonist_label;    // 웹툰작가가 어떤 작품이 몇화 나왔는지 표시할 라벨.

    /// <summary>
    /// The cartoonist's Level, captured by NewCartoon before RealNewCartoon resets it to 1;
    /// Name_Accept grants that many crystals.
    /// </summary>
    private int Imsi_count;

    public UILabel Warning_thousand;    // 연재가 천화가 아닐 경우 주의 라벨

    public Tap_button[] mainFiveTaps;

    /* CARTOON 관련 */

    private int Event_Before;
    private int Event_Now;

    /// <summary>
    /// When true, Click still fills HP but skips each cartoonist's Click and shows Popup_DB_Warning
    /// instead.
    /// </summary>
    public bool DB_Mode;
    public GameObject Popup_DB_Warning;

    private RaycastHit hit;
    private Ray ray;

    /// <summary>
    /// Taps counted while Honor is below 1500; at 100, Click opens tab 0 and resets it.
    /// </summary>
    public int YunksokCount = 0;

    /// <summary>
    /// Once true, the 100-tap auto-open of tab 0 in Click stops.
    /// </summary>
    public bool Now_Cartoon = false;
    /// <summary>
    /// Episode count a series must reach before RealNewCartoon accepts a new one, indexed by
    /// Total_toon_count; NewCartoon uses the last entry for counts of 7 and above.
    /// </summary>
    private int[] needComic = { 999, 999, 9999, 99999, 999999, 9999999, 99999999, 999999999 }; // 연재수 (999,999,9999,99999,999999,9999999,99999999,999999999)
    /// <summary>
    /// Set in NewCartoon and read in RealNewCartoon, so NewCartoon must run first for each
    /// cartoonist.
    /// </summary>
    private int target_need = 999;

    /// <summary>
    /// The genres that the current ground and wallpaper boost; a number outside 0 to 14 leaves the
    /// previous genre in place.
    /// </summary>
    private ComicsType Check_T = ComicsType.None;
    private ComicsType Check_T_two = ComicsType.None;

    /* TAP 관련 */
    public int Tap_count = 0;

    /* 나중에 필요한 것 */
    public bool ActionWaiting = false;
    public GameObject REFUND_PANEL;
    public UILabel NAME;
    public UILabel REFUND_LABEL;
    public UILabel DATA_LABEL;

    public GameObject twiceEvent;
    public GameObject normalCrystal;
    public GameObject Package_Popup;

    public GameObject Popup_Warning_Fooding;

    /// <summary>
    /// True between NameOpen and Name_Accept, which then hires a new cartoonist. RealNewCartoon
    /// leaves it false, so the same dialog instead grants the crystals for finishing a series.
    /// </summary>
    private bool NewPersoning;

    public int TestINT = 1;

    /// <summary>
    /// On pause, schedules three local reminders; on resume, cancels them all, so they fire only
    /// while the app stays in the background.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
		if (pauseStatus) 
		{
            // Clears earlier reminders first so that repeated pauses do not stack copies.
            UM_Notifications.me.CancelAll();
            // Each text comes from a localization key Push_ plus a random zero-padded number from
            // 000 to 009, since Random.Range with int bounds excludes the maximum; the delays are
            // 36000, 82800 and 259200 seconds, that is 10, 23 and 72 hours.
            UM_Notifications.me.Noti(Localization.Get(string.Format("Push_{0:000}", UnityEngine.Random.Range(0,10))), 36000);
            UM_Notifications.me.Noti(Localization.Get(string.Format("Push_{0:000}", UnityEngine.Random.Range(0,10))), 82800);
            UM_Notifications.me.Noti(Localization.Get(string.Format("Push_{0:000}", UnityEngine.Random.Range(0, 10))), 259200);
        }
		else {
            UM_Notifications.me.CancelAll();
        }
    }

    /*타임조절*/
    public void TimeChange()
    {
        // Toggles game speed between 1x and 10x; any other timeScale value is set back to 1x.
        if(Time.timeScale == 1f)
        {
            Time.timeScale = 10f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }

    public void Awake()
    {
        // Caps the frame rate at 30 and keeps the screen awake, because the game advances while
        // the player only watches.
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Publishes the instance before any loop below, since code that runs from here reads
        // MainPublisher.me.
        me = this;

        // Gives each cartoonist its array index before Data_caculate, so its calculation works on
        // its own slot.
        for (int i = 0; i < cartoonists.Length; i++)
        {
            cartoonists[i].Cartoonist_Number = i;
            cartoonists[i].Data_caculate();
        }

        for (int i = 0; i < Place.Length; i++)
        {
            Place[i].Place_Number = i;
        }

        // Zeroes these totals before IxveRoData.Load so they do not keep the 1.0 values they are
        // declared with.
        ClickSpeed = 0;
        WorkSpeed = 0;
        Critical_Per = 0;
        IxveRoData.Load();
        // Runs after Load because Tap_Change reads IxveRoData.IAP_Crystal; it shows tab 0 with tab
        // 3 parked off screen.
        Tap_Change(0);
        Debug.Log(IxveRoData.Lock_Lv + "LockLV");
        // Inclusive loop: with Lock_Lv 2, tabs 0, 1 and 2 are unlocked.
        for (int i = 0; i <= IxveRoData.Lock_Lv; i++)
        {
            me.Lock_Taps[i].UnLock = true;
            me.Lock_Taps[i].Lock.SetActive(false);
        }
        Debug.Log(IxveRoData.Tutorial_LV);
        // On a fresh save, with no tutorial step done, shows the person at Place 0.
        if (IxveRoData.Tutorial_LV == 0)
        {
            Place[0].Person_Set.SetActive(true);
        }
    }
    // Use this for initialization
    void Start()
    {
        // Must be set before Honor_Update below, because Honor_Update calls HonorCheck, which
        // compares against this length.
        TutoLength = TW.Tutorial_Events.Length;
        Gold_Update();
        Honor_Update();
        Crystal_Update();
        // The play count is stored as a string; OpenBanner reads it to decide on ads and banners.
        IxveRoData.PlayCount++;
        PlayerPrefs.SetString("PlayCount", IxveRoData.PlayCount+"");

        // Loading.me is null when this scene starts without the loading scene, so the
        // end-of-loading coroutine is only started when one exists.
        if(Loading.me != null)
        {
            Loading.me.StartCoroutine("Loading_End");
        }

        SoundManager.me.BGM_Playing();

        // Story number 0 means no story; the upper check keeps the saved index inside TW.Storys.
        if (PlayerPrefs.GetInt("Story_Number", 0) != 0 && PlayerPrefs.GetInt("Story_Number", 0) < TW.Storys.Length)
        {
            TW.Storys[PlayerPrefs.GetInt("Story_Number", 0)].Last_Item.SetActive(true);
        }

        // The value from AD_timer slot (0, 9) is treated as seconds since TenSecSave last saved
        // that slot; more than 3600 opens the offline-earnings window.
        if (AD_timer.GetRemainCount_Sec(0, 9) > 3600)
        {
            Debug.Log("60분 넘게 안함.");
            OpenLongTimeWIndow();
        }

        OpenBanner();

        // Despite its name, TenSecSave first runs after 60 seconds and then every 60 seconds.
        InvokeRepeating ("TenSecSave", 60f, 60f);

		AppLovin.SetSdkKey ("YOUR_APPLOVIN_SDK_KEY");
        // Initializes the AppLovin SDK and preloads a rewarded and a normal interstitial so they
        // are ready when requested.
        AppLovin.InitializeSdk();
        AppLovin.LoadRewardedInterstitial ();
        AppLovin.PreloadInterstitial ();
        // The same IAP_Crystal value of 1 also turns on the every-seventh-tab ad in Tap_Change.
        if (IxveRoData.IAP_Crystal == 1)
        {
            UM_Ad.me.Banner_Bot();
        }
        
    }
    /* 이벤트 체크 */
    public void HonorCheck()
    {
        // Review prompts are skipped during fever; each branch that opens a prompt returns, so at
        // most one prompt or story starts per call.
        if (!FiverMode)
        {
            // The Review counter steps 0, 1, 2, 3 as Honor reaches 8500, 22000 and 150000;
            // GoReviewCartoon999 sets it to 999, which matches no branch.
            if (Honor >= 8500 && IxveRoData.Review == 0)
            {
                Popup(ReviewWindow, true);
                IxveRoData.Review++;
                PlayerPrefs.SetInt("Review", IxveRoData.Review);
                return;
            }
            else if (Honor >= 22000 && IxveRoData.Review == 1)
            {
                Popup(ReviewWindow, true);
                IxveRoData.Review++;
                PlayerPrefs.SetInt("Review", IxveRoData.Review);
                return;
            }
            else if (Honor >= 150000 && IxveRoData.Review == 2)
            {
                Popup(ReviewWindow, true);
                IxveRoData.Review++;
                PlayerPrefs.SetInt("Review", IxveRoData.Review);
                return;
            }
        }
        
		// Starts the next tutorial step once Honor reaches that step's threshold plus one, for
		// example 11 for a threshold of 10; setting GS to Pause stops Update from draining HP
		// during the scenario.
		if (IxveRoData.Tutorial_LV < TutoLength && Honor >= IxveRoData.Tutorial_honor[IxveRoData.Tutorial_LV] + 1) 
		{
            GS = GameState.Pause;
            TW.Tutorial_Events[IxveRoData.Tutorial_LV].Scenario_Number = IxveRoData.Tutorial_LV;
            TW.Tutorial_Events[IxveRoData.Tutorial_LV].EventStart();
            return;
        }
        else if (Person_Count == 0 && Honor == 1)
        {
            GS = GameState.Pause;
            TW.gameObject.SetActive(true);
            TW.Cartoonist_Events_A[Selected_Person_Number].Scenario_Number = Selected_Person_Number + 100;
            TW.Cartoonist_Events_A[Selected_Person_Number].EventStart();
            return;
        }
        else if (Person_Count < IxveRoData.ALLPlayerCount && Honor > IxveRoData.Cartoonist_Need_honor[Person_Count] + 1 && imsi != Person_Count)
        {
            Selected_Person_Number = Person_Count;
            imsi = Selected_Person_Number;
            HumanEvent = true;
            if (TW.Cartoonist_Events_A[Selected_Person_Number] != null)
            {
                GS = GameState.Pause;
                TW.Cartoonist_Events_A[Selected_Person_Number].Scenario_Number = Selected_Person_Number + 100;
                TW.Cartoonist_Events_A[Selected_Person_Number].EventStart();
                return;
            }
            else
            {
                cartoonists[Person_Count].OnClick();
            }
        }

        // Shows the package offer once at 3500 honor; Package 1 stops this check, and
        // Open_CrystalBuy_Window shows it again while Package is below 2.
        if (Honor >= 3500 && IxveRoData.Package == 0)
        {
            Popup(Package_Popup, true);
            IxveRoData.Package = 1;
            PlayerPrefs.SetInt("Package",IxveRoData.Package);
        }

    }

    /* 리뷰작가 999 */
    public void GoReviewCartoon999()
    {
        // Review 999 matches none of HonorCheck's counter steps, so no review prompt opens again.
        IxveRoData.Review = 999;
        PlayerPrefs.SetInt("Review",IxveRoData.Review);
		// Opens the store page on Android and iPhone only; on other platforms nothing opens, but
		// the window still closes.
		switch (Application.platform)
		{

		    //Roid
		    case RuntimePlatform.Android:
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp");
            break;

		    //iPhone
		    case RuntimePlatform.IPhonePlayer:
            Application.OpenURL("https://itunes.apple.com/app/id0000000001");
            break;
		}
        // Closes the top popup, which is the review window.
        Popup(null, false);
    }

    /* 리뷰 거절 */
    public void NoReview()
    {
        Popup(null, false);
    }

    /* Officer 리뷰 */
    public void GoReveiw()
    {
        // Opens the survey page and hides the Seolmun button, so it is offered once per scene
        // load.
        Application.OpenURL("https://survey.example/form");
        Seolmun.SetActive(false);
    }

    public void ClicktoTitle()
    {
        // The 1.5-second Invoke delay lets the sound and the FadeOut object play before the scene
        // changes.
        if(!Going)
        {
            SoundManager.me.Normal();
            SoundManager.me.Congretu();
            Invoke("GoTitle", 1.5f);
            Going = true;
            FadeOut.SetActive(true);
        }
    }

    public void GoTitle()
    {
        // Quits the application; no title scene is loaded here.
        Application.Quit();
    }

    public void GoToEnding()
    {
        if (!Going)
        {
            SoundManager.me.Normal();
            // Restores normal speed first, because Invoke counts scaled time: at the 10x speed
            // from TimeChange, the 1.5-second delay would last 0.15 seconds.
            Time.timeScale = 1f;
            SoundManager.me.Congretu();
            Invoke("GoEnding", 1.5f);
            Going = true;
            FadeOut.SetActive(true);
        }
    }

    public void GoEnding()
    {
        // Language 1 loads the Ending_JP scene, and every other language loads Ending.
        if (IxveRoData.Language == 1)
        {
            Application.LoadLevel("Ending_JP");
        }
        else
        {
            Application.LoadLevel("Ending");
        }
    }

    // 시나리오 끝남.
    public void ScenarioEnd()
    {
        // Resets the step so this scenario starts at its beginning the next time it runs.
        TW.now_scenario.NowStep = 0;
        TW.gameObject.SetActive(false);
        // Turning Flash off and then on makes Unity activate it again, replaying its effect even
        // if it was already active.
        Flash.SetActive(false);
        Flash.SetActive(true);
        // Only tutorial scenarios advance and save Tutorial_LV; GS returns to Play unless the
        // naming dialog is open, which keeps the game paused.
        if (TW.now_scenario.Tutorial)
        {
            IxveRoData.Tutorial_LV++;
            PlayerPrefs.SetInt("Tutorial_LV", IxveRoData.Tutorial_LV);
            if (!Naming)
            {
                Debug.Log("혹시 여기?");
                GS = GameState.Play;
            }
        }

        SoundManager.me.BGM_Playing();



    }

    // 주기적으로 저장하는 스크립트
    public void TenSecSave()
    {
        // Saves AD_timer slot (0, 9), which Start and OpenLongTimeWIndow read as elapsed time,
        // then counts one more play-time unit per call, one per minute given the repeat in Start.
        AD_timer.Save(0, 9);
        IxveRoData.PlayTime++;
        PlayerPrefs.SetString("PlayTime", IxveRoData.PlayTime + "");
        me.AM.Arch_Get(10);
        me.AM.Arch_Get(11);
    }

    /* 텍스트 업데이트 */
    public void TextUpdate()
    {
        // The {0:0} format rounds HP to a whole number, so 523.7 of 1000 shows as 524/1000.
        slider_HP.value = HP / HP_MAX;
        label_HP.text = string.Format("{0:0}/{1}", HP, HP_MAX);
    }

    /// <summary>
    /// Picks a random event: 1 to 23 once Honor passes 20000, otherwise 11 to 23, which gives only
    /// good events and sales, because Range's int maximum is exclusive. A draw equal to the last
    /// one is bumped by one, so 15 twice returns 16, and Event_Before changes only on a draw that
    /// was not a repeat.
    /// </summary>
    private int Final_EventNumber()
    {
        if (Honor > 20000)
        {
            Event_Now = UnityEngine.Random.Range(1, 24);
        }
        else
        {
            Event_Now = UnityEngine.Random.Range(11, 24);
        }

        if (Event_Now == Event_Before)
        {
            Event_Now++;
            if (Event_Now > 24)
            {
                Event_Before = 1;
                return Event_Now = 1;
            }
        }
        else
        {
            Event_Before = Event_Now;
        }

        return Event_Now;
    }

    void Update()
    {
        // Everything below except the Escape check runs only in Play; popups, events and placement
        // modes set another state and freeze HP, chats and fever time.
        if (GS == GameState.Play)
        {
            if (!FiverMode)
            {
                /* 체력 감소.. */
                PlayTime += Time.deltaTime;
                // HP falls by perHeal each second; with perHeal at -1 the same line raises HP by
                // one per second.
                HP -= Time.deltaTime * perHeal;

                if(HP <= 0f)
                {
                    HP = 0f;
                }

                // Full HP opens event 0, which sets GS to Event and halts this block until the
                // event closes.
                if (HP >= HP_MAX && !Sleep)
                {
                    EventStart(0);
                }

                // Every 2 seconds of play, one random hired cartoonist says a line.
                if (PlayTime > 2.0f)
                {
                    PlayTime = 0.0f;
                    // Random.Range with int bounds excludes Person_Count, so only hired
                    // cartoonists are picked; with no hires it returns 0.
                    int chracter_number = UnityEngine.Random.Range(0, Person_Count);
                    if (cartoonists[chracter_number].PC_Number == 0)
                    {
                        charaters[chracter_number].Make_Chat(99, 13, true);
                    }
                    else if (cartoonists[chracter_number].Desk_Number == 1 && Honor >= 10)
                    {
                        charaters[chracter_number].Make_Chat(99, 14, true);
                    }
                    else if (cartoonists[chracter_number].Chair_Number == 0 && Honor >= 600)
                    {
                        charaters[chracter_number].Make_Chat(99, 15, true);
                    }
                    else if (Honor >= 2000)
                    {
                        if (cartoonists[chracter_number].Figure_Number == 0)
                        {
                            charaters[chracter_number].Make_Chat(99, 17, true);
                        }
                        else if (cartoonists[chracter_number].Cushion_Number == 0)
                        {
                            charaters[chracter_number].Make_Chat(99, 16, true);
                        }
                        else if (cartoonists[chracter_number].NameTag_Number == 0)
                        {
                            charaters[chracter_number].Make_Chat(99, 18, true);
                        }
                        else
                        {
                            charaters[chracter_number].Make_Chat(99, UnityEngine.Random.Range(19, 170));
                        }
                    }

                    else
                    {
                        charaters[chracter_number].Make_Chat(99, UnityEngine.Random.Range(19, 170));
                    }
                    Event_Count++;
                    // After 90 ticks, an Honor above 1200 tries a random event, and a lower Honor
                    // restarts the count. The return skips TextUpdate for this frame, and while
                    // Sleep is set the count stays at 90 or more, so the next tick tries again.
                    if (Event_Count >= 90)
                    {
                        if (Honor > 1200)
                        {
                            if (!Sleep)
                            {
                                EventStart(Final_EventNumber());
                            }
                            return;
                        }
                        else
                        {
                            Event_Count = 0;
                        }
                    }
                }
            }

            else
            {
                // In fever, HP stops draining and shows the fever time that is left.
                Fiver_Time -= Time.deltaTime;
                // HP is the remaining share of the fever: 4 of 10 seconds with HP_MAX 1000 gives
                // HP 400.
                HP = Fiver_Time / Max_Fiver_Time * HP_MAX;
                FiverTime_label.text = string.Format("{0:N1}Sec", Fiver_Time);

                // The fever ends when the bar runs out, that is when Fiver_Time reaches zero.
                if(HP <= 0)
                {
                    FiverModeEnd();
                }
            }

            TextUpdate();
        }

		// Escape, the Android back button, closes the top popup, ends the active placement mode,
		// or opens the quit popup when nothing is open.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Popup(null, false);
		}

	}

    /// <summary>
    /// Event 0 is the full-HP event and always opens, and 21 or more opens the sale popup. Numbers
    /// 1 to 10 roll for a bad event and 11 to 20 for a good one; the event number is then drawn
    /// again, so the argument only picks the band.
    /// </summary>
    public void EventStart(int Number)
    {
        if(Number == 0)
        {
            Event_Number = 0;
            eventPopup.EventSetting(Event_Number);
            Popup(eventPopup.gameObject, true);
            GS = GameState.Event;
        }
		else if(Number > 20)
		{
            Event_Number = 0;
            Event_Count = 0;
            Sale();
        }

        else
        {
            Event_Count = 0;
            if (Number < 11)
            {
                // With Luck_Bad at 50 a bad event opens half the time; each ground item 16 lowers
                // Luck_Bad by 5, yet the LS < 20 test keeps at least a 20 percent chance.
                int LS = UnityEngine.Random.Range(0, 100);
                if (LS < Luck_Bad || LS < 20)
                {
                    Event_Number = UnityEngine.Random.Range(1, 11);
                    Debug.Log("나쁜 이벤트 시작 : " + Event_Number);
                    // Vibrates only when Manner is 0.
                    if(IxveRoData.Manner == 0)
                    {
					    Handheld.Vibrate();
					}
                    eventPopup.EventSetting(Event_Number);
                    Popup(eventPopup.gameObject, true);
                    GS = GameState.Event;
                }
            }
            else
            {
                int LS = UnityEngine.Random.Range(0, 100);
                if (LS < Luck_Good || LS < 20)
                {
                    Event_Number = UnityEngine.Random.Range(11, 21);
                    Debug.Log("좋은 이벤트 시작 : " + Event_Number);
                    if (IxveRoData.Manner == 0)
                    {
                        Handheld.Vibrate();
                    }
                    eventPopup.EventSetting(Event_Number);
                    Popup(eventPopup.gameObject, true);
                    GS = GameState.Event;
                }
            }
        }
    }

    /* 골드 획득 획득 관련 스크립트 */
    public void GetGold(decimal value)
    {
        // Adds the amount, caps gold at 28 nines (still under decimal's limit of about 7.9e28),
        // saves, and shows the gain.
        Gold += value;
        if (Gold > 9999999999999999999999999999m)
        {
            Gold = 9999999999999999999999999999m;
        }
        IxveRoData.GoldSave();
        GetGold_text(value, true);
    }

    public void GoldSpend(decimal Price)
    {
        // Gold cannot go below zero; afterwards every cartoonist's Possible flag is cleared and
        // checked again, because a lower balance can make an upgrade unaffordable.
        Gold -= Price;
        if(Gold < 0)
        {
            Gold = 0;
        }
        for(int i =0;i<cartoonists.Length;i++)
        {
            cartoonists[i].Possible = false;
            cartoonists[i].Possible_sprite.SetActive(false);
            cartoonists[i].Possible_Check();
        }
        IxveRoData.GoldSave();
        GetGold_text(Price, false);
    }

    /* 명예 획득 */
    public void GetHonor(decimal value, bool Get_Loss)
    {
        // Honor has an upper cap but no floor at zero, unlike gold in GoldSpend; callers pass
        // Get_Loss false for losses, which changes only the label sign.
        Honor += value;
        if (Honor > 999999999999999999999999m)
        {
            Honor = 999999999999999999999999m;
        }
        IxveRoData.HonorSave();
        GetHonor_text(value, Get_Loss);

        // Honor_Update also runs HonorCheck, so every honor change can start a prompt or a story.
        Honor_Update();
    }

    /* 크리스탈 획득 */
    public void GetCrystal(decimal value)
    {
        // Plays the sound, adds the amount with a cap of 24 nines, saves, then refreshes the
        // change label and the total label.
        SoundManager.me.Critical();
        Crystal += value;
        if (Crystal > 999999999999999999999999m)
        {
            Crystal = 999999999999999999999999m; 
        }
        IxveRoData.Save_Crystal();
        GetCrystal_text(value);

        Crystal_Update();
    }

    /* 크리스탈 플러스 텍스트 */
    public void GetCrystal_text(decimal value)
    {
        // Only positive values get a plus sign; zero shows as 0, and a negative value shows the
        // minus that N0 formatting gives it.
        if (value > 0)
        {
            label_Crystal_Plus.text = string.Format("+{0:N0}", value);
        }
        else
        {
            label_Crystal_Plus.text = string.Format("{0:N0}", value);
        }

        // Turning the label off and then on restarts its display each time the value changes.
        label_Crystal_Plus.gameObject.SetActive(false);
        label_Crystal_Plus.gameObject.SetActive(true);
    }

    /* 골드 플러스 텍스트 */
    public void GetGold_text(decimal value, bool Get_Loss)
    {
        // A gain gets a plus and a spend gets a minus placed before the amount, so GoldSpend
        // passes the price as a positive number.
        if (Get_Loss)
        {
            label_Gold_Plus.text = string.Format("+{0:N0}", value);
        }
        else
        {
            label_Gold_Plus.text = string.Format("-{0:N0}", value);
        }
        label_Gold_Plus.gameObject.SetActive(false);
        label_Gold_Plus.gameObject.SetActive(true);
        Gold_Update();
    }

    /* 명예 플러스 텍스트 */
    public void GetHonor_text(decimal value, bool Get_Loss)
    {
        if (Get_Loss)
        {
            label_Honor_Plus.text = string.Format("+{0:N0}", value);
        }
        else
        {
            // No sign is added for losses, so a negative value shows its own minus.
            label_Honor_Plus.text = string.Format("{0:N0}", value);
        }
        label_Honor_Plus.gameObject.SetActive(false);
        label_Honor_Plus.gameObject.SetActive(true);
    }

     /* 골드 텍스트 업데이트 */
    public void Gold_Update()
    {
        // The gold, honor and crystal labels each format the amount minus one, so any change to
        // that offset must be made in all three.
        label_Gold.text = "" + IxveRoData.GToS(Gold - 1, 28);
    }

    /* 명예 텍스트 업데이트 */
    public void Honor_Update()
    {
        // Since Start calls this method, HonorCheck can already open a prompt at launch.
        label_Honor.text = "" + IxveRoData.HonorToString(Honor -1, 28);

        HonorCheck();
    }

    /* 크리스탈 텍스트 업데이트 */
    public void Crystal_Update()
    {
        label_Crystal.text = "" + IxveRoData.GToS(Crystal - 1, 28);
    }

	public void Wakeup()
	{
		Sleep = false;
		Sleepmode_label.SetActive (false);
	}

    public void Click()
    {
		// Any tap ends sleep first, even when the game is not in Play.
		Wakeup ();
        if (GS == GameState.Play)
        {
            // Outside fever each tap adds perClickFire to HP; reaching HP_MAX clamps it and opens
            // the full-HP event.
            if(!DB_Mode)
            {
                if (!FiverMode)
                {
                    HP += perClickFire;
                }
                SoundManager.me.Click();

                // Calls Click on every entry in cartoonists, hired or not; DB_Mode skips this
                // step.
                for (int i = 0; i < cartoonists.Length; i++)
                {
                    cartoonists[i].Click();
                }
                // In fever HP follows the remaining time, so here it is only clamped and no event
                // starts.
                if (HP >= HP_MAX)
                {
                    HP = HP_MAX;
                    if (!FiverMode)
                    {
                        EventStart(0);
                    }

                }


                // Casts from the pointer into the scene and spawns the pooled click effect where
                // it hits a collider; a tap on empty space spawns nothing.
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    GameData.Make_OBJ(GameData.me.Click_EF, ref GameData.click_EF_Number, hit.point, true);
                }
                // Below 1500 honor, every 100 taps opens tab 0, but only until Now_Cartoon is set.
                if (Honor < 1500)
                {
                    YunksokCount++;
                    if (YunksokCount >= 100 && !Now_Cartoon)
                    {
                        YunksokCount = 0;
						mainFiveTaps[0].OnClick ();
                        Now_Cartoon = true;
                    }
                }
            }
            else
            {
                // DB_Mode path: it warns with a sound and popup, then fills HP and shows effects
                // like a normal tap, without calling the cartoonists.
                SoundManager.me.Warning();
                Popup_DB_Warning.SetActive(false);
                Popup_DB_Warning.SetActive(true);
                if (!FiverMode)
                {
                    HP += perClickFire;
                }
                SoundManager.me.Click();


                if (HP >= HP_MAX)
                {
                    HP = HP_MAX;
                    if (!FiverMode)
                    {
                        EventStart(0);
                    }

                }


                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    GameData.Make_OBJ(GameData.me.Click_EF, ref GameData.click_EF_Number, hit.point, true);
                }
                if (Honor < 1500)
                {
                    YunksokCount++;
                    if (YunksokCount >= 100 && !Now_Cartoon)
                    {
                        YunksokCount = 0;
                        mainFiveTaps[0].OnClick();
                        Now_Cartoon = true;
                    }
                }
            }
        }
    }

    #region LATTER_PUBLISHIG_TAP
    /// <summary>
    /// Damage shields raised by 3 per placed piece: ground item 19 for Animal_shield, wall items 11
    /// and 12 for Thief_shield and Fire_shield.
    /// </summary>
    public int Animal_shield = 0;
    public int Thief_shield = 0;
    public int Fire_shield = 0;

    public void Tap_Change(int TapNumber)
    {
        // Only when IAP_Crystal is 1 does every seventh tab change show a full-screen ad, and
        // never with PLUS; the count restarts at 0 after each ad.
        if(IxveRoData.IAP_Crystal == 1)
        {
            Tap_count++;

            if(Tap_count >= 7)
            {
                Tap_count = 0;
                if (!IxveRoData.PLUS)
                {
                    UM_Ad.me.Show_FullAD();
                    UM_Ad.me.Load_FullAD();
                }
            }
        }
        
        // Tabs 0 and 3 stay active together, and whichever is not chosen is moved to x 5000 off
        // screen instead of being turned off.
        if (TapNumber == 0) //사원탭
        {
            for (int i = 0; i < Tap_windows.Length; i++)
            {
                Tap_windows[i].SetActive(false);
            }
            Tap_windows[0].transform.localPosition = new Vector3(0f, 0f, 0f);
            Tap_windows[0].SetActive(true);
            Tap_windows[3].transform.localPosition = new Vector3(5000f, 0f, 0f);
            Tap_windows[3].SetActive(true);
        }
        else if (TapNumber == 3) //배경 탭
        {
            for (int i = 0; i < Tap_windows.Length; i++)
            {
                Tap_windows[i].SetActive(false);
            }
            Tap_windows[3].transform.localPosition = new Vector3(0f, 0f, 0f);
            Tap_windows[3].SetActive(true);
            Tap_windows[0].transform.localPosition = new Vector3(5000f, 0f, 0f);
            Tap_windows[0].SetActive(true);
        }

        else
        {
            // For any other tab both parked panels move off screen; the loop starts at 1, so tab 0
            // stays active while tab 3 and all the rest are turned off.
            Tap_windows[0].transform.localPosition = new Vector3(5000f, 0f, 0f);
            Tap_windows[3].transform.localPosition = new Vector3(5000f, 0f, 0f);
            for (int i = 1; i < Tap_windows.Length; i++)
            {
                Tap_windows[i].SetActive(false);
            }
            Tap_windows[TapNumber].SetActive(true);
        }
    }
    #endregion
    /* 팝업창 인스턴스 생성 */
    public void Popup(GameObject target_window, bool OpenOrClose)
    {
        // A close with an empty stack opens the quit popup, which is what Escape does on the main
        // screen.
        if(Popup_count == 0 && !OpenOrClose)
        {
            Debug.Log("타이틀가기.");
            Popup(Popup_QUIT, true);
        }
        else if(ActionWaiting)
        {
            // While an action is waiting, every open or close request completes that action and
            // nothing else.
            actionPopup.RealWorking();
        }
        else if (Eraser_mode == true)
        {
            Eraser_Fin();
        }
        else if (Item_Setting == true)
        {
            Item_Setting_Fin();
        }
        else if (Naming == true && !OpenOrClose)
        {
            Name_Accept();
        }
        else if (Moving == true)
        {
            // Cancelling a move resets the stack, leaves move mode, and then restores the
            // direction when only the direction changed, or puts the cartoonist back into its
            // original place.
            Popup_count = 0;
            Move_Fin();
            if (Directioning)
            {
                Place[Selected_Place_Number].Direction_Setting(Origin_Direction);
                Directioning = false;
            }
            else
            {
                Place[Origin_Place_Number].PlaceSetting(Selected_Person_Number, false);
            }
        }
        else if (Furniture_Moving == true)
        {
            // Cancelling furniture placement restores a direction change, or puts back a
            // cartoonist, meaning a selection below 100; moved furniture is not put back.
            Furniture_Fin();
            Popup_count = 0;
            if (Directioning)
            {
                Place[Selected_Place_Number].Direction_Setting(Origin_Direction);
                Directioning = false;
            }
            else if (Selected_Person_Number < 100)
            {
                Place[Origin_Place_Number].PlaceSetting(Selected_Person_Number, false);
            }
            
        }

        else
        {
            //팝업인가.
            if (OpenOrClose)
            {
                // Opening always pauses play; at depth 9 the window is not shown, yet GS still
                // becomes Pause.
                SoundManager.me.Pop();
                GS = GameState.Pause;
                if (Popup_count < 9)
                {
                    Popup_count++;
                    Popup_Window[Popup_count] = target_window;
                    Popup_Window[Popup_count].SetActive(true);
                }
            }

            else
            {
                // Closing while an event runs hands control to eventPopup.EventEnd instead of
                // popping the stack.
                if(GS == GameState.Event)
                {
                    eventPopup.EventEnd();
                }
                else if (Popup_count > 0)
                {
                    // An event result window alone on the stack closes through its own End method.
                    if(Popup_count == 1 && Popup_Window[1] == eventResult.gameObject)
                    {
                        eventResult.End();
                    }

                    else
                    {
                        SoundManager.me.Cancel();
                        // Closing the locked-person window hides every stacked window at once and
                        // resets the depth to zero.
                        if (Popup_Window[Popup_count] == popup_Lock_Person_window.gameObject)
                        {
                            Debug.Log("긴급");
                            for (int i = 0; i < Popup_Window.Length; i++)
                            {
                                if (Popup_Window[i] != null)
                                {
                                    Popup_Window[i].SetActive(false);
                                }
                            }
                            Popup_count = 0;
                            GS = GameState.Play;
                            // Returning to Play cancels any pending DB_Update invocation on this
                            // component and refreshes the DPS label.
                            CancelInvoke("DB_Update");
                            DPSUpdate();
                        }
                        else
                        {
                            // A normal close pops one window; at depth 0 play resumes, and if the
                            // event popup is left alone at depth 1, GS goes back to Event and its
                            // timer resumes.
                            Popup_Window[Popup_count].SetActive(false);
                            Popup_Window[Popup_count] = null;
                            Popup_count--;
                            if (Popup_count <= 0)
                            {
                                Popup_count = 0;
                                GS = GameState.Play;
                                CancelInvoke("DB_Update");
                                DPSUpdate();
                            }
                            else if (Popup_count == 1 && Popup_Window[1] == eventPopup.gameObject)
                            {
                                GS = GameState.Event;
                                eventPopup.Pause = false;
                            }
                        }
                        
                    }
                }
            
            }            
        }
    }

    public void PopupAllClose()
    {
        // Hides every stored window, then sets the depth to 1 so the normal close path pops slot 1
        // and restores Play and DPS. Other slots keep their references while hidden.
        if(Popup_count > 0)
        {
            for (int i = 0; i < Popup_Window.Length; i++)
            {
                if (Popup_Window[i] != null)
                {
                    Popup_Window[i].SetActive(false);
                }
            }
            Popup_count = 1;
            Popup(null, false);
        }
    }

    /* 사원 정보 팝업 닫기 */
    public void Close_PersonInfo()
    {
        // The close path ignores the window argument and closes whatever is on top.
        Popup(popup_Person_window.gameObject, false);
    }
    public void Close_Lock_PersonInfo()
    {
        Popup(popup_Lock_Person_window.gameObject, false);
    }

    public void Open_Arch()
    {
        Popup(Window_Arch, true);
    }

    /* 크리스탈 부족 팝업 */
    public void Open_CrystalNeed()
    {
        SoundManager.me.Warning();
        Popup(popup_CrystalNeed, true);
    }

    public void Close_CrystalNeed()
    {
        Popup(popup_CrystalNeed, false);
    }

    /* 명예 부족 팝업 */
    public void Open_HonorNeed()
    {
        SoundManager.me.Warning();
        Popup(popup_HonorNeed, true);
    }

    public void Close_HonorNeed()
    {
        Popup(popup_HonorNeed, false);
    }

    /* 자리 부족 팝업 */
    public void Open_PlaceNeed()
    {
        SoundManager.me.Warning();
           Popup(popup_PlaceNeed, true);
    }

    public void Close_PlaceNeed()
    {
        // Closes the whole stack rather than one window, since NameOpen opens this warning when no
        // place is free.
        SoundManager.me.Cancel();
        PopupAllClose();
    }

    public void Open_BeforeNeed()
    {
        // These warnings are toggled directly, not pushed on the stack, so they neither pause play
        // nor change Popup_count.
        SoundManager.me.Warning();
        popup_Warning_Need_Before_Upgrade.SetActive(false);
		popup_Warning_Need_Before_Upgrade.SetActive (true);
    }

    public void Open_GoldNeed()
    {
        SoundManager.me.Cancel();
        popup_GoldNeed.SetActive(false);
        popup_GoldNeed.SetActive(true);
    }

    public void Open_Buy_First()
    {
        SoundManager.me.Cancel();
        popup_Buy_First.SetActive(false);
        popup_Buy_First.SetActive(true);
    }

    public void Open_CrystalBuy_Window()
    {
        SoundManager.me.Congretu();
        // Pauses the event popup's timer while buying; Close_CrystalBuy_Window resumes it.
        eventPopup.Pause = true;
        Popup(window_Crystal_Charge, true);
        // Below 20000 honor and before the package is taken, the package offer is stacked on top
        // of the shop.
        if(Honor < 20000 && IxveRoData.Package < 2)
        {
            Popup(Package_Popup, true);
        }
        // Shows the double-crystal offer while IAP_Crystal is 1 or less, and the normal crystal
        // panel after that.
        if(IxveRoData.IAP_Crystal > 1)
        {
            twiceEvent.SetActive(false);
            normalCrystal.SetActive(true);
        }
        else
        {
            twiceEvent.SetActive(true);
            normalCrystal.SetActive(false);
        }
    }

    public void Close_CrystalBuy_Window()
    {
        eventPopup.Pause = false;
        Popup(window_Crystal_Charge, false);
    }

    public void Open_Food_Window()
    {
        // Food is refused during fever, which shows a warning instead of the window.
        if (!FiverMode)
        {
            SoundManager.me.Critical();
            Popup(window_FoodTruck, true);
        }
        else
        {
            SoundManager.me.Warning();
            Popup_Warning_Fooding.SetActive(false);
            Popup_Warning_Fooding.SetActive(true);
        }
    }

    public void Close_Food_Window()
    {
        Popup(window_FoodTruck, false);
    }

    public void Open_Option_Window()
    {
        SoundManager.me.Pop();
        Popup(window_Option, true);
    }

    public void Reset()
    {
        Debug.Log("데이터리셋");
        // Clears the first 1000 per-episode entries of CartoonistDB.memo and memo_2 for every
        // cartoonist, zeroes the currencies, resets and reloads saved data, then returns to the
        // title scene.
        for (int i = 0; i < IxveRoData.ALLPlayerCount; i++)
        {
            for (int j = 0; j < 1000; j++)
            {
                CartoonistDB.memo[i, j] = 0;
                CartoonistDB.memo_2[i, j] = 0;
            }
        }
        Gold = 0;
        Honor = 0;
        Crystal = 0;
        IxveRoData.Reset();
        
        IxveRoData.Load();
        Application.LoadLevel("00_Dalnenia_Title");
    }

    public void AllUnlock()
    {
        // Unlocks every tab by setting Lock_Lv to the last index; this method does not save the
        // value.
        IxveRoData.Lock_Lv = Lock_Taps.Length -1;
        for (int i = 0; i <= IxveRoData.Lock_Lv; i++)
        {
            Debug.Log("락해제.");
            Lock_Taps[i].UnLock = true;
            Lock_Taps[i].Lock.SetActive(false);
        }
    }

    /*팝업창창..(이름정하기... )*/
    public void NameOpen()
    {
        // FindEmpty returns 99 when no place is free, and then only the place-need warning shows.
        if (FindEmpty() == 99)
        {
            Open_PlaceNeed();
            return;
        }
        // Sets the flag that makes Name_Accept hire a new cartoonist instead of granting series
        // crystals.
        GS = GameState.Pause;
        NewPersoning = true;
        SoundManager.me.Pop();

        // A cartoonist on a later series gets that count added to the default title, for example
        // "Title 3".
        if(cartoonists[Selected_Person_Number].Total_toon_count >1)
        {
            default_name.value = Localization.Get(string.Format("Cartoon_Default_{0:000}", Selected_Person_Number)) + string.Format(" {0}", cartoonists[Selected_Person_Number].Total_toon_count);
            label_Naming.text = Localization.Get(string.Format("Cartoon_Default_{0:000}", Selected_Person_Number)) + string.Format(" {0}", cartoonists[Selected_Person_Number].Total_toon_count);
        }
        else
        {
            default_name.value = Localization.Get(string.Format("Cartoon_Default_{0:000}", Selected_Person_Number));
            label_Naming.text = Localization.Get(string.Format("Cartoon_Default_{0:000}", Selected_Person_Number));
        }

        // Languages below 2 put the cartoonist name before the naming word; the others put the
        // word first.
        if (IxveRoData.Language < 2)
        {
            Debug.Log("한국어나 일본어");
            who.text = Localization.Get(string.Format("Cartoonist_name_{0:000}", Selected_Person_Number)) + Localization.Get("Naming_Word");
        }
        else
        {
            Debug.Log("영어");
            who.text = Localization.Get("Naming_Word") + Localization.Get(string.Format("Cartoonist_name_{0:000}", Selected_Person_Number));
        }
        
        // Pushes the window before Naming is set, so this open goes through the normal push path.
        Popup(popup_Naming_Window, true);
        Naming = true;
    }

    public void Name_Accept()
    {
        // Empties the whole popup stack and resumes play before applying the name.
        Popup_count = 0;
        GS = GameState.Play;
        for (int i = 0; i < Popup_Window.Length; i++)
        {
            if (Popup_Window[i] != null)
            {
                Popup_Window[i].SetActive(false);
                Popup_Window[i] = null;
            }
        }
        Naming = false;
        SoundManager.me.Congretu();
        string Imsi = label_Naming.text;
        
            // Cuts the text from its last newline to the end, so "Title\nabc" becomes "Title";
            // text without a newline stays as it is.
            int lastIndex = Imsi.LastIndexOf("\n");
            if (lastIndex > -1)
            {
                Imsi = Imsi.Remove(lastIndex);
            }

            // Starts the new series at episode 1 and saves its name and count.
            cartoonists[Selected_Person_Number].toon_name = Imsi;
            cartoonists[Selected_Person_Number].toon_count = 1;
            PlayerPrefs.SetString(string.Format("Person_{0:000}_toon_name", Selected_Person_Number), Imsi);
            PlayerPrefs.SetString(string.Format("Person_{0:000}_toon_count", Selected_Person_Number), "1");
            
            if (NewPersoning)
            {
                // A hire adds to Person_Count, uses up a place, and gives personal item [1, 1],
                // saving each value.
                me.Person_Count++;
                PlayerPrefs.SetInt("Person_Count", me.Person_Count);
                me.Possible_Place--;
                Personal_Item_Have_Quantoty[1, 1]++;
                Personal_Item_Possible_Quantoty[1, 1]++;
                IxveRoData.Save_Personal_Item(1, 1);
                // 빈 자리를 자동으로 찾아 배치
                int realEmpty = FindEmpty();
                Place[realEmpty].PlaceSetting(Selected_Person_Number, true);
                Place[realEmpty].Direction_Setting(1);

                cartoonists[Selected_Person_Number].Unlocking();
                // Plays the hired cartoonist's second story when it has one; its scenario number
                // is the index plus 200.
                if (TW.Cartoonist_Events_B[Selected_Person_Number] != null)
                {
                    GS = GameState.Pause;
                    TW.Cartoonist_Events_B[Selected_Person_Number].Scenario_Number = Selected_Person_Number + 200;
                    TW.Cartoonist_Events_B[Selected_Person_Number].EventStart();
                }

                me.AM.Arch_Get(7);
                me.AM.Arch_Get(8);
                me.AM.Arch_Get(9);
                me.AM.Arch_Get(30);
                me.AM.Arch_Get(31);
                me.AM.Arch_Get(32);
                me.AM.Arch_Get(33);
            }
            else
            {
                // Series-end path after RealNewCartoon: grants crystals equal to the level
                // captured by NewCartoon.
                charaters[Selected_Person_Number].Make_Chat(99, 6);
                SoundManager.me.LevelUP();
                // At most 30 crystals appear on screen, while the full amount is credited: level
                // 45 shows 30 and credits 45.
                for (int xi = 0; xi < Imsi_count && xi < 30; xi++)
                {
                    cartoonists[Selected_Person_Number].MakeCrystal();
                }

                GetCrystal(Imsi_count);

                charaters[Selected_Person_Number].anim.SetTrigger("Fin");

                // Recalculates, refreshes and rechecks the cartoonist, because its Level was reset
                // to 1.
                cartoonists[Selected_Person_Number].Data_caculate();
                cartoonists[Selected_Person_Number].TextUpdate();
                cartoonists[Selected_Person_Number].Possible_Check();

            }
        NewPersoning = false;
    }

    public int FindEmpty()
    {
        // Returns the first empty place below Maximun_Place, or 99 when every one is taken.
        for (int i = 0; i < Maximun_Place; i++)
        {
            if (Place[i].Empty)
            {
                return i;
            }
        }
        return 99;
    }

    public void NewHouse(int Place_Level)
    {
        // Maximun_Place comes from IxveRoData.Possible_PlaceNumber at the new level, and the level
        // is saved.
        Place_Lv = Place_Level;
        Maximun_Place = IxveRoData.Possible_PlaceNumber[me.Place_Lv];
        PlayerPrefs.SetInt("Place_Lv", Place_Lv);
        // Only the places added by this level are emptied and shown, from the previous level's
        // count up to the new one: counts of 4 and 6 open places 4 and 5.
        for (int i = IxveRoData.Possible_PlaceNumber[me.Place_Lv - 1]; i < IxveRoData.Possible_PlaceNumber[me.Place_Lv]; i++)
        {
            Place[i].MakeEmpty();
            GameData.Make_OBJ(GameData.me.effect_Basic, ref GameData.effect_Basic_Number, Place[i].gameObject.transform.position, true);
            Place[i].gameObject.SetActive(true);
        }

        // Rebuilds the wall slots for the new level.
        Wall_Setting(Place_Level);

        // Scrolls the ground right to section 3 from level 15, to section 2 from level 10, and to
        // section 1 from level 5, starting from the current section.
        if(Place_Level >= 15)
        {
            if(Ground_Position == 0)
            {
                Move_Right();
                Move_Right();
                Move_Right();
            }
            else if(Ground_Position == 1)
            {
                Move_Right();
                Move_Right();
            }
            else if (Ground_Position == 2)
            {
                Move_Right();
            }
        }
        else if(Place_Level >= 10)
        {
            if(Ground_Position == 0)
            {
                Move_Right();
                Move_Right();
            }
            else if(Ground_Position == 1)
            {
                Move_Right();
            }

        }

        else if(Place_Level >= 5)
        {
            if (Ground_Position == 0)
            {
                Move_Right();
            }
        }

        // Rechecks each hired cartoonist, since free places and upgrades can change with a larger
        // house.
        for (int i = 0; i < Person_Count; i++)
        {
            cartoonists[i].Possible_Check();
        }

    }

    public void Move_Right()
    {
        SoundManager.me.Pop();

        // Steps one section right and tweens the ground to that section times (-9.5, -5).
        Ground_Position++;
        iTween.MoveTo(MainGround,
            iTween.Hash("x", Ground_Position * -9.5f,"y", Ground_Position * -5.0f,
            "time", 0.5f,
            "easetype", "easeInOutSine"
            ));
        BTN_left.SetActive(true);
        // Below level 10 the right button hides after the first step, so only sections 0 and 1 can
        // be reached.
        if(Ground_Position > 0 && Place_Lv < 10)
        {
            BTN_right.SetActive(false);
        }
        // Past the last section it clamps to 3 and tweens to (-28.5, -15), which is 3 times one
        // step.
        if (Ground_Position >= max_ground)
        {
            Ground_Position = max_ground;
            BTN_right.SetActive(false);
            iTween.MoveTo(MainGround,
            iTween.Hash("x", -28.5f, "y", -15, "time", 0.5f, "easetype", "easeInOutSine"));
        }
    }

    public void Move_Left()
    {
        SoundManager.me.Pop();

        // Steps one section left, shows the right button again, and at 0 clamps and snaps the
        // ground back to the origin.
        Ground_Position--;
        iTween.MoveTo(MainGround,
            iTween.Hash("x", Ground_Position * -9.5f, "y", Ground_Position * -5.0f,
            "time", 0.5f,
            "easetype", "easeInOutSine"
            ));
        BTN_right.SetActive(true);
        if (Ground_Position <= 0f)
        {
            BTN_left.SetActive(false);
            Ground_Position = 0f;
            iTween.MoveTo(MainGround,
            iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easetype", "easeInOutSine"));
        }
    }

    public void Wall_Setting(int Place_Level)
    {
        // Empties, hides and clears every current wall slot before the new level's walls are
        // filled in.
        for (int i = 0; i < Wall.Length; i++)
        {
            if (Wall[i] != null)
            {
                Wall[i].MakeEmpty();
                Wall[i].gameObject.SetActive(false);
                Wall[i] = null;
            }
        }
        
        // Levels 0 to 4 use only their own group; levels 5 to 9 use group 004 plus the level's
        // group at slot 8; 10 to 14 add a third group at slot 16; 15 to 19 add a fourth at slot
        // 24. Any other level leaves Wall empty.
        switch (Place_Level)
        {
            case 0:
                for (int i = 0; i < Wall_Gruop_000.Length; i++)
                {
                    Wall[i] = Wall_Gruop_000[i];
                    Wall[i].Wall_Number = i;
                    // Restores the saved piece for this slot; a missing key gives 100, the value
                    // this class uses for an empty slot.
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    // Passes the wallpaper number held in the Wall_Number field, not the slot
				    // index, so every slot shows the current wallpaper.
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 1:
                for (int i = 0; i < Wall_Gruop_001.Length; i++)
                {
                    Wall[i] = Wall_Gruop_001[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 2:
                for (int i = 0; i < Wall_Gruop_002.Length; i++)
                {
                    Wall[i] = Wall_Gruop_002[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 3:
                for (int i = 0; i < Wall_Gruop_003.Length; i++)
                {
                    Wall[i] = Wall_Gruop_003[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 4:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 5:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                // The fixed offsets 8, 16 and 24 mean the earlier groups can hold at most 8 walls
                // each; a longer group would be overwritten by the next one.
                for (int i = 8; i < 8 + Wall_Gruop_005.Length; i++)
                {
                    Wall[i] = Wall_Gruop_005[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 6:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_006.Length; i++)
                {
                    Wall[i] = Wall_Gruop_006[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 7:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_007.Length; i++)
                {
                    Wall[i] = Wall_Gruop_007[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 8:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_008.Length; i++)
                {
                    Wall[i] = Wall_Gruop_008[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;


            case 9:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            // Level 10 is the first to use three groups: 004, 009 and 010.
            case 10:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_010.Length; i++)
                {
                    Wall[i] = Wall_Gruop_010[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 11:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_011.Length; i++)
                {
                    Wall[i] = Wall_Gruop_011[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 12:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_012.Length; i++)
                {
                    Wall[i] = Wall_Gruop_012[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 13:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_013.Length; i++)
                {
                    Wall[i] = Wall_Gruop_013[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 14:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_014.Length; i++)
                {
                    Wall[i] = Wall_Gruop_014[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            // From level 15, groups 004, 009 and 014 fill slots 0 to 23, and the level's own group
            // starts at slot 24.
            case 15:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_014.Length; i++)
                {
                    Wall[i] = Wall_Gruop_014[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 24; i < 24 + Wall_Gruop_015.Length; i++)
                {
                    Wall[i] = Wall_Gruop_015[i - 24];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 16:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_014.Length; i++)
                {
                    Wall[i] = Wall_Gruop_014[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 24; i < 24 + Wall_Gruop_016.Length; i++)
                {
                    Wall[i] = Wall_Gruop_016[i - 24];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 17:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_014.Length; i++)
                {
                    Wall[i] = Wall_Gruop_014[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 24; i < 24 + Wall_Gruop_017.Length; i++)
                {
                    Wall[i] = Wall_Gruop_017[i - 24];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 18:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_014.Length; i++)
                {
                    Wall[i] = Wall_Gruop_014[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 24; i < 24 + Wall_Gruop_018.Length; i++)
                { Wall[i] = Wall_Gruop_018[i - 24]; Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);

				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

            case 19:
                for (int i = 0; i < Wall_Gruop_004.Length; i++)
                {
                    Wall[i] = Wall_Gruop_004[i];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 8; i < 8 + Wall_Gruop_009.Length; i++)
                {
                    Wall[i] = Wall_Gruop_009[i - 8];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 16; i < 16 + Wall_Gruop_014.Length; i++)
                {
                    Wall[i] = Wall_Gruop_014[i - 16];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                for (int i = 24; i < 24 + Wall_Gruop_019.Length; i++)
                {
                    Wall[i] = Wall_Gruop_019[i - 24];
                    Wall[i].Wall_Number = i;
                    Wall[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Wall_{0:000}_Number", i), 100), false);
				    Wall [i].Wall_Image_Setting (Wall_Number);
                    Wall[i].gameObject.SetActive(true);
                }
                break;

        }
    }


    /* 가구 배치 관련 인터페이스 */

    /*배치변경 버튼*/
    public void Move_Ready()
    {
        // Enters move mode: the person popup closes, taps on the play field are blocked, play
        // pauses, every place offers a move target, and achievement 3 is checked.
        SoundManager.me.Pop();
        // popup 닫기
        Close_PersonInfo();

        // 클리커 제작을 막음.
        ClickerGround.SetActive(false);

        // Moving으로 전환하여 모든 기능 차단.
        Moving = true;
        GS = GameState.Pause;

        // 원상 복귀 버튼 활성화
        popup_MoveReady.SetActive(true);

        // 배치 버튼을 방마다 활성화
        for (int i = 0; i < Maximun_Place; i++)
        {
            Place[i].Move_Ready();
        }
        me.AM.Arch_Get(3);
    }

    /* 원상복귀, 배치변경 버튼*/
    public void Direction_Ready()
    {
        // Switches from choosing a place to choosing a direction, puts the arrow on the selected
        // place, and turns off place colliders so taps reach only the direction buttons.
        Directioning = true;
        popup_MoveReady.SetActive(false);
        popup_DirectionReady.SetActive(true);
        Direction_Arrow.transform.position = Place[Selected_Place_Number].transform.position;
        Direction_Arrow.SetActive(true);
        for (int i = 0; i < Maximun_Place; i++)
        {
            Place[i].collider.enabled = false;
        }
    }

    public void Move_Fin()
    {
        // Every finished move lowers Possible_Place by one, then restores the play field and hides
        // the move and direction UI.
        Possible_Place--;
        ClickerGround.SetActive(true);
        Moving = false;
        SoundManager.me.PlaceSetting();
        GS = GameState.Play;
        popup_MoveReady.SetActive(false);
        popup_DirectionReady.SetActive(false);
        Direction_Arrow.SetActive(false);
    }

    public void Direction_Left()
    {
        // Ends whichever placement mode is active, then turns the selected place to 1 for left or
        // -1 for right.
        if (Moving)
            Move_Fin();
        if (Furniture_Moving)
            Furniture_Fin();
        Place[Selected_Place_Number].Direction_Setting(1);
        Directioning = false;
    }

    public void Direction_Right()
    {
        if (Moving)
            Move_Fin();
        if (Furniture_Moving)
            Furniture_Fin();
        Place[Selected_Place_Number].Direction_Setting(-1);
        Directioning = false;
    }

    /**네가추***/
    // 다음편 내놔~ 선택 한 후


    public void NewCartoon()
    {
        // Opens the new-series prompt and prepares what it shows: the episodes still needed, the
        // crystal reward, and the level drop to 1.
        SoundManager.me.Pop();
        Popup(AskNewCartoon, true);
        // Picks the required episode count by series number: with needComic, series 1 needs 999
        // and series 3 needs 99999, and counts of 7 or more use the last entry.
        if (cartoonists[Selected_Person_Number].Total_toon_count < needComic.Length - 1)
        {
            target_need = needComic[cartoonists[Selected_Person_Number].Total_toon_count];
        }
        else
        {
            target_need = needComic[needComic.Length - 1];
        }
        now_cartoon_label.text = string.Format(Localization.Get("Now") + " {0} {1}" + Localization.Get("Writing"), cartoonists[Selected_Person_Number].toon_name, cartoonists[Selected_Person_Number].toon_count);
        // The reward is the current level, captured now because RealNewCartoon resets Level to 1
        // before Name_Accept grants it.
        Imsi_count = cartoonists[Selected_Person_Number].Level;
        Get_crystal_count_label.text = string.Format("{0}"+Localization.Get("GetAndNewCartoon"), Imsi_count);
        now_cartoonist_label.text = Localization.Get(string.Format("Cartoonist_name_{0:000}", Selected_Person_Number)) + Localization.Get("NewCartoon_tip_B") + string.Format("{0} -> 1", cartoonists[Selected_Person_Number].Level);
    }

    // 정말 다음 편 내놔~
    public void RealNewCartoon()
    {
        // Refuses the new series until the current one reaches target_need episodes, showing a
        // warning whose wording depends on language and on whether this is the first series.
        if (cartoonists[Selected_Person_Number].toon_count < target_need)
        {
            SoundManager.me.Warning();
            if (cartoonists[Selected_Person_Number].Total_toon_count == 1)
            {
                if (IxveRoData.Language < 2)
                {
                    Warning_thousand.text = string.Format("{0}{1}", target_need, Localization.Get("WarningThousand"));
                }
                else
                {
                    Warning_thousand.text = string.Format("{1}{0} Ep first", target_need, Localization.Get("WarningThousand"));
                }
            }

            else
            {
                if (IxveRoData.Language < 2)
                {
                    Warning_thousand.text = string.Format("{0}{1}{2}{3}",
                    cartoonists[Selected_Person_Number].Total_toon_count, Localization.Get("FinCheck_A"),
                    target_need, Localization.Get("WarningThousand"));
                }
                else
                {
                    Warning_thousand.text = string.Format("Atfer {0}{1}{2}{3} Ep first",
                    cartoonists[Selected_Person_Number].Total_toon_count, Localization.Get("FinCheck_A"),
                    Localization.Get("WarningThousand"),
                    target_need);
                }
                
            }
            Warning_thousand.transform.parent.gameObject.SetActive(false);
            Warning_thousand.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            // Clears this cartoonist's first 1000 per-episode entries before the new series
            // starts.
            for (int i = 0; i < 1000; i++)
            {
                CartoonistDB.memo[Selected_Person_Number, i] = 0;
                CartoonistDB.memo_2[Selected_Person_Number, i] = 0;
            }
            // The next line adds "<name> 1-<count>" and the localized Fin word to the history,
            // followed by a literal backslash and n rather than a newline character.
            SoundManager.me.LevelUP();
            /* 완주히스토리 발동 */
            cartoonists[Selected_Person_Number].history += string.Format("{0} 1-{1} "+Localization.Get("Fin")+"\\n", cartoonists[Selected_Person_Number].toon_name, cartoonists[Selected_Person_Number].toon_count);
            PlayerPrefs.SetString(string.Format("Person_{0:000}_history", Selected_Person_Number), cartoonists[Selected_Person_Number].history);
            // Counts the finished series and drops the level to 1, saving both before the naming
            // step.
            cartoonists[Selected_Person_Number].Total_toon_count++;
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Total_toon_count", Selected_Person_Number), cartoonists[Selected_Person_Number].Total_toon_count);
            cartoonists[Selected_Person_Number].Level = 1;
            IxveRoData.Save_Person(Selected_Person_Number,1);
            cartoonists[Selected_Person_Number].TextUpdate();

            Popup(AskNewCartoon, false);
            default_name.value = Localization.Get(string.Format("Cartoon_Default_{0:000}", Selected_Person_Number));
            // Builds a numeral suffix from the series count: 7 gives "VII", 14 gives "XIIII", 23
            // gives "XXIII", and 4 gives "IIII".
            if (cartoonists[Selected_Person_Number].Total_toon_count >= 20) {
                default_name.value += "XX";
                for (int i = 0; i < cartoonists[Selected_Person_Number].Total_toon_count - 20; i++)
                {
                    default_name.value += "I";
                }
            }
            else if (cartoonists[Selected_Person_Number].Total_toon_count >= 15){
                default_name.value += "XV";
                for (int i = 0; i < cartoonists[Selected_Person_Number].Total_toon_count - 15; i++)
                {
                    default_name.value += "I";
                }
            }
            else if (cartoonists[Selected_Person_Number].Total_toon_count >= 10)
            {
                default_name.value += "X";
                for (int i = 0; i < cartoonists[Selected_Person_Number].Total_toon_count - 10; i++)
                {
                    default_name.value += "I";
                }
            }
            else if (cartoonists[Selected_Person_Number].Total_toon_count >= 5){
                default_name.value += "V";
                for (int i = 0; i < cartoonists[Selected_Person_Number].Total_toon_count-5; i++)
                {
                    default_name.value += "I";
                }
            }
            else
            {
                for (int i = 0; i < cartoonists[Selected_Person_Number].Total_toon_count; i++)
                {
                    default_name.value += "I";
                }
            }
            
            label_Naming.text = default_name.value;
            if (IxveRoData.Language < 2)
            {
                Debug.Log("한국어나 일본어");
                who.text = Localization.Get(string.Format("Cartoonist_name_{0:000}", Selected_Person_Number)) + Localization.Get("Naming_Word");
            }
            else
            {
                Debug.Log("영어");
                who.text = Localization.Get("Naming_Word") + Localization.Get(string.Format("Cartoonist_name_{0:000}", Selected_Person_Number));
            }
            // Opens naming with NewPersoning false, so Name_Accept pays out the series reward
            // instead of hiring.
            Popup(popup_Naming_Window, true);
            Naming = true;
            me.AM.Arch_Get(2);
            me.AM.Arch_Get(14);
            // Achievements 12 and 13 unlock when the finished series ran to at least 9999 or 99999
            // episodes.
            if(cartoonists[Selected_Person_Number].toon_count >= 9999)
            {
                me.AM.Arch_Get(12);
            }
            if(cartoonists[Selected_Person_Number].toon_count >= 99999)
            {
                me.AM.Arch_Get(13);
            }
        }


    }

    /* 개인 아이템 다루기 */

    /* 종업원으로 준비 스위치 */
    public void Item_Setting_Ready()
    {
        // Enters item-giving mode, which blocks field taps and pauses play; only places holding a
        // cartoonist, with Object_Number below 100, are made selectable.
        SoundManager.me.Pop();
        ClickerGround.SetActive(false);
        Item_Setting = true;
        GS = GameState.Pause;
        popup_GiveItemToPerson.SetActive(true);

        for (int i = 0; i < Maximun_Place; i++)
        {
            if (Place[i].Object_Number < 100)
            {
                Place[i].Equip_Ready();
            }
        }
    }

    /* 종업원으로 지급 그만 */
    public void Item_Setting_Fin()
    {
        
        // Leaves item mode, resumes play, refreshes the item counts for the selected category, and
        // turns off every place collider.
        ClickerGround.SetActive(true);
        Item_Setting = false;
        popup_GiveItemToPerson.SetActive(false);
        GS = GameState.Play;
        Personal_Item_Category.me.TextUpdate(Selected_P_Item_Category);


        for (int i = 0; i < Maximun_Place; i++)
        {
            Place[i].collider.enabled = false;
        }
    }

    /* 가구 배치하기 준비... Ground_or_Wall은 종류판단. */
    public void Furniture_Setting_Ready(int Ground_or_Wall)
    {
        // Enters furniture mode for the ground (0) or for walls (1); only slots holding 100 or
        // more, which means empty or furniture, are offered, so a seated cartoonist is never
        // covered.
        SoundManager.me.Pop();

        // 클리커 제작을 막음.
        ClickerGround.SetActive(false);

        // Moving으로 전환하여 모든 기능 차단.
        Furniture_Moving = true;
        GS = GameState.Pause;

        if (Ground_or_Wall == 0)
        {
            // 원상 복귀 버튼 활성화
            popup_Furniture_to_Ground.SetActive(true);

            // 배치 버튼을 방마다 활성화
            for (int i = 0; i < Maximun_Place; i++)
            {
                if (Place[i].Object_Number >= 100)
                {
                    Place[i].Move_Ready();
                }
            }
        }

        else if (Ground_or_Wall == 1)
        {
            popup_Furniture_to_Wall.SetActive(true);
            for (int i = 0; i < Wall.Length; i++)
            {
                if (Wall[i] != null)
                {
                    if (Wall[i].Object_Number >= 100)
                    {
                        Wall[i].Move_Ready();
                    }
                }
            }

        }
    }

    /* 가구 배치 끝 */
    public void Furniture_Fin()
    {

        // Leaves furniture mode and turns off the colliders of all places and all present walls,
        // so taps go back to the play field.
        ClickerGround.SetActive(true);
        Furniture_Moving = false;
        GS = GameState.Play;
        
        popup_Furniture_to_Ground.SetActive(false);
        popup_Furniture_to_Wall.SetActive(false);
        popup_DirectionReady.SetActive(false);
        Direction_Arrow.SetActive(false);
        for (int i = 0; i < Maximun_Place; i++)
        {
            Place[i].collider.enabled = false;
        }

        for (int i = 0; i < Wall.Length; i++)
        {
            if (Wall[i] != null)
            {
                Wall[i].collider.enabled = false;
            }
        }
    }

    /*지우기 모드 준비 */
    public void Eraser_Ready()
    {
        // Enters eraser mode; the selection becomes 100, the empty-slot value, and every place and
        // present wall is made selectable.
        SoundManager.me.Pop();

        // 클리커 제작을 막음.
        ClickerGround.SetActive(false);

        // Moving으로 전환하여 모든 기능 차단.
        Eraser_mode = true;
        GS = GameState.Pause;
        Selected_Person_Number = 100;

        // 원상 복귀 버튼 활성화
        popup_Earaser.SetActive(true);

        for (int i = 0; i < Maximun_Place; i++)
        {
            Place[i].Move_Ready();
        }

        for (int i = 0; i < Wall.Length; i++)
        {
            if (Wall[i] != null)
            {
                Wall[i].Move_Ready();
            }
        }
    }

    /* 지우기 모드 끝 */
    public void Eraser_Fin()
    {

        // Leaves eraser mode, turns off every collider, and refreshes the interior item counts for
        // category 5.
        ClickerGround.SetActive(true);
        Eraser_mode = false;
        SoundManager.me.Pop();
        GS = GameState.Play;
        popup_Earaser.SetActive(false);
        for (int i = 0; i < Maximun_Place; i++)
        {
            Place[i].collider.enabled = false;
        }

        for (int i = 0; i < Wall.Length; i++)
        {
            if (Wall[i] != null)
            {
                Wall[i].collider.enabled = false;
            }
        }

        Interior_Item_Category.me.TextUpdate(5);
    }

    /*배경변경*/
    public void Ground_Change(int Number)
    {
        // Saves the new ground, applies it to all 50 places, and maps the numbers 0 to 14 to one
        // genre each.
        Ground_Number = Number;
        PlayerPrefs.SetInt("Ground_Number", Number);

        for (int i = 0; i < Place.Length; i++)
        {
            Place[i].GroundSetting(Number);
        }
        switch (Number)
        {
            case 0:
                Check_T = ComicsType.Daily;
                break;
            case 1:
                Check_T = ComicsType.Sports;
                break;
            case 2:
                Check_T = ComicsType.Humor;
                break;
            case 3:
                Check_T = ComicsType.Education;
                break;
            case 4:
                Check_T = ComicsType.Love;
                break;
            case 5:
                Check_T = ComicsType.Fantasy;
                break;
            case 6:
                Check_T = ComicsType.Mystery;
                break;
            case 7:
                Check_T = ComicsType.Oriental;
                break;
            case 8:
                Check_T = ComicsType.Adult;
                break;
            case 9:
                Check_T = ComicsType.History;
                break;
            case 10:
                Check_T = ComicsType.Cook;
                break;
            case 11:
                Check_T = ComicsType.Family;
                break;
            case 12:
                Check_T = ComicsType.Comic;
                break;
            case 13:
                Check_T = ComicsType.Horror;
                break;
            case 14:
                Check_T = ComicsType.Action;
                break;
        }
        
        // Cartoonists whose genre matches the ground gain 5 work speed; every other cartoonist
        // loses the bonus.
        for (int i = 0; i < cartoonists.Length; i++)
        {
            if(cartoonists[i] != null)
            {
                if (cartoonists[i].CT == Check_T)
                {
                    cartoonists[i].AddOn_WorkSpeed = 5;
                }
                else
                {
                    cartoonists[i].AddOn_WorkSpeed = 0;
                }
            }
        }
    }

    /*벽지변경*/
    public void Wall_Change(int Number)
    {
        // Saves the new wallpaper, applies it to every present wall, and maps 0 to 14 to genres in
        // the reverse order of Ground_Change.
        Wall_Number = Number;
        PlayerPrefs.SetInt("Wall_Number", Number);

        for (int i = 0; i < Wall.Length; i++)
        {
            if(Wall[i] != null)
                Wall[i].Wall_Image_Setting(Number);
        }
        switch (Number)
        {
            case 0:
                Check_T_two = ComicsType.Action;
                break;
            case 1:
                Check_T_two = ComicsType.Horror;
                break;
            case 2:
                Check_T_two = ComicsType.Comic;
                break;
            case 3:
                Check_T_two = ComicsType.Family;
                break;
            case 4:
                Check_T_two = ComicsType.Cook;
                break;
            case 5:
                Check_T_two = ComicsType.History;
                break;
            case 6:
                Check_T_two = ComicsType.Adult;
                break;
            case 7:
                Check_T_two = ComicsType.Oriental;
                break;
            case 8:
                Check_T_two = ComicsType.Mystery;
                break;
            case 9:
                Check_T_two = ComicsType.Fantasy;
                break;
            case 10:
                Check_T_two = ComicsType.Love;
                break;
            case 11:
                Check_T_two = ComicsType.Education;
                break;
            case 12:
                Check_T_two = ComicsType.Humor;
                break;
            case 13:
                Check_T_two = ComicsType.Sports;
                break;
            case 14:
                Check_T_two = ComicsType.Daily;
                break;
        }

        for (int i = 0; i < cartoonists.Length; i++)
        {
            if (cartoonists[i] != null)
            {
                if (cartoonists[i].CT == Check_T_two)
                {
                    // Cartoonists whose genre matches the wallpaper gain 10 click speed; every
                    // other cartoonist loses the bonus.
                    cartoonists[i].AddOn_ClickSpeed = 10;
                }
                else
                {
                    cartoonists[i].AddOn_ClickSpeed = 0;
                }
            }
        }
    }

    /* 가구추가 숫자와 설치유무(true=설치) */
    public void Furniture_ADD(int Number,bool Setting_or_Empty)
    {
        // Placing a piece (true) adds its bonus and removing it (false) subtracts the same amount,
        // so each placement must be paired with one removal; numbers outside 1 to 20 change
        // nothing.
        int Imsi = 1;
        if (!Setting_or_Empty)
        {
            Imsi = -1;
        }
        #region WorkSpeed
        // Pieces 1 to 5 add work speed equal to their number, pieces 6 to 10 add 0.02 to 0.10
        // critical chance, and pieces 11 to 15 add 1 to 5 seconds of fever.
        if (Number == 1)
        {
            WorkSpeed += 1 * Imsi;
        }
        else if (Number == 2)
        {
            WorkSpeed += 2 * Imsi;
        }
        else if (Number == 3)
        {
            WorkSpeed += 3 * Imsi;
        }
        else if (Number == 4)
        {
            WorkSpeed += 4 * Imsi;
        }
        else if (Number == 5)
        {
            WorkSpeed += 5 * Imsi;
        }
        #endregion

        #region Critcial
        else if (Number == 6)
        {
            Critical_Per += 0.02f * Imsi;
        }
        else if (Number == 7)
        {
            Critical_Per += 0.04f * Imsi;
        }
        else if (Number == 8)
        {
            Critical_Per += 0.06f * Imsi;
        }
        else if (Number == 9)
        {
            Critical_Per += 0.08f * Imsi;
        }
        else if (Number == 10)
        {
            Critical_Per += 0.10f * Imsi;
        }
        #endregion

        #region FiverTime
        else if (Number == 11)
        {
            Add_Fiver_Time += 1f * Imsi;
        }
        else if (Number == 12)
        {
            Add_Fiver_Time += 2f * Imsi;
        }
        else if (Number == 13)
        {
            Add_Fiver_Time += 3f * Imsi;
        }
        else if (Number == 14)
        {
            Add_Fiver_Time += 4f * Imsi;
        }
        else if (Number == 15)
        {
            Add_Fiver_Time += 5f * Imsi;
        }
        #endregion

        #region Luck
        else if (Number == 16)
        {
            // Piece 16 lowers the bad-event chance by 5 and piece 17 raises the good-event chance
            // by 5.
            Luck_Bad -= 5 * Imsi;
        }
        else if (Number == 17)
        {
            Luck_Good += 5 * Imsi;
        }
        #endregion

        #region
        else if (Number == 18)
        {
            // Piece 18 gives every cartoonist 5 more PerHonor.
            for (int i = 0; i < cartoonists.Length; i++)
            {
                if (cartoonists[i] != null)
                {
                    cartoonists[i].PerHonor += Imsi * 5;
                }
            }
        }
        #endregion

        else if (Number == 19)
        {
            if (Imsi > 0)
            {
                Animal_shield += 3;
            }
            else
            {
                Animal_shield -= 3;
            }
        }

        else if (Number == 20)
        {
            // Piece 20 adds 500 HP_MAX and 5 fever seconds. Above 1000 HP_MAX, perHeal becomes -1,
            // so HP refills by one a second, and otherwise it drains by 0.5 a second.
            HP_MAX += 500 * Imsi;
            Add_Fiver_Time += 5f * Imsi;
            if (HP_MAX > 1000)
            {
                perHeal = -1;
            }
            else
            {
                perHeal = 0.5f;
            }
            TextUpdate();
        }
    }

    public void Furniture_Wall_ADD(int Number, bool Setting_or_Empty)
    {
        // Same add-or-subtract rule for wall pieces: 1 to 4 give click speed, 5 and 6 give
        // PerHonor, 7 to 10 give critical chance, 11 and 12 give shields, and 13 and 14 give luck.
        int Imsi = 1;
        if (!Setting_or_Empty)
        {
            Imsi = -1;
        }

        #region ClickSpeed
        if (Number == 1)
        {
            ClickSpeed += 1 * Imsi;
        }
        else if (Number == 2)
        {
            ClickSpeed += 2 * Imsi;
        }
        else if (Number == 3)
        {
            ClickSpeed += 3 * Imsi;
        }
        else if (Number == 4)
        {
            ClickSpeed += 4 * Imsi;
        }
        else if (Number == 5)
        {
            for (int i = 0; i < cartoonists.Length; i++)
            {
                if (cartoonists[i] != null)
                {
                    cartoonists[i].PerHonor += 1 * Imsi;
                }
            }
        }
        else if (Number == 6)
        {
            for (int i = 0; i < cartoonists.Length; i++)
            {
                if (cartoonists[i] != null)
                {
                    cartoonists[i].PerHonor += 2 * Imsi;
                }
            }
        }
        #endregion

        #region Critcial
        else if (Number == 7)
        {
            Critical_Per += 0.02f * Imsi;
        }
        else if (Number == 8)
        {
            Critical_Per += 0.03f * Imsi;
        }
        else if (Number == 9)
        {
            Critical_Per += 0.04f * Imsi;
        }
        else if (Number == 10)
        {
            Critical_Per += 0.05f * Imsi;
        }
        #endregion

        #region Shield
        else if (Number == 11)
        {
            Thief_shield += 3 * Imsi;
        }
        else if (Number == 12)
        {
            Fire_shield += 3 * Imsi;
        }
        #endregion

        #region Luck
        else if (Number == 13)
        {
            Luck_Bad -= 2 * Imsi;
        }

        else if (Number == 14)
        {
            Luck_Good += 2 * Imsi;
        }
        #endregion

        else if (Number == 15)
        {
            // Pieces 15 and 16 move the event loss and gain multipliers by 0.1 each.
            EventPerLoss -= 0.1m*Imsi;
        }
        else if (Number == 16)
        {
            EventPerGet += 0.1m * Imsi;
        }

        else if (Number == 17)
        {
            // Piece 17 lowers the food price percent by 2, and piece 18 lengthens food fever by 10
            // percent.
            FoodPricePer -= 2 * Imsi;
        }

        else if (Number == 18)
        {
            FoodTimePer += 10 * Imsi;
        }
        
        else if (Number == 19)
        {
            HP_MAX += 500 * Imsi;
            Add_Fiver_Time += 5f * Imsi;
            if (HP_MAX > 1000)
            {
                perHeal = -1;
            }
            else
            {
                perHeal = 0.5f;
            }
            TextUpdate();
        }

        else if (Number == 20)
        {
            // Piece 20 cuts each ad cooldown by 30 seconds, never below 30: a cooldown of 40 would
            // become 10 and is clamped to 30.
            for(int i = 0; i < AD_timer.LimitTime_Sec_Award.Length; i++)
            {
                AD_timer.LimitTime_Sec_Award[i] -= Imsi * 30;
                if(AD_timer.LimitTime_Sec_Award[i] < 30)
                {
                    AD_timer.LimitTime_Sec_Award[i] = 30;
                }
            }
        }
    }

    public decimal DPS = 0; 
    /// <summary>
    /// Sums the gain per second of the hired cartoonists: value divided by cycle time, times total
    /// speed times Double_Work. With 100 over 5 seconds, speeds 1 + 0 + 5 and Double_Work 2, that
    /// is 20 times 12, or 240.
    /// </summary>
    public decimal GetDPS()
    {
        DPS = 0;
        for (int i = 0; i < Person_Count; i++)
        {
            DPS += cartoonists[i].Get_value / (decimal)cartoonists[i].time_max * (decimal)((cartoonists[i].Personal_WorkSpeed + WorkSpeed + cartoonists[i].AddOn_WorkSpeed) * Double_Work);
        }

        return DPS;
    }

    public void DPSUpdate()
    {
        // N0 shows the total with group separators and no decimals.
        DPS_label.text = string.Format("{0:N0}", GetDPS());
    }

    /* 피버모드 */
    public bool DoubleMode = false;
    public void FiverModeStart(float Time_Value, bool Food_or_Event)
    {
        // A new fever during a running one resets the timer but does not add the work-speed bonus
        // again, so that bonus is counted once for each fever.
        if (FiverMode)
        {
            CameraShake();
            mainFiveTaps[0].OnClick();
            SoundManager.me.Fast();
            SoundManager.me.BGM_Endinging(false);
            SoundManager.me.ActionOpen(0);
            FiverMode = true;
            // Time_Value 0 and 1 are markers, not seconds: 0 asks for the default length and 1 for
            // twice that length; any other value is an explicit number of seconds.
            if(Time_Value == 0 || Time_Value == 1)
            {
                // Default length is (base + furniture seconds) times Double_Fiver times (100 +
                // Fiver_Per) / 100: (10 + 3) × 1.5 × 120 / 100 gives 23.4 seconds, and a value of
                // 1 doubles it to 46.8.
                Max_Fiver_Time = (me.default_fiver_time + me.Add_Fiver_Time) * Double_Fiver * (100 + me.Fiver_Per) / 100;

                if (Food_or_Event)
                {
                    Max_Fiver_Time = Max_Fiver_Time * me.FoodTimePer / 100;
                }

                if(Time_Value == 1)
                {
                    Max_Fiver_Time *= 2;
                }

                Fiver_Time = Max_Fiver_Time;
            }

            else
            {
                if (Food_or_Event)
                {
                    // An explicit time from food is scaled by FoodTimePer and Double_Fiver; from
                    // an event it is scaled by Fiver_Per and Double_Fiver.
                    Max_Fiver_Time = Time_Value * me.FoodTimePer / 100 * Double_Fiver;
                }

                else
                {
                    Max_Fiver_Time = Time_Value * (100+me.Fiver_Per) / 100 * Double_Fiver;
                }

                Fiver_Time = Max_Fiver_Time;
                Debug.Log("피버타임 : " + Max_Fiver_Time);
            }
            DPSUpdate();
            Flash.SetActive(false);
            Flash.SetActive(true);
            label_HP.gameObject.SetActive(false);
            FiverTime_label.gameObject.SetActive(true);
        }

        else
        {
            CameraShake();
            mainFiveTaps[0].OnClick();
            SoundManager.me.Fast();
            SoundManager.me.BGM_Endinging(false);
            SoundManager.me.ActionOpen(0);
            FiverMode = true;
            if (Time_Value == 0 || Time_Value == 1)
            {
                Max_Fiver_Time = (me.default_fiver_time + me.Add_Fiver_Time) * Double_Fiver * (100 + me.Fiver_Per) / 100;

                if (Food_or_Event)
                {
                    Max_Fiver_Time = Max_Fiver_Time * me.FoodTimePer / 100;
                }
                if (Time_Value == 1)
                {
                    Max_Fiver_Time *= 2;
                }

                Fiver_Time = Max_Fiver_Time;
            }

            else
            {
                if (Food_or_Event)
                {
                    Max_Fiver_Time = Time_Value * me.FoodTimePer / 100 * Double_Fiver;
                }

                else
                {
                    Max_Fiver_Time = Time_Value * (100 + me.Fiver_Per) / 100 * Double_Fiver;
                }

                Fiver_Time = Max_Fiver_Time;
                Debug.Log("피버타임 : " + Max_Fiver_Time);
            }

            // A normal fever adds 22 work speed and a double fever adds 100, each with its own
            // banner; FiverModeEnd takes the matching amount back off.
            if (!DoubleMode)
            {
                WorkSpeed += 22;
                FiverMSG.SetActive(true);
            }
            else
            {
                WorkSpeed += 100;
                FiverMSG_Cho.SetActive(true);
            }
                DPSUpdate();
            Flash.SetActive(false);
            Flash.SetActive(true);
            label_HP.gameObject.SetActive(false);
            FiverTime_label.gameObject.SetActive(true);
        }
    }

    public void FiverModeEnd()
    {
        // Hides the banners, restores the HP label and the normal music, zeroes the timer, and
        // removes the fever work-speed bonus.
        FiverMSG.SetActive(false);
        FiverMSG_Cho.SetActive(false);
        Flash.SetActive(false);
        Flash.SetActive(true);
        label_HP.gameObject.SetActive(true);
        FiverTime_label.gameObject.SetActive(false);
        SoundManager.me.Normal();
        SoundManager.me.BGM_Playing();
        Fiver_Time = 0;
        // A double fever removes 100 only when at least 100 is present and otherwise removes 22;
        // both flags are cleared at the end, after DPS is refreshed.
        if (!DoubleMode)
        {
            WorkSpeed -= 22;
        }
        else if(WorkSpeed >= 100)
        {
            WorkSpeed -= 100;
        }
        else
        {
            WorkSpeed -= 22;
        }
        DPSUpdate();
        FiverMode = false;
        DoubleMode = false;
    }

    /* 가장 좋은 가구 찾기 */
    public void FindFurniture()
    {
        // Picks the highest-numbered ground piece owned, or failing that the highest wall piece,
        // so events can target it; Selected_Person_Number becomes 100 plus its number.
        for (int i = Furniture_Have_Quantoty.Length-1; i > 0; i--)
        {
            if(Furniture_Have_Quantoty[i] > 0)
            {
                Event_Item_Category = 1;
                Event_Item_Number = i;
                Event_Item_Name = Localization.Get(string.Format("Furniture_{0:000}", Event_Item_Number)); 
                Debug.Log("가지고 있는 가구중 가장 좋은 가구 : " + Event_Item_Name);
                me.Selected_Person_Number = 100 + Event_Item_Number;
                // Event_Place ends on the last slot holding that piece; it is left unchanged if no
                // slot holds it.
                for (int xi = 0; xi < Place.Length; xi++)
                {
                    if(Place[xi].Object_Number == Selected_Person_Number)
                    {
                        Event_Place = xi;
                    }
                }
                return;
            }
        }

        Debug.Log("가구를 가지고 있는게 없음.");

        for (int i = Furniture_Wall_Have_Quantoty.Length-1; i > 0; i--)
        {
            if (Furniture_Wall_Have_Quantoty[i] > 0)
            {
                Event_Item_Category = 2;
                Event_Item_Number = i;
                Event_Item_Name = Localization.Get(string.Format("Furniture_Wall_{0:000}", Event_Item_Number));
                Debug.Log("가지고 있는 가구중 가장 좋은 벽가구 : " + Event_Item_Name);
                me.Selected_Person_Number = 100 + Event_Item_Number;
                for (int xi = 0; xi < Wall.Length; xi++)
                {
					if (Wall [xi] != null) {
						if (Wall [xi].Object_Number == Selected_Person_Number) {
							Event_Place = xi;
						}
					}
                }
                return;
            }
        }

        // With nothing owned, both category and number are 0 and Event_Place is left as it was.
        Event_Item_Category = 0;
        Event_Item_Number = 0;

        Debug.Log("벽가구도 가지고 있는게 없음.");

    }

    /* 소사이어티 체크 */
    public void ColonyCheck(bool FirstOrNot,int Category, int Number)
    {
        // Applies a perk only when its flag equals 1; the effects are absolute values, so calling
        // it twice for the same perk changes nothing more, except country perk 3, which subtracts
        // 10 each time.
        if (Category == 0)
        {
            if (Colony_Company[Number] == 1)
            {
                switch (Number)
                {
                    case 0:
                        // The level cap perks only raise LevelMax, so a lower cap perk never
                        // undoes a higher one.
                        if(IxveRoData.LevelMax < 200)
                        {
                            IxveRoData.LevelMax = 200;
                        }
                        break;

                    case 1:
                        Upgrade_Discount = 0.9m;
                        // Perks that change upgrade or output math recalculate and redraw each
                        // hired cartoonist at once.
                        for (int i = 0; i < Person_Count; i++)
                        {
                            cartoonists[i].Data_caculate();
                            cartoonists[i].TextUpdate();
                        }
                        break;

                    case 2:
                        if (IxveRoData.LevelMax < 500)
                        {
                            IxveRoData.LevelMax = 500;
                        }
                        break;

                    case 3:
                        Double_Honor = 2;
                        break;

                    case 4:
                        if (IxveRoData.LevelMax < 999)
                        {
                            IxveRoData.LevelMax = 999;
                        }
                        break;

                    case 5:
                        Double_Click = 2;
                        for (int i = 0; i < Person_Count; i++)
                        {
                            cartoonists[i].Data_caculate();
                            cartoonists[i].TextUpdate();
                        }
                        break;

                    case 6:
                        Double_Critical = 1.2f;
                        for (int i = 0; i < Person_Count; i++)
                        {
                            cartoonists[i].Data_caculate();
                            cartoonists[i].TextUpdate();
                        }
                        break;

                    case 7:
                        Action_Discount = 0.9m;
                        break;

                    case 8:
                        Personal_Discount = 0.9m;
                        // Refreshes the price labels of all six personal item categories when that
                        // panel exists.
                        if (Personal_Item_Category.me != null)
                        {
                            Personal_Item_Category.me.TextUpdate(0);
                            Personal_Item_Category.me.TextUpdate(1);
                            Personal_Item_Category.me.TextUpdate(2);
                            Personal_Item_Category.me.TextUpdate(3);
                            Personal_Item_Category.me.TextUpdate(4);
                            Personal_Item_Category.me.TextUpdate(5);
                        }
                        break;

                    case 9:
                        Double_Work = 2;
                        for (int i = 0; i < Person_Count; i++)
                        {
                            cartoonists[i].Data_caculate();
                            cartoonists[i].TextUpdate();
                        }
                        break;
                }
            }
        }
        else if (Category == 1)
        { 
            if(Colony_Country[Number] == 1)
            {
                switch (Number)
                {
                    case 0:
                        Furniture_Discount = 0.9m;
                        if (Interior_Item_Category.me != null)
                        {
                            Interior_Item_Category.me.TextUpdate(0);
                            Interior_Item_Category.me.TextUpdate(1);
                            Interior_Item_Category.me.TextUpdate(2);
                            Interior_Item_Category.me.TextUpdate(5);
                        }
                        break;

                    case 1:
                        Double_Pay = 2;
                        for (int i = 0; i < Person_Count; i++)
                        {
                            cartoonists[i].Data_caculate();
                            cartoonists[i].TextUpdate();
                        }
                        break;

                    case 2:
                        Double_Fiver = 1.5f;
                        break;

                    case 3:
                        FoodPricePer -= 10;
                        break;

                    case 4:
                        break;
                    case 5:
                        break;
                }
            }
        }
        // Every call ends by refreshing DPS, whether or not a perk applied.
        DPSUpdate();
    }

    /* 카메라 흔들기 */
    public void CameraShake()
    {
        // Shakes the main camera by one unit on x and y for 0.4 seconds.
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash(
            "x", 1f, "y", 1f, "time", 0.4f));
    }

    /* 퍼미션 부여 요청 */
    public GameObject Permission_SD;
    public bool FirstMeal;

    public void Permission_Request()
    {
        // Asks for the storage permission and closes the prompt whatever the answer.
        SA_Singleton<PermissionsManager>.Instance.RequestPermissions (AN_ManifestPermission.WRITE_EXTERNAL_STORAGE);
        Popup(null, false);
    }

    /* 페이스북 스크린샷 찍고 공유 */
    public void ShareToFB()
    {
        // On Android the screenshot share needs the storage permission, so without it the
        // permission prompt opens instead; on other platforms it shares directly.
        if(Application.platform == RuntimePlatform.Android)
        {
            if (!PermissionsManager.IsPermissionGranted(AN_ManifestPermission.WRITE_EXTERNAL_STORAGE))
            {
                Popup(Permission_SD, true);
            }
            else
            {
                UM_Social.me.ScreenshotToFacebook();
            }
        }
        else
        {
            UM_Social.me.ScreenshotToFacebook();
        }
    }

    /* 트위터 스크린샷 찍고 공유 */
    public void ShareToTwitter()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            if (!PermissionsManager.IsPermissionGranted(AN_ManifestPermission.WRITE_EXTERNAL_STORAGE))
            {
                Popup(Permission_SD, true);
            }
            else
            {
                UM_Social.me.ScreenshotToTwitter();
            }
        }
        else
        {
            UM_Social.me.ScreenshotToTwitter();
        }
    }

    /* 리셋 셋팅 */
    public void Resetting()
    {
        // Puts every furniture piece in the places back into stock and removes its bonus, empties
        // each place, and saves 100, the empty value, for it.
        for(int i = 0; i < Maximun_Place; i++)
        {
            // 비워있지 않으면 아이템 반환
            if(Place[i].Object_Number > 100)
            {
                Furniture_Possible_Quantoty[Place[i].Object_Number - 100]++;
                Furniture_ADD(Place[i].Object_Number - 100, false);
            }
            Possible_Place--;
            Place[i].MakeEmpty();
            PlayerPrefs.SetInt(string.Format("Place_{0:000}_Number",i),100);
        }

        // Wall slots are only cleared and set to 100; their pieces are not returned to stock here.
        for(int i = 0; i < Wall.Length; i++)
        {
            if (Wall[i] != null)
            {
                Wall[i].MakeEmpty();
                Wall[i].PlaceSetting(100, false);
            }
        }

        // Seats each hired cartoonist at the first free place, facing 1, and restores its state.
        for(int i = 0; i < Person_Count; i++)
        {
            int realEmpty = FindEmpty();
            Debug.Log(realEmpty);
            Place[realEmpty].PlaceSetting(i, false);
            Place[realEmpty].Direction_Setting(1);
            cartoonists[i].Restore();
        }
        
        if(Interior_Item_Category.me != null)
            Interior_Item_Category.me.TextUpdate(5);

        me.DPSUpdate();

        // Closes every popup, which also returns the game to Play.
        PopupAllClose();
    }

    /* 절약 단가피버 저장 */
    public float SavedFiver = 0;
    public GameObject FiverUse_btn;
     public UILabel SavedFiver_label;

    public GameObject Cow;
    public GameObject[] FreeFood;

    public void FiverSave(float value)
    {
        // Adds unused fever seconds to a saved bank, stores it, and shows the button that spends
        // it.
        SavedFiver += value;
        PlayerPrefs.SetFloat("FiverSave", SavedFiver);
        SavedFiver_label.text = string.Format("{0:N0}", SavedFiver) + Localization.Get("SaveFiver");
        FiverUse_btn.SetActive(true);
    }

    public void SaveFiverUse()
    {
        // Saved fever cannot start during a fever. Otherwise it starts as a double fever with the
        // banked seconds and then empties the bank; a bank of 0 or 1 counts as a marker and gives
        // the default length instead.
        if (me.FiverMode)
        {
            SoundManager.me.Warning();
            Popup_Warning_Fooding.SetActive(false);
            Popup_Warning_Fooding.SetActive(true);
        }
        else
        {
            FiverUse_btn.SetActive(false);
            me.DoubleMode = true;
            me.FiverModeStart(SavedFiver, true);
            SavedFiver = 0;
            PlayerPrefs.SetFloat("FiverSave", SavedFiver);
        }
    }

    public GameObject LongTime_Window;
    public UILabel LongTime_Gold;
    public UILabel LongTime_Like;

    private decimal Ps_Gold = 0;
    private decimal Ps_Like = 0;
    private int T;

    public void OpenLongTimeWIndow()
    {
        // Offline time is counted in whole minutes and capped at 1440, which is 24 hours.
        int minutes = AD_timer.GetRemainCount_Sec(0,9) /60;

        if(minutes > 1440)
        {
            minutes = 1440;
        }
        // Saves the timer at once so the same absence is not paid twice.
        AD_timer.Save(0, 9);
        // Gold is minutes times DPS, and honor is whole hours times hires: 150 minutes with 3
        // cartoonists gives 2 × 3 = 6 honor, because minutes / 60 is integer division.
        Ps_Gold = minutes * GetDPS();
        Ps_Like = minutes / 60 * Person_Count;
        LongTime_Gold.text = IxveRoData.GToS(Ps_Gold, 30);
        LongTime_Like.text = IxveRoData.HonorToString(Ps_Like, 30);
        Popup(LongTime_Window, true);
    }

    public void GetGold_byTime()
    {
        SoundManager.me.Pop();
        // Either reward is paid on its own, and closing the stack discards the other.
        GetGold(Ps_Gold);
        PopupAllClose();
    }

    public void GetLike_byTime()
    {
        SoundManager.me.Pop();
        GetHonor(Ps_Like, true);
        PopupAllClose();
    }

    public UILabel EndingCount;

    public Popup_sale popup_sale;
    public void Sale()
    {
        // Vibrates only when Manner is 0, then fills the sale popup and pushes it.
        if (IxveRoData.Manner == 0)
        {
            Handheld.Vibrate();
        }
        popup_sale.Setup();
        Popup(popup_sale.gameObject, true);
    }

    /* 내쿰사배너 */
    public GameObject Banner;
    public GameObject Banner_KOMICA;
    public GameObject KOMICA_ICON;
    public int KOMICA_count;
    public GameObject Coupon;
    public GameObject BTN_Go_KOMICA;
    public GameObject BTN_CLOSE;
    public GameObject BTN_OK;

    public int Banner_count;

    public void OpenBanner()
    {
        // Shows a full-screen ad from the third launch on, unless PLUS is owned.
        if (IxveRoData.PlayCount > 2 && !IxveRoData.PLUS)
        {
            UM_Ad.me.Show_FullAD();
            UM_Ad.me.Load_FullAD();
        }

        KOMICA_count = PlayerPrefs.GetInt("AZ_count", 0);
        // The AZ_count banner opens on each launch until its counter reaches 30; the reward
        // buttons add 10 or 16 to end it sooner.
        if (KOMICA_count < 30)
        {
            KOMICA_ICON.SetActive(true);
            KOMICA_count++;
            PlayerPrefs.SetInt("AZ_count", KOMICA_count);
            Popup(Banner_KOMICA, true);
        }
        else
        {
            KOMICA_ICON.SetActive(false);
            if (IxveRoData.PlayCount >= 2)
            {
                Banner_count = PlayerPrefs.GetInt("Banner_B", 0);
                Banner_count++;

                PlayerPrefs.SetInt("Banner_B", Banner_count);

                // After that, from the second launch, Banner shows on its first 9 counts and then
                // on counts 10, 15, 20, 25 and 30 only.
                if (Banner_count < 10)
                {
                    Popup(Banner, true);
                }
                else if (Banner_count < 31 && Banner_count % 5 == 0)
                {
                    Popup(Banner, true);
                }
            }
        }
    }

    public void Open_KOMICA()
    {
        SoundManager.me.Click();
        Popup(Banner_KOMICA, true);
    }

    public void Open_Coupon()
    {
        SoundManager.me.Click();
        Popup(null, false);
        Popup(Coupon, true);
    }

    public void Check_Banner()
    {
        SoundManager.me.Click();
        // Swaps the buttons to a single OK before the page opens, so the reward comes from
        // FInal_Check.
        BTN_Go_KOMICA.SetActive(false);
        BTN_CLOSE.SetActive(false);
        BTN_OK.SetActive(true);
        Application.OpenURL("http://www.comica.com/event/event_coupon.asp");
    }

    public void FInal_Check()
    {
        SoundManager.me.Click();
        // Adds 16 to the banner counter, grants 9990000 gold, and closes the banner.
        KOMICA_count += 16;
        PlayerPrefs.SetInt("AZ_count", KOMICA_count);
        SoundManager.me.GetCoin();
        GetGold(9990000);
        Popup(null, false);
        KOMICA_ICON.SetActive(false);
    }

    public void CloseBanner()
    {
        SoundManager.me.Fail();
        Popup(null, false);
    }

    public void GoDownload()
    {
        // Adds 10 to the Banner_B counter, opens the store page for the platform, and grants
        // 9990000 gold.
        Banner_count+=10;

        PlayerPrefs.SetInt("Banner_B", Banner_count);
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://promo.example/android");
        }
        else
        {
            Application.OpenURL("https://promo.example/ios");
        }
        SoundManager.me.GetCoin();
        GetGold(9990000);
        Popup(null, false);
    }

    public void GoDownload_AZ()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.quizapp");
        }
        else
        {
            Application.OpenURL("https://itunes.apple.com/app/id0000000002");
        }
        SoundManager.me.Click();
        // Adds 10 to AZ_count and grants 9990000 gold; GoDownload_DUNGEON also adds 10 to
        // Banner_B.
        KOMICA_count += 10;
        PlayerPrefs.SetInt("AZ_count", KOMICA_count);
        SoundManager.me.GetCoin();
        GetGold(9990000);
        Popup(null, false);
        KOMICA_ICON.SetActive(false);
    }

    public void GoDownload_DUNGEON()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dungeonapp");
        }
        else
        {
            Application.OpenURL("https://itunes.apple.com/app/id0000000003");
        }
        SoundManager.me.Click();
        KOMICA_count += 10;
        PlayerPrefs.SetInt("AZ_count", KOMICA_count);
        Banner_count += 10;
        PlayerPrefs.SetInt("Banner_B", Banner_count);
        SoundManager.me.GetCoin();
        GetGold(9990000);
        Popup(null, false);
        KOMICA_ICON.SetActive(false);
    }

    public void Cheat()
    {
        // Sends the largest amounts through the normal setters, so the caps in GetHonor, GetGold
        // and GetCrystal limit them and the results are saved.
        GetHonor(9999999999999999999999999999m, true);
        GetGold(9999999999999999999999999999m);
        GetCrystal(99999999999999999999m);
    }
}
