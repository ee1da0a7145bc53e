/*
 * Keeps the game's saved state and its fixed tuning tables in one static class, and turns large
 * decimal amounts into short display strings. FirstLoad reads settings and counters from
 * PlayerPrefs. Load calls FirstLoad first, then copies money, cartoonists, items, furniture,
 * achievements, places, HP, colonies and action counts into the MainPublisher.me singleton and
 * calls that object's refresh methods, so MainPublisher.me and its arrays must exist before Load
 * runs. The Save methods write single values back under the key names Load reads, and Reset
 * overwrites those keys with starting values. GToS and HonorToString share the static text field
 * as their working buffer.
 */
using UnityEngine;
using System.Text;

public static class IxveRoData{
    /// <summary>
    /// Not assigned in this class, so it stays false unless other code sets it before FirstLoad.
    /// When true, FirstLoad, Load and Reset use 301 instead of 1 as the fallback crystal amount,
    /// and FirstLoad uses 1 instead of 0 as the fallback for AD_Remove.
    /// </summary>
    public static bool PLUS;
    public static int Language;
    /// <summary>
    /// Number of cartoonist slots. Load, GoldSave and Reset each loop over exactly this many, so
    /// MainPublisher.me.cartoonists and CartoonistDB.cartoonistDB need at least 30 entries for Load
    /// to finish.
    /// </summary>
    public static int ALLPlayerCount = 30;
    public static int LevelMax = 100;
    public static int Manner = 0;
    public static int LowPhone = 0;
    public static int BGM = 0;
    public static int Sound = 0;
    /// <summary>
    /// PlayCount and PlayTime are decimals kept as strings, because PlayerPrefs only stores int,
    /// float and string values. FirstLoad parses them with decimal.Parse, so a stored string that
    /// is not a number would throw there.
    /// </summary>
    public static decimal PlayCount = 0;
    public static decimal PlayTime = 0;
    public static int Lock_Lv = 0;
    public static int DB_Mode;
    public static int DB_Mode_Sample;
    public static int Tutorial_LV;
    /// <summary>
    /// Loaded in FirstLoad with a fallback of 301 when PLUS is set and 1 otherwise. Reset copies
    /// the stored IAP_Crystal string into the Crystal key, so a new run starts its crystals from
    /// this saved amount.
    /// </summary>
    public static decimal IAP_Crystal;
    public static int AD_Remove;
    public static int Review = 0;
    public static int FaceBook = 0;
    public static int Ending_Count;
    public static int Package;
    public static bool[] Other_Possible = new bool[]{true, true, true, true, true, true, true, true, true,true}; 
    public static bool[] Award_Possible = new bool[]{true, true, true, true, true, true, true, true, true,true};
    public static int[] CrystalGetValue = new int[]{100, 650, 1500, 3400, 20000, 100000, 999, 9000, 20000};

    public static int[] DB_Price = new int[] { 999, 9999, 19999, 49999, 99999 };

    public static decimal[] Food_Price = new decimal[] { 0, 10, 15, 30, 100 , 50 , 100};

    public static decimal[] Action_Price = new decimal[] { 0, 0, 0, 0, 1000000, 10000000 , 500000000, 1000000000,1E10M};

    /// <summary>
    /// Number of usable places for each place level. Load takes Possible_PlaceNumber[Place_Lv] as
    /// MainPublisher.me.Maximun_Place, so Place_Lv must stay between 0 and 19. For example,
    /// Place_Lv 0 gives 4 active places and Place_Lv 5 gives 20.
    /// </summary>
    public static int[] Possible_PlaceNumber = new int[] {4, 6, 9, 12, 16, 20,22, 25, 28, 32, 36,38,41,44, 48,52, 54,57,60,64 };

    /// <summary>
    /// Five rows of 21 decimals, read as [row, column]. The M suffix keeps values such as 9.999E27M
    /// exact as decimals, and decimal tops out near 7.9E28.
    /// </summary>
    public static decimal[,] Price_Per_Interior = new decimal[,] {
            { 0, 50000, 10000000, 500000000, 2000000000, 1E10M, 5E10M, 2E11M, 5E12M, 2E13M, 1E15M, 5E17M, 2E19M, 1E21M, 5E23M, 2E24M, 1E25M, 5E26M, 1E27M, 5E27M, 9.999E27M },
            { 0, 50000, 1000000, 50000000, 100000000, 1E10M, 5E12M, 2E15M, 5E18M, 2E21M, 1E24M, 5E27M, 2E20M, 1E22M, 5E23M, 2E24M, 1E25M, 5E26M, 1E27M, 5E27M, 9.999E27M },
            { 0, 50000, 1000000, 50000000, 100000000, 1E10M, 5E12M, 2E15M, 5E18M, 2E21M, 1E24M, 5E27M, 2E20M,
                        1E22M, 5E23M, 2E24M, 1E25M, 5E26M, 1E27M, 5E27M, 9.999E27M },
            { 0, 200000, 10000000, 1000000000, 5E10M, 1E12M, 1000000, 50000000, 250000000, 1250000000, 1E10M, 100000000, 2000000000, 5E10M, 2E11M, 1E13M, 100000000, 100000000, 
                        1E12M, 100000000, 1E16M },
            { 0, 100000, 1000000, 200000000, 5E9M, 100000000, 5E10M, 20000000, 400000000, 8E9M, 1E11M, 100000000, 50000000, 50000000, 50000000, 1E10M,
              1E10M, 1E10M, 1E10M, 1E12M, 1E17M
            }
    };

    /// <summary>
    /// Six rows of 16 values, with column 0 set to 0 in every row. That shape lines up with the six
    /// categories and the item indices 1 to 15 that Load and Reset walk for the
    /// Personal_Item_Have_Quantity keys.
    /// </summary>
    public static decimal[,] Price_Per_Personal_Item = new decimal[,]{
            { 0, 5000, 50000, 500000, 20000000, 500000000, 1E10M, 5E11M, 2E13M, 1E15M, 5E16M, 2E18M, 1E20M, 5E21M, 2E23M, 1E25M },
            { 0, 5000, 50000, 500000, 20000000, 500000000, 1E10M, 5E11M, 2E13M, 1E15M, 5E16M, 2E18M, 1E20M, 5E21M, 2E23M, 1E25M },
            { 0, 5000, 50000, 500000, 20000000, 500000000, 1E10M, 5E11M, 2E13M, 1E15M, 5E16M, 2E18M, 1E20M, 5E21M, 2E23M, 1E25M },
            { 0, 10000, 1000000, 500000000, 2E11M, 5E14M, 1E17M, 5E19M, 2E21M, 1E23M, 5E25M, 1E25M, 1E14M, 5E14M, 2E15M, 1E16M },
            { 0, 10000, 1000000, 500000000, 2E11M, 5E14M, 1E17M, 5E19M, 2E21M, 1E23M, 5E25M, 1E25M,
                        1E14M, 5E14M, 2E15M, 1E16M },
            { 0, 10000, 1000000, 500000000, 2E11M, 5E14M, 1E17M, 5E19M, 2E21M, 1E23M, 5E25M, 1E25M, 1E14M, 5E14M, 2E15M, 1E16M
            }
    };

    /// <summary>
    /// Two rows of ten decimals, indexed [row, column]. Row 1 holds its large amounts only in
    /// columns 0 to 5, and columns 6 to 9 hold 1.
    /// </summary>
    public static decimal[,] Price_Colony = new decimal[,]{
        /*회사*/{ 1000000000, 5E9M, 2E10M, 5E11M, 8E12M, 9.99E14M, 3E15M, 6E16M, 9E17M, 9.99E18M },
        /*국가*/{ 9E20M, 9.99E22M, 9E24M, 9.9E25M, 9.99E26M, 9.999E27M, 1, 1, 1, 1 }
    };

    /// <summary>
    /// 회사 차리고있고 국가 차리는데 필요한 명예
    /// </summary>
    public static decimal[,] Colony_NeedHonor = new decimal[,]
    {
        /*회사*/{77777, 100000,300000,300000,1000000,5000000,10000000 ,35000000 , 70000000,100000000 },
        /*국가*/{200000000, 300000000, 400000000, 500000000,1000000000,1E10M,default,default,default,default}
    };

    /// <summary>
    /// Speed_PerPC, Speed_PerDesk, Critical_PerChair, Honor_PerFigure and Advantage_PerNameTag each
    /// hold 16 floats, so their valid indices run from 0 to 15. MaxFiverTime_PerCushion holds only
    /// 11 entries, index 0 to 10.
    /// </summary>
    public static float[] Speed_PerPC = new float[] { 
            0.2f, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 
    };
    public static float[] Speed_PerDesk = new float[] { 0.1f, 0.2f, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 15
    };

    public static float[] Critical_PerChair = new float[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1, 1.1f, 1.2f, 1.4f, 1.6f, 1.8f, 2.0f }
    ;
    
    public static float[] MaxFiverTime_PerCushion = new float[] { 
        0, 1, 2f, 3, 4, 5, 6, 7, 8, 9, 10
     };

    public static float[] Honor_PerFigure = new float[] { 
        1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16
     };

    public static float[] Advantage_PerNameTag = new float[] { 
        0, 3, 6, 9, 12, 15, 18, 21, 24, 27, 30, 33, 36, 39, 42, 50
     };

    /// <summary>
    /// Nine ascending honor amounts, index 0 to 8.
    /// </summary>
    public static decimal[] Action_need_honor = new decimal[]
    {
        100, 999, 3000,4000,12345,18000, 40000 , 77777  ,200000
    };

    /// <summary>
    /// Eighteen entries, index 0 to 17.
    /// </summary>
    public static decimal[] Tutorial_honor = new decimal[]{
        1,
        10,
        100,
        888,
        999,
        1234,
        1369,
        2222,
        3000,
        4000,
        5000,
        7777,
        12345,
        22222,
        40000,
        77777,
        200000,
        100000,
    };

    /// <summary>
    /// Thirty entries, the same count as ALLPlayerCount, with 0 at index 0. The last entries, such
    /// as 3000000000, are larger than the int range and fit only because the array is decimal.
    /// </summary>
    public static decimal[] Cartoonist_Need_honor = new decimal[]{
                0,
                40,
                777,
                1999,
                4800,
                5555,
                9000,
                11111,
                15000,
                22222,
                30000,
                55555,
                100000,
                250000,
                330000,
                800000,
                1500000,
                3000000,
                5000000,
                8000000,
                15000000,
                25000000,
                40000000,
                60000000,
                100000000,
                300000000,
                600000000,
                1000000000,
                3000000000,
                6000000000
    };

    /// <summary>
    /// Shared working buffer for GToS and HonorToString. Each call clears it, builds the result in
    /// it and returns it. Strings are immutable, so a caller's earlier result stays intact, but the
    /// field itself holds only the latest result.
    /// </summary>
    public static string text;

    /// <summary>
    /// Reads the settings and counters that do not touch MainPublisher. The second argument of each
    /// Get call is the value used when the key is missing. After BGM and Sound are set, it calls
    /// SoundManager.me.Check().
    /// </summary>
    public static void FirstLoad() {

        Package = PlayerPrefs.GetInt("Package", 0);
        BGM = PlayerPrefs.GetInt("BGM", 0);
        Sound = PlayerPrefs.GetInt("Sound", 0);
        Debug.Log("BGM : " + BGM + " , Sound : " + Sound + " , Review : " + IxveRoData.Review);

        Manner = PlayerPrefs.GetInt("Manner", 0);
        LowPhone = PlayerPrefs.GetInt("LowPhone", 0);
        // Parsed back from strings. The "0" fallback keeps a first run parseable.
        PlayCount = decimal.Parse(PlayerPrefs.GetString("PlayCount", "0"));
        PlayTime = decimal.Parse(PlayerPrefs.GetString("PlayTime", "0"));
        Tutorial_LV = PlayerPrefs.GetInt("Tutorial_LV", 0);
        Lock_Lv = PlayerPrefs.GetInt("Lock_Lv", 0);
        DB_Mode = PlayerPrefs.GetInt("DB_Mode", 0);
        DB_Mode_Sample = PlayerPrefs.GetInt("DB_Mode_Sample", 0);
        Review = PlayerPrefs.GetInt("Review", 0);
        FaceBook = PlayerPrefs.GetInt("FaceBook", 0);
        Ending_Count = PlayerPrefs.GetInt("Ending_Count", 0);
        Debug.Log(PLUS);
        // PLUS changes only the fallbacks. If IAP_Crystal or AD_Remove are already saved, both
        // branches return the stored values.
        if (PLUS) {
            IAP_Crystal = decimal.Parse(PlayerPrefs.GetString("IAP_Crystal", "301"));
            AD_Remove = PlayerPrefs.GetInt("AD_Remove", 1);
        } else {
            IAP_Crystal = decimal.Parse(PlayerPrefs.GetString("IAP_Crystal", "1"));
            AD_Remove = PlayerPrefs.GetInt("AD_Remove", 0);
        }
        Debug.Log("여기는 오니?");
        // Called last, so it runs after BGM and Sound hold their stored values.
        SoundManager.me.Check();

    }

    /// <summary>
    /// Restores the whole game state into MainPublisher.me. FirstLoad runs first because the ending
    /// label below needs Ending_Count. After each group of values is read, the matching refresh
    /// call (Ground_Change, Wall_Change, CountUpdate, Wall_Setting, ColonyCheck) runs, so each
    /// refresh sees the loaded numbers.
    /// </summary>
    public static void Load() {

        FirstLoad();

      Debug.Log("First Data Load");
        // After at least one ending, the label shows the next playthrough number followed by the
        // localized EndPlay text. For example, Ending_Count 2 shows 3. With 0 the label is left
        // untouched.
        if (Ending_Count > 0) {
            MainPublisher.me.EndingCount.text = string.Format("{0}", Ending_Count + 1) + Localization.Get("EndPlay");
            MainPublisher.me.EndingCount.gameObject.SetActive(true);
        }
        // Missing keys give a fresh game with 5001 gold and 1 honor.
        MainPublisher.me.Gold = decimal.Parse(PlayerPrefs.GetString("Gold", "5001"));
        MainPublisher.me.Honor = decimal.Parse(PlayerPrefs.GetString("Honor", "1"));
        Debug.Log(PLUS);
        // The same PLUS choice between 301 and 1 that FirstLoad uses for IAP_Crystal also sets the
        // Crystal fallback here.
        if (PLUS)
            MainPublisher.me.Crystal = decimal.Parse(PlayerPrefs.GetString("Crystal", "301"));
        else
            MainPublisher.me.Crystal = decimal.Parse(PlayerPrefs.GetString("Crystal", "1"));
        // A positive saved value makes FiverSave(0) run at once. A value of 0 or a missing key
        // skips that call.
        MainPublisher.me.SavedFiver = PlayerPrefs.GetFloat("FiverSave", 0);

        if (MainPublisher.me.SavedFiver > 0)
            MainPublisher.me.FiverSave(0);

        MainPublisher.me.Person_Count = PlayerPrefs.GetInt("Person_Count", 0);
        for (int i = 0; i < ALLPlayerCount; i++) {
            // Each slot's keys pad the index to three digits with {0:000}, so slot 7 reads
            // Person_007_LV. Save_Person, GoldSave and Reset build keys the same way, so any
            // change to this format must be made in all of them.
            MainPublisher.me.cartoonists[i].Level = PlayerPrefs.GetInt(string.Format("Person_{0:000}_LV", i));
            MainPublisher.me.cartoonists[i].toon_name = PlayerPrefs.GetString(string.Format("Person_{0:000}_toon_name", i));
            MainPublisher.me.cartoonists[i].history = PlayerPrefs.GetString(string.Format("Person_{0:000}_history", i));
            // Total_toon_count and Desk_Number fall back to 1, and the other slot values fall back
            // to 0 or an empty string. These are the same values Reset writes.
            MainPublisher.me.cartoonists[i].Total_toon_count = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Total_toon_count", i),1);
            MainPublisher.me.cartoonists[i].time_now = PlayerPrefs.GetFloat(string.Format("Person_{0:000}_time_now", i));
            MainPublisher.me.cartoonists[i].toon_count = decimal.Parse(PlayerPrefs.GetString(string.Format("Person_{0:000}_toon_count", i), "0"));

            MainPublisher.me.cartoonists[i].PC_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_PC_Number", i));
            MainPublisher.me.cartoonists[i].Desk_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Desk_Number", i), 1);
            MainPublisher.me.cartoonists[i].Chair_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Chair_Number", i));
            MainPublisher.me.cartoonists[i].Cushion_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Cushion_Number", i));
            MainPublisher.me.cartoonists[i].Figure_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_Figure_Number", i));
            MainPublisher.me.cartoonists[i].NameTag_Number = PlayerPrefs.GetInt(string.Format("Person_{0:000}_NameTag_Number", i));
            // CT comes from the static CartoonistDB table at index i, not from PlayerPrefs, so it
            // is never restored from a save.
            MainPublisher.me.cartoonists[i].CT = CartoonistDB.cartoonistDB[i].Comics_T;
        }

        // Covers six categories with item indices 1 to 15. Index 0 is never read or written, which
        // matches the 0 in column 0 of Price_Per_Personal_Item. For example, category 2, item 5
        // reads Personal_Item_Have_Quantity_002_005.
        for (int i = 0; i < 6; i++) {
            for (int j = 1; j < 16; j++) {
                MainPublisher.me.Personal_Item_Have_Quantoty[i, j] = PlayerPrefs.GetInt(string.Format("Personal_Item_Have_Quantity_{0:000}_{1:000}", i, j));
                // After every load, the possible quantity starts equal to the owned quantity.
                MainPublisher.me.Personal_Item_Possible_Quantoty[i, j] = MainPublisher.me.Personal_Item_Have_Quantoty[i, j];
            }
        }
        // Ground and wall numbers and levels fall back to 0, the same values Reset writes.
        MainPublisher.me.Ground_Number = PlayerPrefs.GetInt("Ground_Number", 0);
        MainPublisher.me.Ground_Lv = PlayerPrefs.GetInt("Ground_Lv", 0);
        MainPublisher.me.Wall_Number = PlayerPrefs.GetInt("Wall_Number", 0);
        MainPublisher.me.Wall_Lv = PlayerPrefs.GetInt("Wall_Lv", 0);
        // Called only after both the numbers and the levels are read.
        MainPublisher.me.Ground_Change(MainPublisher.me.Ground_Number);
        MainPublisher.me.Wall_Change(MainPublisher.me.Wall_Number);
        // The loop bounds come from the arrays' own lengths. Reset clears indices 0 to 20 for both
        // furniture kinds.
        for (int i = 0; i < MainPublisher.me.Furniture_Have_Quantoty.Length; i++) {
            MainPublisher.me.Furniture_Have_Quantoty[i] = PlayerPrefs.GetInt(string.Format("Furniture_{0:000}_Have_Quantoty", i));
            MainPublisher.me.Furniture_Possible_Quantoty[i] = MainPublisher.me.Furniture_Have_Quantoty[i];
        }

        for (int i = 0; i < MainPublisher.me.Furniture_Wall_Have_Quantoty.Length; i++) {
            MainPublisher.me.Furniture_Wall_Have_Quantoty[i] = PlayerPrefs.GetInt(string.Format("Furniture_Wall_{0:000}_Have_Quantoty", i));
            MainPublisher.me.Furniture_Wall_Possible_Quantoty[i] = MainPublisher.me.Furniture_Wall_Have_Quantoty[i];
        }

        // Achievement data goes into the static arrays of Arch_DB, with the count taken from
        // MainPublisher.me.AM.Arch.Length. Reset clears 48 entries of each key. CountUpdate then
        // runs once on the loaded values.
        for(int i=0; i < MainPublisher.me.AM.Arch.Length;i++) {
			Arch_DB.Fin[i] = PlayerPrefs.GetInt(string.Format("Arch_fin_{0:000}", i), 0);
			Arch_DB.Fin_Get[i] = PlayerPrefs.GetInt(string.Format("Arch_fin_get_{0:000}", i), 0);
			Arch_DB.Now_Number[i] = PlayerPrefs.GetFloat(string.Format("Arch_count_{0:000}",i), 0);
		}
		MainPublisher.me.AM.CountUpdate();

		MainPublisher.me.Place_Lv = PlayerPrefs.GetInt("Place_Lv", 0);
        // A stored Place_Lv outside 0 to 19 would make this lookup throw an
        // IndexOutOfRangeException.
        MainPublisher.me.Maximun_Place = Possible_PlaceNumber[MainPublisher.me.Place_Lv];

        // From Place_Lv 5 on, which means 20 or more places, BTN_right is shown. Below that level
        // it keeps whatever state it had.
        if (MainPublisher.me.Place_Lv >= 5) 
            MainPublisher.me.BTN_right.SetActive(true);
        

        // Places below Maximun_Place are enabled and restored with a fallback number of 100 (the
        // value Reset writes) and a fallback direction of 1. The rest are disabled. For example,
        // Maximun_Place 6 enables Place[0] to Place[5].
        for (int i = 0; i < MainPublisher.me.Place.Length; i++) {
            if (i < MainPublisher.me.Maximun_Place) {
                MainPublisher.me.Place[i].gameObject.SetActive(true);
                MainPublisher.me.Place[i].PlaceSetting(PlayerPrefs.GetInt(string.Format("Place_{0:000}_Number", i), 100),true);
                MainPublisher.me.Place[i].Direction_Setting(PlayerPrefs.GetInt(string.Format("Place_{0:000}_Direction", i), 1));
                
            }else
            MainPublisher.me.Place[i].gameObject.SetActive(false);
        }
       	// HP is the saved value minus AD_timer.GetRemainCount_Sec(0, 9) times perHeal. For
       	// example, a saved 50, a returned count of 10 and a perHeal of 2 give 30. The two checks
       	// below then keep it in range: below 0 becomes 0, and above HP_MAX becomes HP_MAX - 5.
       	MainPublisher.me.HP = PlayerPrefs.GetFloat("HP") - AD_timer.GetRemainCount_Sec(0, 9)*MainPublisher.me.perHeal;
		if (MainPublisher.me.HP < 0) {
			MainPublisher.me.HP = 0;

		}
        if (MainPublisher.me.HP > MainPublisher.me.HP_MAX) {
            MainPublisher.me.HP = MainPublisher.me.HP_MAX - 5f;
        }
        // Uses the loaded Place_Lv, so it must come after Place_Lv is read.
        MainPublisher.me.Wall_Setting(MainPublisher.me.Place_Lv);

        // Each colony value is read and passed straight to ColonyCheck. Companies use category 0
        // and countries use category 1, the same numbering Save_Colony uses.
        for (int i = 0; i < MainPublisher.me.Colony_Company.Length; i++) {
            MainPublisher.me.Colony_Company[i] = PlayerPrefs.GetInt(string.Format("Colony_Company_{0:000}", i));
            MainPublisher.me.ColonyCheck(true, 0, i);
        }
        for (int i = 0; i < MainPublisher.me.Colony_Country.Length-1; i++) {
            MainPublisher.me.Colony_Country[i] = PlayerPrefs.GetInt(string.Format("Colony_Country_{0:000}", i));
            MainPublisher.me.ColonyCheck(true, 1, i);
        }
        // Ten action counters are decimals stored as strings. They fall back to 1, not 0, which
        // matches what Reset writes.
        for (int i = 0; i < 10; i++) {
            MainPublisher.me.Action_Count[i] = decimal.Parse(PlayerPrefs.GetString(string.Format("Action_Count_{0:000}", i), "1"));
        }
    }

    /// <summary>
    /// Saves gold as a string, HP as a float and every cartoonist's time_now, all under the keys
    /// Load reads.
    /// </summary>
    public static void GoldSave() {
        PlayerPrefs.SetString("Gold", MainPublisher.me.Gold.ToString());
        PlayerPrefs.SetFloat("HP", MainPublisher.me.HP);
        for (int i = 0; i < ALLPlayerCount; i++) {
            PlayerPrefs.SetFloat(string.Format("Person_{0:000}_time_now", i), MainPublisher.me.cartoonists[i].time_now);
        }
    }
    /// <summary>
    /// HonorSave and Save_Crystal write their decimals through ToString, so Load can parse them
    /// back with decimal.Parse.
    /// </summary>
    public static void HonorSave() {
        PlayerPrefs.SetString("Honor", MainPublisher.me.Honor.ToString());
    }

    public static void Save_Crystal() {
        PlayerPrefs.SetString("Crystal", MainPublisher.me.Crystal.ToString());
    }

    /// <summary>
    /// Writes only the level of one slot, under the Person_xxx_LV key that Load reads.
    /// </summary>
    public static void Save_Person(int Person_Number,int Level) {
        PlayerPrefs.SetInt(string.Format("Person_{0:000}_LV", Person_Number),Level);
    }

    /// <summary>
    /// Writes the current owned count from MainPublisher.me. Category_Number must be 0 to 5 and
    /// Item_Number must lie within the array's second dimension, or the lookup throws.
    /// </summary>
    public static void Save_Personal_Item(int Category_Number ,int Item_Number) {
        PlayerPrefs.SetInt(string.Format("Personal_Item_Have_Quantity_{0:000}_{1:000}", Category_Number, Item_Number), MainPublisher.me.Personal_Item_Have_Quantoty[Category_Number, Item_Number]);
    }

    /// <summary>
    /// Ground_Wall true writes a Furniture_xxx_Have_Quantoty key from Furniture_Have_Quantoty.
    /// False writes a Furniture_Wall_xxx_Have_Quantoty key from Furniture_Wall_Have_Quantoty.
    /// </summary>
    public static void Save_Furniture_count(int Item_Number ,bool Ground_Wall) {
        if(Ground_Wall)
            PlayerPrefs.SetInt(string.Format("Furniture_{0:000}_Have_Quantoty", Item_Number), MainPublisher.me.Furniture_Have_Quantoty[Item_Number]);
        else
            PlayerPrefs.SetInt(string.Format("Furniture_Wall_{0:000}_Have_Quantoty", Item_Number), MainPublisher.me.Furniture_Wall_Have_Quantoty[Item_Number]);
    }

    /// <summary>
    /// Category 0 writes a company entry and category 1 writes a country entry. Any other category
    /// writes nothing.
    /// </summary>
    public static void Save_Colony(int Category_Number, int Item_Number) {
        switch (Category_Number) {
            case 0:
                PlayerPrefs.SetInt(string.Format("Colony_Company_{0:000}", Item_Number), MainPublisher.me.Colony_Company[Item_Number]);
                break;
            case 1:
                PlayerPrefs.SetInt(string.Format("Colony_Country_{0:000}" , Item_Number), MainPublisher.me.Colony_Country[Item_Number]);
                break;
        }
    }

    /// <summary>
    /// Writes starting values to PlayerPrefs only. The static fields and MainPublisher.me keep
    /// their current values until Load reads the keys again. Ending_Count, IAP_Crystal, AD_Remove
    /// and DB_Mode_Sample are not written, so they carry over. The Ending_Count check below decides
    /// the starting gold.
    /// </summary>
    public static void Reset() {

        PlayerPrefs.SetInt("TutoTutoFin", 0);
        PlayerPrefs.SetInt("Package", 0);
        PlayerPrefs.SetInt("BGM", 0);
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("Manner", 0);
        PlayerPrefs.SetInt("LowPhone", 0);
        PlayerPrefs.SetString("PlayCount", "0");
        PlayerPrefs.SetString("PlayTime", "0");
        PlayerPrefs.SetInt("Tutorial_LV", 0);
        PlayerPrefs.SetInt("Lock_Lv", 0);
        PlayerPrefs.SetInt("Story_Number", 0);
        PlayerPrefs.SetInt("Review", 0);
        PlayerPrefs.SetInt("FaceBook", 0);
        PlayerPrefs.SetString("Honor", "1");
        // Crystal restarts at the stored IAP_Crystal string. When that key is missing, it falls
        // back to 301 or 1 depending on PLUS.
        if (PLUS)
            PlayerPrefs.SetString("Crystal", PlayerPrefs.GetString("IAP_Crystal", "301"));
        else
            PlayerPrefs.SetString("Crystal", PlayerPrefs.GetString("IAP_Crystal", "1"));
        // With earlier endings, gold starts at 1 plus 10000 raised to (Ending_Count + 1), up to a
        // cap. For example, Ending_Count 1 gives 100000001 and Ending_Count 2 gives 1000000000001.
        // DB_Mode keeps its saved value in this branch.
        if (PlayerPrefs.GetInt("Ending_Count", 0) > 0) {
            decimal NextScale = 10000;
            // The NextScale < 1E28M test stops growth at 1E28, which is reached once Ending_Count
            // is 6 or more. This keeps the value below decimal's maximum of about 7.9E28, so the
            // multiplication cannot overflow.
            for (int i = 0; i < PlayerPrefs.GetInt("Ending_Count") && NextScale < 1E28M; i++) {
                NextScale *= 10000;
            } 
            PlayerPrefs.SetString("Gold", (1 + NextScale).ToString());
            PlayerPrefs.SetInt("Person_Count", 0);
        } else {
            // Without an ending, DB_Mode goes back to 0 and gold to the same 5001 that Load uses
            // for a missing key.
            PlayerPrefs.SetInt("DB_Mode", 0);
            PlayerPrefs.SetString("Gold", "5001");
            PlayerPrefs.SetInt("Person_Count", 0);
        }
        // Writes, for all ALLPlayerCount slots, the same per-slot values that Load falls back to.
        for (int i = 0; i < ALLPlayerCount; i++) {
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_LV", i), 0);
            PlayerPrefs.SetString(string.Format("Person_{0:000}_toon_name", i), string.Empty);
            PlayerPrefs.SetString(string.Format("Person_{0:000}_history", i), string.Empty);
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Total_toon_count", i), 1);
            PlayerPrefs.SetFloat(string.Format("Person_{0:000}_time_now", i), 0f);
            PlayerPrefs.SetString(string.Format("Person_{0:000}_toon_count", i), "0");
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_PC_Number", i), 0);
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Desk_Number", i), 1);
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Chair_Number", i), 0);
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Cushion_Number", i), 0);
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Figure_Number", i), 0);
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_NameTag_Number", i), 0);
        }
        // Uses the same range as Load: six categories by items 1 to 15, with index 0 skipped.
        for (int j = 0; j < 6; j++) {
            for (int k = 1; k < 16; k++) {
                PlayerPrefs.SetInt(string.Format("Personal_Item_Have_Quantity_{0:000}_{1:000}", j, k), 0);
            }
        }

        PlayerPrefs.SetInt("Ground_Number", 0);
        PlayerPrefs.SetInt("Ground_Lv", 0);
        PlayerPrefs.SetInt("Wall_Number", 0);
        PlayerPrefs.SetInt("Wall_Lv", 0);
        // Clears a fixed 21 ground furniture entries and 21 wall furniture entries.
        for (int i = 0; i < 21; i++) {
            PlayerPrefs.SetInt(string.Format("Furniture_{0:000}_Have_Quantoty", i), 0);
        }
        for (int i = 0; i < 21; i++) {
            PlayerPrefs.SetInt(string.Format("Furniture_Wall_{0:000}_Have_Quantoty", i), 0);
        }
        PlayerPrefs.SetInt("Place_Lv", 0);
        // Sets 64 place keys to 100, the same fallback Load uses. 64 is also the last entry of
        // Possible_PlaceNumber.
        for (int i = 0; i < 64; i++) {
            PlayerPrefs.SetInt(string.Format("Place_{0:000}_Number", i), 100);
        }

        for (int i = 0; i < 32; i++) {
            PlayerPrefs.SetInt(string.Format("Wall_{0:000}_Number", i), 100);
        }
        // Saved HP starts at 0. Load clamps it again after the timer adjustment.
        PlayerPrefs.SetFloat("HP", 0);

        // Clears ten company entries and six country entries, and resets ten action counters to
        // the string 1.
        for (int i = 0; i < 10; i++) {
            PlayerPrefs.SetInt(string.Format("Colony_Company_{0:000}", i), 0);
        }
        for (int i = 0; i < 6; i++) {
            PlayerPrefs.SetInt(string.Format("Colony_Country_{0:000}", i), 0);
        }
        for (int i = 0; i < 10; i++) {
            PlayerPrefs.SetString(string.Format("Action_Count_{0:000}", i), "1");
        }

		// Clears 48 achievement entries, each with its finished flag, its collected flag and its
		// float counter.
		for (int i=0;i< 48;i++) {
			 PlayerPrefs.SetInt(string.Format("Arch_fin_{0:000}",i),0);
			 PlayerPrefs.SetInt(string.Format("Arch_fin_get_{0:000}",i),0);
			 PlayerPrefs.SetFloat(string.Format("Arch_count_{0:000}",i), 0);
		}

    }

    /// <summary>
    /// Formats a decimal for display, with Language picking the style and StringSize the cut-off.
    /// It takes the same steps as GToS, which differs only in giving StringSize a default of 9.
    /// Languages 0 and 1 split the value into four-digit groups (10^4, 10^8 and so on up to 10^24)
    /// and append a unit character after each non-zero group. Any other Language uses thousands
    /// separators and, when the result is too long, a letter scale from a (10^3) to i (10^27).
    /// </summary>
    public static string HonorToString(decimal value,float StringSize) {
        // Cleared first because every branch below appends to it.
        text = string.Empty;
        if (Language == 0) {//Hangle
                // Each test isolates one four-digit group. For example, value % 1E28M / 1E24M
                // keeps the part from 10^24 up. The >= 1 check skips empty groups, so a zero group
                // gets no unit character.
                if (value >= 1E24M && (value % 1E28M / 1E24M >= 1))
                        text += string.Format("{0:N0}자", (int)(value % 1E28M / 1E24M));
                if (value >= 1E20M && (value % 1E24M / 1E20M >= 1))
                        text += string.Format("{0:N0}해", (int)(value % 1E24M / 1E20M));
                if (value >= 1E16M && (value % 1E20M / 1E16M >= 1))
                        text += string.Format("{0:N0}경", (int)(value % 1E20M / 1E16M));
                if (value >= 1E12M && (value % 1E16M / 1E12M >= 1))
                        text += string.Format("{0:N0}조", (int)(value % 1E16M / 1E12M));
                if (value >= 100000000 && (value % 1E12M / 100000000 >= 1))
                        text += string.Format("{0:N0}억", (int)(value % 1E12M / 100000000));
                if (value >= 10000 && (value % 100000000 / 10000 >= 1))
                        text += string.Format("{0:N0}만", (int)(value % 100000000 / 10000));
                // The lowest group is added without a unit. For example, 123456789 produces 1억,
                // then 2,345만, then 6,789. {0:N0} may put a group separator inside a four-digit
                // group, as in 2,345.
                if (value % 10000 != 0)
                    text += string.Format("{0:N0}", (int)(value % 10000));

            // Cuts long results according to StringSize. Over 27 characters is cut only when
            // StringSize is at least 27, over 10 only when it is exactly 10, and over 9 only when
            // it is exactly 9. When StringSize is below 9, anything past StringSize is cut. Other
            // sizes, such as 15, leave the text whole. For example, 123456789 at size 9 has 13
            // characters and becomes 1억2,345만6..
            if (text.Length > 27 && StringSize >= 27)
                    text = text.Substring(0, 27) + "..";
                else if (text.Length > 10 && StringSize == 10)
                    text = text.Substring(0, 10) + "..";
                else if (text.Length > 9 && StringSize == 9)
                    text = text.Substring(0, 9) + "..";
                else if (StringSize < 9 && text.Length > StringSize)
                    text = text.Substring(0, (int)StringSize) + "...";

                // A value of 0 leaves every test false, so the text would be empty. It becomes 0
                // here.
                if (text == string.Empty)
                    text = "0";
            }
            else if (Language == 1) {
                // Uses the same grouping and cut-off as the Language 0 branch, with different unit
                // characters.
                if (value >= 1E24M && (value % 1E28M / 1E24M >= 1))
                        text += string.Format("{0:N0}枾", (int)(value % 1E28M / 1E24M));
                if (value >= 1E20M && (value % 1E24M / 1E20M >= 1))
                        text += string.Format("{0:N0}垓", (int)(value % 1E24M / 1E20M));
                if (value >= 1E16M && (value % 1E20M / 1E16M >= 1))
                        text += string.Format("{0:N0}京", (int)(value % 1E20M / 1E16M));
                if (value >= 1E12M && (value % 1E16M / 1E12M >= 1))
                        text += string.Format("{0:N0}兆", (int)(value % 1E16M / 1E12M));
                if (value >= 100000000 && (value % 1E12M / 100000000 >= 1))
                        text += string.Format("{0:N0}億", (int)(value % 1E12M / 100000000));
                if (value >= 10000 && (value % 100000000 / 10000 >= 1))
                        text += string.Format("{0:N0}万", (int)(value % 100000000 / 10000));
                if (value % 10000 != 0)
                    text += string.Format("{0:N0}", (int)(value % 10000));

                if (text.Length > 27 && StringSize >= 27)
                    text = text.Substring(0, 27) + "..";
                else if (text.Length > 10 && StringSize == 10)
                    text = text.Substring(0, 10) + "..";
                else if (text.Length > 9 && StringSize == 9)
                    text = text.Substring(0, 9) + "..";
                else if (StringSize < 9 && text.Length > StringSize)
                    text = text.Substring(0, (int)StringSize) + "...";

                if (text == string.Empty)
                    text = "0";
            }
            else {
                // Starts from the full number with separators, for example 12,345,678. The text is
                // rewritten with letters only when it is too long for StringSize 9 or 10, or
                // whenever StringSize is below 9. Long text with a StringSize of 27 or more is
                // kept as it is.
                text = string.Format("{0:N0}", value);
                if (text.Length > 27 && StringSize >= 27) {
                }
                else if (text.Length > 10 && StringSize == 10) {
                    // Picks the largest power of 1000 the value reaches and shows that count with
                    // its letter, from i for 10^27 down to a for 10^3. When the next smaller group
                    // is non-zero, it is appended with its own letter followed by ".." For
                    // example, 12,345,678 becomes 12b345..
                    if (value >= 1E27M) {
                        text = string.Format("{0:N0}i", (int)(value / 1E27M));
                        if (value % 1E27M / 1E24M >= 1) {
                            text += string.Format("{0:N0}h", (int)(value % 1E27M / 1E24M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E24M) {
                        text = string.Format("{0:N0}h", (int)(value / 1E24M));
                        if (value % 1E24M / 1E21M >= 1) {
                            text += string.Format("{0:N0}g", (int)(value % 1E24M / 1E21M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E21M) {
                        text = string.Format("{0:N0}g", (int)(value / 1E21M));
                        if (value % 1E21M / 1E18M >= 1) {
                            text += string.Format("{0:N0}f", (int)(value % 1E21M / 1E18M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E18M) {
                        text = string.Format("{0:N0}f", (int)(value / 1E18M));
                        if (value % 1E18M / 1E15M >= 1) {
                            text += string.Format("{0:N0}e", (int)(value % 1E18M / 1E15M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E15M) {
                        text = string.Format("{0:N0}e", (int)(value / 1E15M));
                        if (value % 1E15M / 1E12M >= 1) {
                            text += string.Format("{0:N0}d", (int)(value % 1E15M / 1E12M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E12M) {
                        text = string.Format("{0:N0}d", (int)(value / 1E12M));
                        if (value % 1E12M / 1000000000 >= 1) {
                            text += string.Format("{0:N0}c", (int)(value % 1E12M / 1000000000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000000000) {
                        text = string.Format("{0:N0}c", (int)(value / 1000000000));
                        if (value % 1000000000 / 1000000 >= 1) {
                            text += string.Format("{0:N0}b", (int)(value % 1000000000 / 1000000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000000) {
                        text = string.Format("{0:N0}b", (int)(value / 1000000));
                        if (value % 1000000 / 1000 >= 1) {
                            text += string.Format("{0:N0}a", (int)(value % 1000000 / 1000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000) {
                        text = string.Format("{0:N0}a", (int)(value / 1000));
                        if (value % 1000 != 0) {
                            text += string.Format("{0:N0}", (int)(value % 1000));
                            text += "..";
                        }
                    }
                    else
                        text = string.Format("{0:N0}", (int)value);
                }
                else if (text.Length > 9 && StringSize == 9) {
                    // Same letter scale as the StringSize 10 branch, applied when the separated
                    // text is longer than nine characters.
                    if (value >= 1E27M) {
                        text = string.Format("{0:N0}i", (int)(value / 1E27M));
                        if (value % 1E27M / 1E24M >= 1) {
                            text += string.Format("{0:N0}h", (int)(value % 1E27M / 1E24M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E24M) {
                        text = string.Format("{0:N0}h", (int)(value / 1E24M));
                        if (value % 1E24M / 1E21M >= 1) {
                            text += string.Format("{0:N0}g", (int)(value % 1E24M / 1E21M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E21M) {
                        text = string.Format("{0:N0}g", (int)(value / 1E21M));
                        if (value % 1E21M / 1E18M >= 1) {
                            text += string.Format("{0:N0}f", (int)(value % 1E21M / 1E18M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E18M) {
                        text = string.Format("{0:N0}f", (int)(value / 1E18M));
                        if (value % 1E18M / 1E15M >= 1) {
                            text += string.Format("{0:N0}e", (int)(value % 1E18M / 1E15M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E15M) {
                        text = string.Format("{0:N0}e", (int)(value / 1E15M));
                        if (value % 1E15M / 1E12M >= 1) {
                            text += string.Format("{0:N0}d", (int)(value % 1E15M / 1E12M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E12M) {
                        text = string.Format("{0:N0}d", (int)(value / 1E12M));
                        if (value % 1E12M / 1000000000 >= 1) {
                            text += string.Format("{0:N0}c", (int)(value % 1E12M / 1000000000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000000000) {
                        text = string.Format("{0:N0}c", (int)(value / 1000000000));
                        if (value % 1000000000 / 1000000 >= 1) {
                            text += string.Format("{0:N0}b", (int)(value % 1000000000 / 1000000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000000) {
                        text = string.Format("{0:N0}b", (int)(value / 1000000));
                        if (value % 1000000 / 1000 >= 1) {
                            text += string.Format("{0:N0}a", (int)(value % 1000000 / 1000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000) {
                        text = string.Format("{0:N0}a", (int)(value / 1000));
                        if (value % 1000 != 0) {
                            text += string.Format("{0:N0}", (int)(value % 1000));
                            text += "..";
                        }
                    }
                    else
                        text = string.Format("{0:N0}", (int)value);
                }
                else if (StringSize < 9) {
                    // For StringSize below 9, the letter form is built for any value, even one
                    // whose separated text would fit. The length check at the end then trims it.
                    if (value >= 1E27M) {
                        text = string.Format("{0:N0}i", (int)(value / 1E27M));
                        if (value % 1E27M / 1E24M >= 1) {
                            text += string.Format("{0:N0}h", (int)(value % 1E27M / 1E24M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E24M) {
                        text = string.Format("{0:N0}h", (int)(value / 1E24M));
                        if (value % 1E24M / 1E21M >= 1) {
                            text += string.Format("{0:N0}g", (int)(value % 1E24M / 1E21M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E21M) {
                        text = string.Format("{0:N0}g", (int)(value / 1E21M));
                        if (value % 1E21M / 1E18M >= 1) {
                            text += string.Format("{0:N0}f", (int)(value % 1E21M / 1E18M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E18M) {
                        text = string.Format("{0:N0}f", (int)(value / 1E18M));
                        if (value % 1E18M / 1E15M >= 1) {
                            text += string.Format("{0:N0}e", (int)(value % 1E18M / 1E15M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E15M) {
                        text = string.Format("{0:N0}e", (int)(value / 1E15M));
                        if (value % 1E15M / 1E12M >= 1) {
                            text += string.Format("{0:N0}d", (int)(value % 1E15M / 1E12M));
                            text += "..";
                        }
                    }
                    else if (value >= 1E12M) {
                        text = string.Format("{0:N0}d", (int)(value / 1E12M));
                        if (value % 1E12M / 1000000000 >= 1) {
                            text += string.Format("{0:N0}c", (int)(value % 1E12M / 1000000000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000000000) {
                        text = string.Format("{0:N0}c", (int)(value / 1000000000));
                        if (value % 1000000000 / 1000000 >= 1) {
                            text += string.Format("{0:N0}b", (int)(value % 1000000000 / 1000000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000000) {
                        text = string.Format("{0:N0}b", (int)(value / 1000000));
                        if (value % 1000000 / 1000 >= 1) {
                            text += string.Format("{0:N0}a", (int)(value % 1000000 / 1000));
                            text += "..";
                        }
                    }
                    else if (value >= 1000) {
                        text = string.Format("{0:N0}a", (int)(value / 1000));
                        if (value % 1000 != 0) {
                            text += string.Format("{0:N0}", (int)(value % 1000));
                            text += "..";
                        }
                    } else
                        text = string.Format("{0:N0}", (int)value);

                    // For example, StringSize 5 and the value 1234 give 1a234.., which is seven
                    // characters. It is cut to 1a234 followed by "..."
                    if (text.Length > StringSize)
                        text = text.Substring(0, (int)StringSize) + "...";
                }
                if (text == string.Empty)
                    text = "0";
            }
        // Returns the shared text field, which now holds the formatted value.
        return text;
    }

    /// <summary>
    /// Display formatter whose StringSize defaults to 9. Its steps match HonorToString, so any
    /// change to the output format has to be made in both.
    /// </summary>
    public static string GToS(decimal value, float StringSize = 9) {
        text = string.Empty;
        if (Language == 0) {//Hangle
            // At Language 0, 5E12M gives 5조 alone, because the lower groups and the remainder are
            // zero and skipped.
            if (value >= 1E24M && (value % 1E28M / 1E24M >= 1))
                text += string.Format("{0:N0}자", (int)(value % 1E28M / 1E24M));
            if (value >= 1E20M && (value % 1E24M / 1E20M >= 1))
                text += string.Format("{0:N0}해", (int)(value % 1E24M / 1E20M));
            if (value >= 1E16M && (value % 1E20M / 1E16M >= 1))
                text += string.Format("{0:N0}경", (int)(value % 1E20M / 1E16M));
            if (value >= 1E12M && (value % 1E16M / 1E12M >= 1))
                text += string.Format("{0:N0}조", (int)(value % 1E16M / 1E12M));
            if (value >= 100000000 && (value % 1E12M / 100000000 >= 1))
                text += string.Format("{0:N0}억", (int)(value % 1E12M / 100000000));
            if (value >= 10000 && (value % 100000000 / 10000 >= 1))
                text += string.Format("{0:N0}만", (int)(value % 100000000 / 10000));
            if (value % 10000 != 0)
                text += string.Format("{0:N0}", (int)(value % 10000));

            // With the default StringSize of 9, any result over nine characters is cut to nine and
            // gets ".." appended, so a result can be up to 11 characters long.
            if (text.Length > 27 && StringSize >= 27)
                text = text.Substring(0, 27) + "..";
            else if (text.Length > 10 && StringSize == 10)
                text = text.Substring(0, 10) + "..";
            else if (text.Length > 9 && StringSize == 9)
                text = text.Substring(0, 9) + "..";
            else if (StringSize < 9 && text.Length > StringSize)
                text = text.Substring(0, (int)StringSize) + "...";

            if (text == string.Empty)
                text = "0";
        }
        else if (Language == 1) {
            // At Language 1, the value 100000000 gives 1億 alone.
            if (value >= 1E24M && (value % 1E28M / 1E24M >= 1))
                text += string.Format("{0:N0}枾", (int)(value % 1E28M / 1E24M));
            if (value >= 1E20M && (value % 1E24M / 1E20M >= 1))
                text += string.Format("{0:N0}垓", (int)(value % 1E24M / 1E20M));
            if (value >= 1E16M && (value % 1E20M / 1E16M >= 1))
                text += string.Format("{0:N0}京", (int)(value % 1E20M / 1E16M));
            if (value >= 1E12M && (value % 1E16M / 1E12M >= 1))
                text += string.Format("{0:N0}兆", (int)(value % 1E16M / 1E12M));
            if (value >= 100000000 && (value % 1E12M / 100000000 >= 1))
                text += string.Format("{0:N0}億", (int)(value % 1E12M / 100000000));
            if (value >= 10000 && (value % 100000000 / 10000 >= 1))
                text += string.Format("{0:N0}万", (int)(value % 100000000 / 10000));
            if (value % 10000 != 0)
                text += string.Format("{0:N0}", (int)(value % 10000));

            if (text.Length > 27 && StringSize >= 27)
                text = text.Substring(0, 27) + "..";
            else if (text.Length > 10 && StringSize == 10)
                text = text.Substring(0, 10) + "..";
            else if (text.Length > 9 && StringSize == 9)
                text = text.Substring(0, 9) + "..";
            else if (StringSize < 9 && text.Length > StringSize)
                text = text.Substring(0, (int)StringSize) + "...";

            if (text == string.Empty)
                text = "0";
        }
        else {
            // In the other languages, 999,999,999 has 11 characters, so at size 9 it switches to
            // the letter scale and becomes 999b999..
            text = string.Format("{0:N0}", value);
            if (text.Length > 27 && StringSize >= 27) {
            }
            else if (text.Length > 10 && StringSize == 10) {
                // Each step divides by a power of 1000 and casts to int. The top letter i covers
                // everything from 1E27M up, where the count stays below 80 within decimal's range,
                // so the cast cannot overflow.
                if (value >= 1E27M) {
                    text = string.Format("{0:N0}i", (int)(value / 1E27M));
                    if (value % 1E27M / 1E24M >= 1) {
                        text += string.Format("{0:N0}h", (int)(value % 1E27M / 1E24M));
                        text += "..";
                    }
                }
                else if (value >= 1E24M) {
                    text = string.Format("{0:N0}h", (int)(value / 1E24M));
                    if (value % 1E24M / 1E21M >= 1) {
                        text += string.Format("{0:N0}g", (int)(value % 1E24M / 1E21M));
                        text += "..";
                    }
                }
                else if (value >= 1E21M) {
                    text = string.Format("{0:N0}g", (int)(value / 1E21M));
                    if (value % 1E21M / 1E18M >= 1) {
                        text += string.Format("{0:N0}f", (int)(value % 1E21M / 1E18M));
                        text += "..";
                    }
                }
                else if (value >= 1E18M) {
                    text = string.Format("{0:N0}f", (int)(value / 1E18M));
                    if (value % 1E18M / 1E15M >= 1) {
                        text += string.Format("{0:N0}e", (int)(value % 1E18M / 1E15M));
                        text += "..";
                    }
                }
                else if (value >= 1E15M) {
                    text = string.Format("{0:N0}e", (int)(value / 1E15M));
                    if (value % 1E15M / 1E12M >= 1) {
                        text += string.Format("{0:N0}d", (int)(value % 1E15M / 1E12M));
                        text += "..";
                    }
                }
                else if (value >= 1E12M) {
                    text = string.Format("{0:N0}d", (int)(value / 1E12M));
                    if (value % 1E12M / 1000000000 >= 1) {
                        text += string.Format("{0:N0}c", (int)(value % 1E12M / 1000000000));
                        text += "..";
                    }
                }
                else if (value >= 1000000000) {
                    text = string.Format("{0:N0}c", (int)(value / 1000000000));
                    if (value % 1000000000 / 1000000 >= 1) {
                        text += string.Format("{0:N0}b", (int)(value % 1000000000 / 1000000));
                        text += "..";
                    }
                }
                else if (value >= 1000000) {
                    text = string.Format("{0:N0}b", (int)(value / 1000000));
                    if (value % 1000000 / 1000 >= 1) {
                        text += string.Format("{0:N0}a", (int)(value % 1000000 / 1000));
                        text += "..";
                    }
                }
                else if (value >= 1000) {
                    text = string.Format("{0:N0}a", (int)(value / 1000));
                    if (value % 1000 != 0) {
                        text += string.Format("{0:N0}", (int)(value % 1000));
                        text += "..";
                    }
                }
                else
                    text = string.Format("{0:N0}", (int)value);
            }
            else if (text.Length > 9 && StringSize == 9) {
                if (value >= 1E27M) {
                    text = string.Format("{0:N0}i", (int)(value / 1E27M));
                    if (value % 1E27M / 1E24M >= 1) {
                        text += string.Format("{0:N0}h", (int)(value % 1E27M / 1E24M));
                        text += "..";
                    }
                }
                else if (value >= 1E24M) {
                    text = string.Format("{0:N0}h", (int)(value / 1E24M));
                    if (value % 1E24M / 1E21M >= 1) {
                        text += string.Format("{0:N0}g", (int)(value % 1E24M / 1E21M));
                        text += "..";
                    }
                }
                else if (value >= 1E21M) {
                    text = string.Format("{0:N0}g", (int)(value / 1E21M));
                    if (value % 1E21M / 1E18M >= 1) {
                        text += string.Format("{0:N0}f", (int)(value % 1E21M / 1E18M));
                        text += "..";
                    }
                }
                else if (value >= 1E18M) {
                    text = string.Format("{0:N0}f", (int)(value / 1E18M));
                    if (value % 1E18M / 1E15M >= 1) {
                        text += string.Format("{0:N0}e", (int)(value % 1E18M / 1E15M));
                        text += "..";
                    }
                }
                else if (value >= 1E15M) {
                    text = string.Format("{0:N0}e", (int)(value / 1E15M));
                    if (value % 1E15M / 1E12M >= 1) {
                        text += string.Format("{0:N0}d", (int)(value % 1E15M / 1E12M));
                        text += "..";
                    }
                }
                else if (value >= 1E12M) {
                    text = string.Format("{0:N0}d", (int)(value / 1E12M));
                    if (value % 1E12M / 1000000000 >= 1) {
                        text += string.Format("{0:N0}c", (int)(value % 1E12M / 1000000000));
                        text += "..";
                    }
                }
                else if (value >= 1000000000) {
                    text = string.Format("{0:N0}c", (int)(value / 1000000000));
                    if (value % 1000000000 / 1000000 >= 1) {
                        text += string.Format("{0:N0}b", (int)(value % 1000000000 / 1000000));
                        text += "..";
                    }
                }
                else if (value >= 1000000) {
                    text = string.Format("{0:N0}b", (int)(value / 1000000));
                    if (value % 1000000 / 1000 >= 1) {
                        text += string.Format("{0:N0}a", (int)(value % 1000000 / 1000));
                        text += "..";
                    }
                }
                else if (value >= 1000) {
                    text = string.Format("{0:N0}a", (int)(value / 1000));
                    if (value % 1000 != 0) {
                        text += string.Format("{0:N0}", (int)(value % 1000));
                        text += "..";
                    }
                }
                else
                    text = string.Format("{0:N0}", (int)value);
            }
            else if (StringSize < 9) {
                // This branch skips the length test used for sizes 9 and 10, so small values are
                // rewritten too. For example, 1000 becomes 1a.
                if (value >= 1E27M) {
                    text = string.Format("{0:N0}i", (int)(value / 1E27M));
                    if (value % 1E27M / 1E24M >= 1) {
                        text += string.Format("{0:N0}h", (int)(value % 1E27M / 1E24M));
                        text += "..";
                    }
                }
                else if (value >= 1E24M) {
                    text = string.Format("{0:N0}h", (int)(value / 1E24M));
                    if (value % 1E24M / 1E21M >= 1) {
                        text += string.Format("{0:N0}g", (int)(value % 1E24M / 1E21M));
                        text += "..";
                    }
                }
                else if (value >= 1E21M) {
                    text = string.Format("{0:N0}g", (int)(value / 1E21M));
                    if (value % 1E21M / 1E18M >= 1) {
                        text += string.Format("{0:N0}f", (int)(value % 1E21M / 1E18M));
                        text += "..";
                    }
                }
                else if (value >= 1E18M) {
                    text = string.Format("{0:N0}f", (int)(value / 1E18M));
                    if (value % 1E18M / 1E15M >= 1) {
                        text += string.Format("{0:N0}e", (int)(value % 1E18M / 1E15M));
                        text += "..";
                    }
                }
                else if (value >= 1E15M) {
                    text = string.Format("{0:N0}e", (int)(value / 1E15M));
                    if (value % 1E15M / 1E12M >= 1) {
                        text += string.Format("{0:N0}d", (int)(value % 1E15M / 1E12M));
                        text += "..";
                    }
                }
                else if (value >= 1E12M) {
                    text = string.Format("{0:N0}d", (int)(value / 1E12M));
                    if (value % 1E12M / 1000000000 >= 1) {
                        text += string.Format("{0:N0}c", (int)(value % 1E12M / 1000000000));
                        text += "..";
                    }
                }
                else if (value >= 1000000000) {
                    text = string.Format("{0:N0}c", (int)(value / 1000000000));
                    if (value % 1000000000 / 1000000 >= 1) {
                        text += string.Format("{0:N0}b", (int)(value % 1000000000 / 1000000));
                        text += "..";
                    }
                }
                else if (value >= 1000000) {
                    text = string.Format("{0:N0}b", (int)(value / 1000000));
                    if (value % 1000000 / 1000 >= 1) {
                        text += string.Format("{0:N0}a", (int)(value % 1000000 / 1000));
                        text += "..";
                    }
                }
                else if (value >= 1000) {
                    text = string.Format("{0:N0}a", (int)(value / 1000));
                    if (value % 1000 != 0) {
                        text += string.Format("{0:N0}", (int)(value % 1000));
                        text += "..";
                    }
                }
                else
                    text = string.Format("{0:N0}", (int)value);

                // After the letter form is built, everything past StringSize characters is dropped
                // and "..." is appended. For example, size 3 turns 12b345.. into 12b...
                if (text.Length > StringSize)
                    text = text.Substring(0, (int)StringSize) + "...";
            }
            if (text == string.Empty)
                text = "0";
        }
        return text;
    }
}
