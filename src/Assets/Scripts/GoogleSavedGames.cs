/*
 * Packs game progress stored in PlayerPrefs into three strings, A, B and C, whose fields each
 * start with a '/', and stores them as cloud snapshots named Merged_Data_A, Merged_Data_B and
 * Merged_Data_C; it later restores them the same way. Data_Merge builds the strings and calls
 * Save, which writes A; ActionGameSaveResult then writes B and then C, stepping through
 * Data_Save_Step. Merged_Data_Load requests A; ActionGameSaveLoaded keeps each result and requests
 * the next, stepping through Data_Step, and after C starts Load. Load writes the fields back into
 * PlayerPrefs in the order Data_Merge wrote them and reloads the title scene. Option_window.me
 * shows percentage text and buttons along the way.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;

public class GoogleSavedGames : MonoBehaviour
{
    private static GoogleSavedGames instance;
    public static GoogleSavedGames Instance
    {
        get
        {
            return instance;
        }
    }
    public Text Save_A_Label;
    public Text Save_B_Label;
    public Text Save_C_Label;
    public Text LoadLabel;
    public string Merged_SaveDate_A;
    public string Merged_SaveDate_B;
    public string Merged_SaveDate_C;
    public Texture2D Screenshot;
    private string description;
    private long TotalPlayedTime;
    private void Awake()
    {
        // The first instance is kept and survives scene loads. A later duplicate is removed at
        // once with DestroyImmediate.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    // Use this for initialization

    void Start()
    {
        // The load and conflict handlers are attached once here. The save handler is attached
        // separately for each write in the save chain.
        GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
        GooglePlaySavedGamesManager.ActionConflict += ActionConflict;
    }
    /// <summary>
    /// One event delivers the results for all three snapshots, so Data_Step tells which one this
    /// is: 0 means A, 1 means B and 2 means C. Each branch decodes the bytes as UTF-8, splits them
    /// on '/', moves the step on and requests the next snapshot name.
    /// </summary>
    void ActionGameSaveLoaded(GP_SpanshotLoadResult result)
    {
        if (result.IsSucceeded)
        {
            Option_window.me.Wait_label.text = "22%";
            // An empty payload is taken as "no save". The step is reset so that the next load
            // starts again from A.
            if (System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes) == string.Empty)
            {
                Debug.Log("You don't have any saved game!");
                Data_Step = 0;
                Option_window.me.No_Data.SetActive(true);
                Option_window.me.Waiting.SetActive(false);
            }
            else if (Data_Step == 0)
            {
                Option_window.me.Wait_label.text = "42%";
                Merged_SaveDate_A = System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes);
                // Every field was written with a leading '/', so Split gives an empty first
                // element, and parsing starts at index 1. Example: "/1/0" gives "", "1", "0".
                Merged_SaveDate_A_Parts = Merged_SaveDate_A.Split('/');
                Data_Step = 1;
                GooglePlaySavedGamesManager.instance.LoadSpanshotByName("Merged_Data_B");
            }

            else if (Data_Step == 1)
            {
                Option_window.me.Wait_label.text = "78%";
                Merged_SaveDate_B = System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes);
                Merged_SaveDate_B_Parts = Merged_SaveDate_B.Split('/');
                Data_Step = 2;
                GooglePlaySavedGamesManager.instance.LoadSpanshotByName("Merged_Data_C");
            }
            else if (Data_Step == 2)
            {
                Option_window.me.Wait_label.text = "86%";
                Merged_SaveDate_C = System.Text.Encoding.UTF8.GetString(result.Snapshot.bytes);
                Merged_SaveDate_C_Parts = Merged_SaveDate_C.Split('/');
                // The step goes back to 0 before Load runs, so a later load starts again from A.
                Data_Step = 0;
                StartCoroutine(Load());
            }
        }
        else
        {
            // On a failed read, the step is reset, and the login buttons are shown in place of the
            // load and save buttons.
            Data_Step = 0;
            Option_window.me.Waiting.SetActive(false);
            Option_window.me.Login_forLoad_Btn.SetActive(true);
            Option_window.me.Login_forSave_Btn.SetActive(true);
            Option_window.me.Load_Btn.SetActive(false);
            Option_window.me.Save_Btn.SetActive(false);
        }
        // This runs for both success and failure and shows the result message.
        SA_StatusBar.text = "Games Loaded: " + result.Message;
    }
    /// <summary>
    /// The handler detaches itself on entry and attaches again only when it starts another write.
    /// After the C write, or after a failure, it stays detached. Data_Save_Step 0 means A has just
    /// been written, 1 means B and 2 means C.
    /// </summary>
    void ActionGameSaveResult(GP_SpanshotLoadResult result)
    {
        GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;

        if (result.IsSucceeded)
        {
            if (Data_Save_Step == 0)
            {
                Option_window.me.Wait_label.text = "43%";
                GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
                Data_Save_Step = 1;
                GooglePlaySavedGamesManager.instance.CreateNewSnapshot("Merged_Data_B", description, Screenshot, Encoding.UTF8.GetBytes(Merged_SaveDate_B), TotalPlayedTime);
            }
            else if (Data_Save_Step == 1)
            {
                Option_window.me.Wait_label.text = "86%";
                GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
                Data_Save_Step = 2;
                GooglePlaySavedGamesManager.instance.CreateNewSnapshot("Merged_Data_C", description, Screenshot, Encoding.UTF8.GetBytes(Merged_SaveDate_C), TotalPlayedTime);
            }
            else if (Data_Save_Step == 2)
            {
                Option_window.me.Wait_label.text = "100%";
                Data_Save_Step = 0;
                Option_window.me.Waiting.SetActive(false);
                // Turning Save_Fin off and then on makes it enable again even when it is already
                // showing.
                Option_window.me.Save_Fin.SetActive(false);
                Option_window.me.Save_Fin.SetActive(true);
            }
        }
        else
        {
            // A failed write ends the chain. The step goes back to 0 and the login buttons are
            // shown.
            Data_Save_Step = 0;
            Option_window.me.Waiting.SetActive(false);
            Option_window.me.Login_forLoad_Btn.SetActive(true);
            Option_window.me.Login_forSave_Btn.SetActive(true);
            Option_window.me.Load_Btn.SetActive(false);
            Option_window.me.Save_Btn.SetActive(false);
        }
    }
    /// <summary>
    /// Picks the snapshot with the later LastModifiedTimestamp. The swap needs a strictly smaller
    /// value, so on a tie result.Snapshot wins.
    /// </summary>
    private void ActionConflict(GP_SnapshotConflict result)
    {
      
        GP_Snapshot sremote = result.Snapshot;
        GP_Snapshot slocal = result.ConflictingSnapshot;

        GP_Snapshot winner = sremote;
        if (sremote.meta.LastModifiedTimestamp < slocal.meta.LastModifiedTimestamp)
        {
            winner = slocal;
        }
        result.Resolve(winner);
    }

    /// <summary>
    /// The order of the fields in this method is the save format. Load reads them by position, so a
    /// field added here must be read at the same place in Load and counted in Load's length check.
    /// </summary>
    public void Data_Merge()
    {
       
        Merged_SaveDate_A = string.Empty;
        Option_window.me.Waiting.SetActive(true);
        Option_window.me.Wait_label.text = "1%";

        // Option_save
        Merged_SaveDate_A = string.Format("/{0}", PlayerPrefs.GetInt("BGM", 0));
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("Sound", 0));
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("Manner", 0));
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("LowPhone", 0));
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetString("PlayCount", "0")); // 게임 플레이 횟수
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetString("PlayTime", "0")); // 게임 플레이 시간
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("Tutorial_LV", 0)); // 튜토리얼 진행도
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("Lock_Lv", 0)); // 컬러니 진행도
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("DB_Mode", 0)); // DB 정보 저장
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("DB_Mode_Sample", 0)); // DB 정보 저장S

        // 이벤트 정보
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("Review", 0)); // 패치
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("FaceBook", 0)); // 페북
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("Ending_Count", 0)); //엔딩 보았는가?


        // Cash 저장
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetString("IAP_Crystal", "1")); // 첫 구입
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("AD_Remove", 0)); //배드 삭제 여부

        // Money_save

        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("Lock_Lv", 0));
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetString("Gold", "5001")); // 게임머니
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetString("Honor", "1")); // 명예
        // If Crystal is unset, it falls back to the IAP_Crystal value, which itself defaults to
        // "1".
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetString("Crystal", PlayerPrefs.GetString("IAP_Crystal", "1"))); // 코인
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetFloat("FiverSave", 0)); // 기금 저장
        Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt("Person_Count", 0));
        // Person_Save
        for (int i = 0; i < IxveRoData.ALLPlayerCount; i++)
        {
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Person_{0:000}_LV", i)));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Person_{0:000}_Total_toon_count", i), 1));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetFloat(string.Format("Person_{0:000}_time_now", i)));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetString(string.Format("Person_{0:000}_toon_count", i), "0"));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Person_{0:000}_PC_Number", i)));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Person_{0:000}_Desk_Number", i), 1));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Person_{0:000}_Chair_Number", i)));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Person_{0:000}_Cushion_Number", i)));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Person_{0:000}_Figure_Number", i)));
            Merged_SaveDate_A += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Person_{0:000}_NameTag_Number", i)));


        }

        Option_window.me.Wait_label.text = "3%";
        Merged_SaveDate_B = string.Empty;
        // CPU_save
        for (int i = 0; i < IxveRoData.ALLPlayerCount; i++)
        {
            // Names and histories are free text that may contain '/'. The code turns '%' into %25
            // first and then '/' into %2F, and Load undoes this in reverse order. Example:
            // "a/b%2F" is stored as "a%2Fb%252F" and read back as "a/b%2F".
            Merged_SaveDate_B += string.Format("/{0}", PlayerPrefs.GetString(string.Format("Person_{0:000}_toon_name", i)).Replace("%", "%25").Replace("/", "%2F")); 
            Merged_SaveDate_B += string.Format("/{0}", PlayerPrefs.GetString(string.Format("Person_{0:000}_history", i)).Replace("%", "%25").Replace("/", "%2F"));
       
        }

        Merged_SaveDate_C = string.Empty;
        // Past_Inventory_Save
        for (int i = 0; i < 6; i++)
        {
            for (int j = 1; j < 16; j++)
            {
                Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Personal_Item_Have_Quantity_{0:000}_{1:000}", i, j)));
            }
        }

        // C's fixed fields are these 90 item counts, these 3 values, Place_Lv, HP and 10 action
        // counts, which makes 105.
        Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt("Ground_Number", 0));
        Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt("Wall_Number", 0));
        Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt("Wall_Lv", 0));

        // Inventory_Save

        for (int i = 0; i < MainPublisher.me.Furniture_Have_Quantoty.Length; i++)
        {
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Furniture_{0:000}_Have_Quantoty", i)));
        }

        for (int i = 0; i < MainPublisher.me.Furniture_Wall_Have_Quantoty.Length; i++)
        {
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Furniture_Wall_{0:000}_Have_Quantoty", i)));
        }

        // ArchManager_save
        for (int i = 0; i < MainPublisher.me.AM.Arch.Length; i++)
        {
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Arch_fin_{0:000}", i), 0));
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Arch_fin_get_{0:000}", i), 0));
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetFloat(string.Format("Arch_count_{0:000}", i), 0));
        }

        Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt("Place_Lv", 0));

        for (int i = 0; i < MainPublisher.me.Place.Length; i++)
        {
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Place_{0:000}_Number", i), 100));
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Place_{0:000}_Direction", i), 1));
        }
        Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetFloat("HP", 0));

        for (int i = 0; i < MainPublisher.me.Colony_Company.Length; i++)
        {
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Colony_Company_{0:000}", i)));
        }
        // This loop stops one short, so it writes Colony_Country.Length - 1 values. In Load's
        // check, the full Length adds back one, which covers C's empty first element, so the
        // minimum there matches the part count of a full C save.
        for (int i = 0; i < MainPublisher.me.Colony_Country.Length - 1; i++)
        {
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetInt(string.Format("Colony_Country_{0:000}", i)));
        }

        // There are always ten action counts, stored as strings that default to "1".
        for (int i = 0; i < 10; i++)
        {
            Merged_SaveDate_C += string.Format("/{0}", PlayerPrefs.GetString(string.Format("Action_Count_{0:000}", i), "1"));
        }

        Option_window.me.Wait_label.text = "7%";
        Save();
    }
    /// <summary>
    /// Apply pushes any pixel changes in Screenshot to the texture before it is sent. The
    /// description uses the local time. All three names are deleted and only A is created here; B
    /// and C follow from ActionGameSaveResult.
    /// </summary>
    public void Save()
    {
        Screenshot.Apply();
        TotalPlayedTime = (long)IxveRoData.PlayTime;

        Option_window.me.Wait_label.text = "9%";
        description = "Modified data at: "+System.DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
        GooglePlaySavedGamesManager.instance.DeleteSpanshotByName("Merged_Data_A");
        GooglePlaySavedGamesManager.instance.DeleteSpanshotByName("Merged_Data_B");
        GooglePlaySavedGamesManager.instance.DeleteSpanshotByName("Merged_Data_C");

        GooglePlaySavedGamesManager.instance.CreateNewSnapshot("Merged_Data_A", description, Screenshot, Encoding.UTF8.GetBytes(Merged_SaveDate_A), TotalPlayedTime);

        Option_window.me.Wait_label.text = "10%";
        // The result of the A write reaches ActionGameSaveResult with Data_Save_Step still at 0,
        // and that starts the B write.
        GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
    }

    /// <summary>
    /// Starts the read chain. Data_Step needs to be 0 here so that the A result is stored as A.
    /// </summary>
    public void Merged_Data_Load()
    {
        Option_window.me.Wait_label.text = "0%";
        GooglePlaySavedGamesManager.instance.LoadSpanshotByName("Merged_Data_A");
    }

    /// <summary>
    /// These counters say which snapshot the next load result, or the next save result, belongs to.
    /// Both go back to 0 at the end of a chain and on failure.
    /// </summary>
    public int Data_Step = 0;
    public int Data_Save_Step = 0;

    /// <summary>
    /// The read cursors start at 1 to skip the empty first element that Split produces.
    /// </summary>
    public int ParseNumber = 1;
    public string[] Merged_SaveDate_A_Parts;
    public int ParseNumber_B = 1;
    public string[] Merged_SaveDate_B_Parts;
    public int ParseNumber_C = 1;
    public string[] Merged_SaveDate_C_Parts;

    /// <summary>
    /// Runs as a coroutine so that it can pause between stages while the wait label updates.
    /// </summary>
    public IEnumerator Load()
    {

        Option_window.me.Wait_label.text = "91%";
        Debug.Log("Start to load game!");
        ParseNumber = 1;
        Debug.Log("ParseNumber : " + ParseNumber);
        // Each string must have at least as many parts as a full save of it produces. If any is
        // short, No_Data is shown and the coroutine stops before any PlayerPrefs key is written,
        // so nothing is partly overwritten. Example: with 3 players, A needs 52 parts and B needs
        // 7.
        if (Merged_SaveDate_A_Parts.Length < 22 + IxveRoData.ALLPlayerCount * 10 || Merged_SaveDate_B_Parts.Length < 1 + IxveRoData.ALLPlayerCount * 2
            || Merged_SaveDate_C_Parts.Length < 105 + MainPublisher.me.Furniture_Have_Quantoty.Length + MainPublisher.me.Furniture_Wall_Have_Quantoty.Length
            + MainPublisher.me.AM.Arch.Length * 3 + MainPublisher.me.Place.Length * 2 + MainPublisher.me.Colony_Company.Length + MainPublisher.me.Colony_Country.Length)
        {
            Option_window.me.No_Data.SetActive(true);
            Option_window.me.Waiting.SetActive(false);
            yield break;
        }
        // int.Parse and float.Parse throw on text that is not a number. That ends the coroutine
        // partway, after the earlier keys have already been written.
        PlayerPrefs.SetInt("BGM", int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
        ParseNumber++;
        PlayerPrefs.SetInt("Sound", int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
        ParseNumber++;
        PlayerPrefs.SetInt("Manner", int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
        ParseNumber++;
        PlayerPrefs.SetInt("LowPhone", int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
        ParseNumber++;
        PlayerPrefs.SetString("PlayCount", Merged_SaveDate_A_Parts[ParseNumber]); // 게임 플레이 횟수
        ParseNumber++;
        PlayerPrefs.SetString("PlayTime", Merged_SaveDate_A_Parts[ParseNumber]); // 게임 플레이 시간
        ParseNumber++;
        PlayerPrefs.SetInt("Tutorial_LV", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // 튜토리얼 진행도
        ParseNumber++;
        PlayerPrefs.SetInt("Lock_Lv", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // 컬러니 진행도
        ParseNumber++;
        PlayerPrefs.SetInt("DB_Mode", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // DB 정보 저장
        ParseNumber++;
        PlayerPrefs.SetInt("DB_Mode_Sample", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // DB 정보S 저장
        ParseNumber++;
        //  이벤트 정보
        PlayerPrefs.SetInt("Review", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // 패치
        ParseNumber++;
        PlayerPrefs.SetInt("FaceBook", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // 페북
        ParseNumber++;
        PlayerPrefs.SetInt("Ending_Count", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // 엔딩을 보았는가
        ParseNumber++;

        // Cash
        PlayerPrefs.SetString("IAP_Crystal", Merged_SaveDate_A_Parts[ParseNumber]); // 인앱 구매
        ParseNumber++;
        PlayerPrefs.SetInt("AD_Remove", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); //배드 삭제 여부
        ParseNumber++;


        // Money_load

        PlayerPrefs.SetInt("Lock_Lv", int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
        ParseNumber++;
        PlayerPrefs.SetString("Gold", Merged_SaveDate_A_Parts[ParseNumber]); // 게임머니
        ParseNumber++;
        PlayerPrefs.SetString("Honor", Merged_SaveDate_A_Parts[ParseNumber]); // 명예
        ParseNumber++;
        PlayerPrefs.SetString("Crystal", Merged_SaveDate_A_Parts[ParseNumber]); // 코인 
        ParseNumber++;
        PlayerPrefs.SetFloat("FiverSave", float.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // 기금 로드
        ParseNumber++;
        PlayerPrefs.SetInt("Person_Count", int.Parse(Merged_SaveDate_A_Parts[ParseNumber])); // 보유 직원수 로드
        ParseNumber++;
        Option_window.me.Wait_label.text = "92%";
        // Person_Load
        for (int i = 0; i < IxveRoData.ALLPlayerCount; i++)
        {
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_LV", i), int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Total_toon_count", i), int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;
            PlayerPrefs.SetFloat(string.Format("Person_{0:000}_time_now", i), float.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;
            // toon_count, like PlayCount, PlayTime, Gold, Honor and Crystal, is stored as a string
            // and copied back unparsed.
            PlayerPrefs.SetString(string.Format("Person_{0:000}_toon_count", i), Merged_SaveDate_A_Parts[ParseNumber]);
            ParseNumber++;
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_PC_Number", i), int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Desk_Number", i), int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Chair_Number", i), int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Cushion_Number", i), int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_Figure_Number", i), int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;
            PlayerPrefs.SetInt(string.Format("Person_{0:000}_NameTag_Number", i), int.Parse(Merged_SaveDate_A_Parts[ParseNumber]));
            ParseNumber++;

        }
        Option_window.me.Wait_label.text = "93%";
        // The label stays at 93% for one second before the B fields are read.
        yield return new WaitForSeconds(1);
        Option_window.me.Wait_label.text = "95%";
        // CPU_Load
        ParseNumber_B = 1;

        for (int i = 0; i < IxveRoData.ALLPlayerCount; i++)
        {
            // "%2F" is restored before "%25", which reverses the escaping order used in
            // Data_Merge.
            PlayerPrefs.SetString(string.Format("Person_{0:000}_toon_name", i), Merged_SaveDate_B_Parts[ParseNumber_B].Replace("%2F", "/").Replace("%25", "%"));
            ParseNumber_B++;
            PlayerPrefs.SetString(string.Format("Person_{0:000}_history", i), Merged_SaveDate_B_Parts[ParseNumber_B].Replace("%2F", "/").Replace("%25", "%"));
            ParseNumber_B++;
        }

        Option_window.me.Wait_label.text = "97%";
        ParseNumber_C = 1;
        // Past_Inventory_Load
        for (int i = 0; i < 6; i++)
        {
            for (int j = 1; j < 16; j++)
            {
                // The same 6 by 15 grid is read, with j starting at 1, to match the write loop.
                PlayerPrefs.SetInt(string.Format("Personal_Item_Have_Quantity_{0:000}_{1:000}", i, j), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
                ParseNumber_C++;
            }
        }

        PlayerPrefs.SetInt("Ground_Number", int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
        ParseNumber_C++;
        PlayerPrefs.SetInt("Wall_Number", int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
        ParseNumber_C++;
        PlayerPrefs.SetInt("Wall_Lv", int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
        ParseNumber_C++;


        // Inventory_Load

        for (int i = 0; i < MainPublisher.me.Furniture_Have_Quantoty.Length; i++)
        {
            PlayerPrefs.SetInt(string.Format("Furniture_{0:000}_Have_Quantoty", i), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
        }

        for (int i = 0; i < MainPublisher.me.Furniture_Wall_Have_Quantoty.Length; i++)
        {
            PlayerPrefs.SetInt(string.Format("Furniture_Wall_{0:000}_Have_Quantoty", i), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
        }

        // ArchManager_Load
        for (int i = 0; i < MainPublisher.me.AM.Arch.Length; i++)
        {
            PlayerPrefs.SetInt(string.Format("Arch_fin_{0:000}", i), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
            PlayerPrefs.SetInt(string.Format("Arch_fin_get_{0:000}", i), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
            PlayerPrefs.SetFloat(string.Format("Arch_count_{0:000}", i), float.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
        }

        PlayerPrefs.SetInt("Place_Lv", int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
        ParseNumber_C++;
        for (int i = 0; i < MainPublisher.me.Place.Length; i++)
        {
            PlayerPrefs.SetInt(string.Format("Place_{0:000}_Number", i), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
            PlayerPrefs.SetInt(string.Format("Place_{0:000}_Direction", i), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
        }
        PlayerPrefs.SetFloat("HP", float.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
        ParseNumber_C++;

        for (int i = 0; i < MainPublisher.me.Colony_Company.Length; i++)
        {
            PlayerPrefs.SetInt(string.Format("Colony_Company_{0:000}", i), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
        }
        // Length - 1 matches the number of values the write loop stored.
        for (int i = 0; i < MainPublisher.me.Colony_Country.Length - 1; i++)
        {
            PlayerPrefs.SetInt(string.Format("Colony_Country_{0:000}", i), int.Parse(Merged_SaveDate_C_Parts[ParseNumber_C]));
            ParseNumber_C++;
        }

        for (int i = 0; i < 10; i++)
        {
            PlayerPrefs.SetString(string.Format("Action_Count_{0:000}",  i), Merged_SaveDate_C_Parts[ParseNumber_C]);
            ParseNumber_C++;
        }


        Option_window.me.Wait_label.text = "99%";
        yield return new WaitForSeconds(1);
        // After one more second the title scene is loaded. Load has only written PlayerPrefs and
        // has not changed any live objects.
        Application.LoadLevel("00_Dalnenia_Title");
    }
}
