/*
 * Drives scripted dialogue by showing now_scenario one step at a time. Each step has a speaker
 * portrait, a name and a localized line, all looked up by formatted keys, and gameplay is paused
 * while the dialogue runs. Next and Before move NowStep and call ScriptSetting to redraw the
 * window. After the last step, Next plays a success sound and uses SendMessage on this GameObject
 * to invoke the scenario's finish methods by name. It then saves progress and calls
 * MainPublisher.ScenarioEnd. The public methods below unlock tabs, grant gold, switch UI tabs or
 * open external pages.
 */
using UnityEngine;

public class TalkingWindow : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites this with no duplicate check, so the last instance to wake wins.
    /// </summary>
    public static TalkingWindow me;
    public UISprite SpeakerIMG;
    public UILabel SpeakerName;
    public UILabel Wording;

    public GameObject TalkWindow;
    public GameObject Next_btn;
    public GameObject Before_btn;

    public Scenario[] Tutorial_Events;
    public Scenario[] Cartoonist_Events_A;
    public Scenario[] Cartoonist_Events_B;
    public Scenario[] Gold_Event;

    public GameObject[] Showing_Item;

    /// <summary>
    /// Its NowStep indexes the per-step arrays SpeakerNumber, ShowItem_Number and SpeakerAction.
    /// </summary>
    public Scenario now_scenario;

    int Speaker;
    /// <summary>
    /// Holds the value for the step currently shown; Before and Next read it to hide that step's
    /// item before moving.
    /// </summary>
    int ShowItem;
    public Scenario[] Storys;
    public void Awake()
    {
        me = this;
        // The window hides itself right after registering; Awake has already run, so me and the
        // story numbers stay set.
        gameObject.SetActive(false);
        for (int i = 0; i < Storys.Length; i++)
        {
            // Each Story_Number equals its index in Storys; for example the third entry gets 2,
            // which is the value Next later saves.
            Storys[i].Story_Number = i;
        }
    }

    public void ScriptSetting()
    {
        // This method never resumes play; of the methods here, only SecendPerson sets Play again.
        MainPublisher.me.GS = GameState.Pause;
        Speaker = now_scenario.SpeakerNumber[now_scenario.NowStep];    //화자
        ShowItem = now_scenario.ShowItem_Number[now_scenario.NowStep];

        SoundManager.me.Pop();
        // Keys are zero-padded to three digits: speaker 7 gives Cartoonist_007 and
        // Cartoonist_name_007, and scenario 2 at step 5 gives Scenario_002_script_005.
        SpeakerIMG.spriteName = string.Format("Cartoonist_{0:000}", Speaker);
        SpeakerName.text = Localization.Get(string.Format("Cartoonist_name_{0:000}", Speaker));
        Wording.text = Localization.Get(string.Format("Scenario_{0:000}_script_{1:000}", now_scenario.Scenario_Number, now_scenario.NowStep));

        // Speaker also indexes MainPublisher.charaters; a null slot skips the reaction, but the
        // text is still shown.
        if (MainPublisher.me.charaters[Speaker] != null)
        {
            // Normal only shows a chat bubble; the other actions fire an animator trigger first.
            switch (now_scenario.SpeakerAction[now_scenario.NowStep])
            {
                case SpeakerAction.Normal: MainPublisher.me.charaters[Speaker].Make_Chat("......");
                    break;
                case SpeakerAction.Suprise:
                    MainPublisher.me.charaters[Speaker].anim.SetTrigger("Fast");
                    MainPublisher.me.charaters[Speaker].Make_Chat("!!!!!!");
                    break;
                case SpeakerAction.Burn:
                    MainPublisher.me.charaters[Speaker].anim.SetTrigger("Fast");
                    MainPublisher.me.charaters[Speaker].Make_Chat("!@#$%^&*");
                    break;
                case SpeakerAction.Fin:
                    MainPublisher.me.charaters[Speaker].anim.SetTrigger("Fin");
                    MainPublisher.me.charaters[Speaker].Make_Chat("♥^_^♥");
                    break;
            }
        }

        // Item number 0 means no item, so slot 0 of Showing_Item is never activated here.
        if (ShowItem != 0)
            Showing_Item[ShowItem].SetActive(true);


        /////////////////////////////////////////////////////////////////////////////


        TalkWindow.SetActive(false);
        // Switching the window off and on again re-fires OnEnable on it and its children, so
        // anything driven by enabling restarts for each line.
        TalkWindow.SetActive(true);
        Before_btn.SetActive(false);
        Next_btn.SetActive(false);
        // Before is shown only after step 0; Next is always shown and finishes the scenario from
        // the last step.
        if (now_scenario.NowStep != 0)
            Before_btn.SetActive(true);
        Next_btn.SetActive(true);
    }

    public void Before()
    {
        // ShowItem still refers to the step being left, because ScriptSetting has not run yet for
        // the new step.
        if (Showing_Item[ShowItem] != null)
            Showing_Item[ShowItem].SetActive(false);
        // Needs NowStep above 0, which ScriptSetting ensures by hiding Before at step 0.
        now_scenario.NowStep--;
        ScriptSetting();
    }

    public void Next()
    {
        if (Showing_Item[ShowItem] != null)
            Showing_Item[ShowItem].SetActive(false);
        now_scenario.NowStep++;
        // The step count comes from the SpeakerNumber length, so the other per-step arrays must be
        // at least as long; with 4 steps, moving from 3 to 4 ends the scenario.
        if (now_scenario.NowStep < now_scenario.SpeakerNumber.Length)
            ScriptSetting();

        else
        {
            SoundManager.me.Congretu();
            // An empty name skips the call; a non-empty one is sent to every component on this
            // GameObject.
            if (now_scenario.FinishEventMethod != string.Empty)
            {
                SendMessage(now_scenario.FinishEventMethod);
            }
            if (now_scenario.FinishEventMethod_2 != string.Empty)
            {
                SendMessage(now_scenario.FinishEventMethod_2);
            }
            // Every story's Last_Item is hidden before this scenario's own one is shown, so only
            // the finished scenario's item stays visible.
            MSG_Reset();
            if (now_scenario.Last_Item != null)
                now_scenario.Last_Item.SetActive(true);
            // Saves the index of the finished scenario within Storys.
            PlayerPrefs.SetInt("Story_Number", now_scenario.Story_Number);
            MainPublisher.me.ScenarioEnd();
        }
    }

    public void MSG_Reset()
    {
        // Deactivates the Last_Item of each scenario in Storys, skipping null ones.
        for (int i = 0; i < Storys.Length; i++)
        {
            if (Storys[i].Last_Item != null)
                Storys[i].Last_Item.SetActive(false);
        }
    }

    public void DunGeon999Down()
    {
        // The store links open a page chosen by platform; on any platform other than Android and
        // iPhone, nothing opens.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalnenia.Dungeon999Ffree");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://itunes.apple.com/app/dungeon-999f/id1018144526");
                break;
        }
    }

    public void BonksikDown()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.maf.moneyhero");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://itunes.apple.com/kr/app/jungnyeongisa-gimbongsig/id987072755?mt=8");
                break;
        }
    }

    public void Pihea()
    {
        // These artist links open the same page on every platform.
        Application.OpenURL("http://music.naver.com/artist/home.nhn?artistId=381309");
    }

    public void Masatoggi()
    {
        Application.OpenURL("https://search.naver.com/search.naver?sm=tab_hty.top&where=nexearch&ie=utf8&query=%EB%A7%88%EC%82%AC%ED%86%A0%EB%81%BC");
    }

    public void SoSo()
    {
        Application.OpenURL("http://book.naver.com/bookdb/book_detail.nhn?bid=8881754");
    }

    public void WonyFrame()
    {
        Application.OpenURL("http://blog.example/frame-artist/post-1");
    }

    public void DingoFriends()
    {
        Application.OpenURL("https://www.facebook.com/dingo.friends/");
    }

    public void DotomchiDown()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.nsd.defenseOfFortune2AD");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://itunes.apple.com/kr/app/dipenseu-obeu-pochun-2-defense/id1054290765?mt=8");
                break;
        }
    }

    public void WhyDungeonDown()
    {
        // Both platform branches open the same link.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.orca.dungeon");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.orca.dungeon");
                break;
        }
    }

    public void WeddingrunDown()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalnenia.WeddingRun");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://itunes.apple.com/kr/app/wedingleon/id916181852");
                break;
        }
    }

    public void GoyangDown()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.ceo.madcat.catsaveus");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://itunes.apple.com/kr/app/uliga-jikil-goyang!/id994069400");
                break;
        }
    }
    public void YongsaDown()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.buffstudio.onthehero");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://itunes.apple.com/kr/app/yongsaneun-jinhaengjung/id892298572");
                break;
        }
    }

    public void BigBareDown()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.SuperAwesome.BigBear");
                break;
            case RuntimePlatform.IPhonePlayer:
                Application.OpenURL("https://itunes.apple.com/kr/app/big-bear-salmon-smasher/id1067747893");
                break;
        }
    }



    public void ReviewOpen()
    {
        MainPublisher.me.Popup(MainPublisher.me.ReviewWindow, true);
    }

    public void UnLock()
    {
        // Raises the level first and then unlocks the tab at the new level: from level 0, one call
        // unlocks Lock_Taps[1] and saves 1. Lock_Taps needs an entry for every level reached.
        IxveRoData.Lock_Lv++;
        MainPublisher.me.Lock_Taps[IxveRoData.Lock_Lv].UnLock = true;
        MainPublisher.me.Lock_Taps[IxveRoData.Lock_Lv].Lock.SetActive(false);
        PlayerPrefs.SetInt("Lock_Lv", IxveRoData.Lock_Lv);
    }

    public void AllUnLock()
    {
        // Three steps, so from level 1 this opens levels 2, 3 and 4 and saves 4.
        UnLock();
        UnLock();
        UnLock();
    }
    public void GoFurniture()
    {
        MainPublisher.me.mainFiveTaps[2].OnClick();
    }

    public void GoFurniture_Ground()
    {
        UnLock();
        MainPublisher.me.mainFiveTaps[2].OnClick();
        // Main tab 2 is pressed before its interior sub-tab 1.
        Interior_Item_Category.me.taps[1].OnClick();
    }

    public void GoFurnitureAndOpen()
    {
        // Grants 500000 gold and unlocks the next level before switching to main tab 2.
        MainPublisher.me.GetGold(500000);
        UnLock();
        MainPublisher.me.mainFiveTaps[2].OnClick();
    }


    public void GoPlace()
    {
        MainPublisher.me.GetGold(300000);
        MainPublisher.me.mainFiveTaps[2].OnClick();
        Interior_Item_Category.me.taps[0].OnClick();
    }

    public void GoQuest()
    {
        MainPublisher.me.mainFiveTaps[3].OnClick();
    }

    public void GoCountry()
    {
        MainPublisher.me.mainFiveTaps[4].OnClick();
        Colony_Category.me.Tap_Change(0);
    }

    public void Personal_Item_Open()
    {
        // Each of these grants a fixed amount of gold, switches to main tab 1 and then presses one
        // Personal_Item_Category tab.
        MainPublisher.me.GetGold(20000);
        MainPublisher.me.mainFiveTaps[1].OnClick();
        Personal_Item_Category.me.Tap_btns[0].OnClick();
    }

    public void Personal_Desk_Open()
    {
        MainPublisher.me.GetGold(50000);
        MainPublisher.me.mainFiveTaps[1].OnClick();
        Personal_Item_Category.me.Tap_btns[1].OnClick();
    }

    public void Personal_Figure_Open()
    {
        MainPublisher.me.GetGold(100000);
        MainPublisher.me.mainFiveTaps[1].OnClick();
        Personal_Item_Category.me.Tap_btns[4].OnClick();
    }
    public void SecendPerson()
    {
        MainPublisher.me.GetGold(150000);
        MainPublisher.me.mainFiveTaps[1].OnClick();
        Personal_Item_Category.me.Tap_btns[0].OnClick();
        // Sets GameState.Play directly, undoing the pause from ScriptSetting; ScenarioEnd still
        // runs after this method.
        MainPublisher.me.GS = GameState.Play;
    }

    public void Personal_Chair_Open()
    {
        MainPublisher.me.GetGold(100000);
        MainPublisher.me.mainFiveTaps[1].OnClick();
        Personal_Item_Category.me.Tap_btns[2].OnClick();
    }

    public void FirstCartoonist()
    {
        MainPublisher.me.NameOpen();
    }

    public void CartoonistUnLock()
    {
        // With HumanEvent set, presses the cartoonist button at index Person_Count; otherwise
        // opens naming.
        if (MainPublisher.me.HumanEvent)
            MainPublisher.me.cartoonists[MainPublisher.me.Person_Count].OnClick();
        else
            MainPublisher.me.NameOpen();
        // The flag is cleared on both paths, so the next call opens naming unless the flag is set
        // again.
        MainPublisher.me.HumanEvent = false;
    }
}
