// On the main scene: achievements, tutorial and story, tabs and locks, double-brush mode, debug calls.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own Game on the main
    /// scene.
    /// </summary>
    readonly Game game = new Game("03_Play");
    public void Dispose() { game.Dispose(); }

    static MainPublisher MP { get { return MainPublisher.me; } }
    // An object by the end of its path, shown or hidden.
    static GameObject Obj(string path) { return Engine.AllObjects().First(o => o.Path().EndsWith(path)); }

    // Starts the main scene again on a save holding these values.
    void StartWith(params (string key, int value)[] saved)
    {
        // The values are saved before the restart so that the new start reads them.
        foreach (var s in saved) PlayerPrefs.SetInt(s.key, s.value);
        PlayerPrefs.Save();
        game.Restart("03_Play");
    }

    // The first desk and the first hire finish two achievements (reported, counted); a claim pays once.
    [Fact]
    public void Achievements_count_and_pay_once()
    {
        // Once the naming is done, the first hire's achievement is reported.
        Assert.Contains("Game service: achievement Cartoon_007 reported", game.Run("wait 0.5", "tap MainPublisher CloseBanner",
            Game.ReadStory, "tap MainPublisher Name_Accept"));
        game.Run("tap MainPublisher Open_Arch", "wait");
        // 2 of 50 are finished, and 2 / 50 = 4.0%.
        Assert.Equal("2/50", MP.AM.All_count_label.text);
        Assert.Equal("4.0%", MP.AM.All_per_label.text);
        Assert.Equal("2", MP.AM.counter_label.text);
        Assert.Equal("1/5", MP.AM.Arch[8].arch_count_label.text);
        // The second tap on Arch_07 pays nothing more.
        game.Run("tap Arch_07 Get", "tap Arch_07 Get", "tap Arch_08 Get");
        Assert.Equal(11, MP.Crystal);
        // 2 marks a claimed reward; 1 marks finished and unclaimed, and 0 not claimable.
        Assert.Equal(2, PlayerPrefs.GetInt("Arch_fin_get_007"));
        Assert.Equal("1", MP.AM.counter_label.text);
        Assert.Equal(new[] { "Game service: achievements shown", "Game service: leaderboard shown" },
            game.Run("tap Archievements GoArch", "tap Archievements GoLeaderBoard"));
    }

    // Besides crystals, a claim pays gold, likes or an item by the reward's type (Arch 4, the first desk: a figure,
    // saved and counted towards the first figure's achievement); an unfinished one (Arch 9, 30 crystals) pays nothing.
    [Fact]
    public void Achievement_claims_pay_each_reward_type()
    {
        game.Named();
        // Marking Arch 1 and 32 as finished and claimable skips having to play them.
        foreach (int i in new[] { 1, 32 }) Arch_DB.Fin[i] = Arch_DB.Fin_Get[i] = 1;
        decimal gold = MP.Gold, honor = MP.Honor;
        game.Run("tap MainPublisher Open_Arch", "wait", "tap Arch_01 Get", "tap Arch_32 Get", "tap Arch_04 Get", "tap Arch_09 Get");
        // Crystal stays at 1, because none of these claims pay crystals and Arch 9 is unfinished.
        Assert.Equal(1, MP.Crystal);
        Assert.Equal(gold + 50000, MP.Gold);
        Assert.Equal(honor + 5000000, MP.Honor);
        Assert.Equal(1, MP.Personal_Item_Have_Quantoty[4, 6]);
        // Item indices are saved as three-digit numbers.
        Assert.Equal(1, PlayerPrefs.GetInt("Personal_Item_Have_Quantity_004_006"));
        Assert.Equal("1/1", MP.AM.Arch[41].arch_count_label.text);
        Assert.Equal(0, Arch_DB.Fin_Get[9]);
    }

    // The first likes start the first tutorial story; Next goes to its second step, Before back to the first; its
    // end unlocks the personal tab, pays 20,000 gold and opens the PC list; the step is saved and play goes on.
    [Fact]
    public void Tutorial_step_unlocks_a_tab_and_gives_gold()
    {
        game.Named();
        game.Episode();
        // The wording shows the script's key as its text.
        Assert.Equal("Scenario_000_script_000", MP.TW.Wording.text);
        Assert.Equal(GameState.Pause, MP.GS);
        Assert.True(MP.TW.Showing_Item[1].activeSelf);
        // The first step has no Before button.
        Assert.False(MP.TW.Before_btn.activeSelf);
        game.Run("tap TalkingWindow Next");
        Assert.Equal("Scenario_000_script_001", MP.TW.Wording.text);
        Assert.True(MP.TW.Before_btn.activeSelf);
        Assert.False(MP.TW.Showing_Item[1].activeSelf);
        game.Run("tap TalkingWindow Before");
        Assert.Equal("Scenario_000_script_000", MP.TW.Wording.text);
        Assert.True(MP.TW.Showing_Item[1].activeSelf);
        decimal gold = MP.Gold;
        game.Run(Game.ReadStory);
        Assert.False(MP.TW.Showing_Item[1].activeSelf);
        Assert.False(MP.TW.gameObject.activeSelf);
        Assert.Equal(gold + 20000, MP.Gold);
        Assert.True(MP.Lock_Taps[1].UnLock);
        Assert.Equal(1, PlayerPrefs.GetInt("Lock_Lv"));
        // Both levels move from 0 to 1 and are saved.
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_LV"));
        Assert.True(Obj("Tap_Personal").activeSelf && Obj("PC_List").activeSelf);
        Assert.Equal(GameState.Play, MP.GS);
    }

    // HonorCheck: over 41 likes the second hire's story is told once, its end opening that cartoonist's card; a
    // tutorial step starts once likes pass its mark (2,222 for step 7), the package offer at 3,500, the review prompt
    // at 8,500, 22,000 and 150,000 (each once, never during a fever, never after the review was given).
    [Fact]
    public void HonorCheck_opens_tutorial_package_and_review_at_their_marks()
    {
        // Starts at tutorial and lock level 7.
        StartWith(("Tutorial_LV", 7), ("Lock_Lv", 7));
        game.Named();
        // Sets the likes, runs an episode (which adds likes), and tells whether a story opened.
        Func<int, bool> after = honor => { MP.Honor = honor; game.Episode(); return MP.TW.gameObject.activeSelf; };
        // 2,220 is over 41, so the second hire's story comes first, before step 7's mark is
        // reached.
        Assert.True(after(2220));
        Assert.Equal("Scenario_101_script_000", MP.TW.Wording.text);
        game.Run(Game.ReadStory);
        Assert.True(MP.popup_Lock_Person_window.gameObject.activeSelf);
        game.Run("key escape", "wait");
        // The hire's story is told only once.
        Assert.False(after(2220));
        Assert.True(after(2222));
        Assert.Equal("Scenario_007_script_000", MP.TW.Wording.text);
        // Jumping past the remaining steps keeps tutorial stories out of the later checks.
        IxveRoData.Tutorial_LV = 18;
        game.Run(Game.ReadStory);
        // An episode lifts 3,499 past 3,500 but not 3,497; the review marks are tried the same way
        // at mark − 2 and mark − 3.
        after(3497);
        Assert.False(MP.Package_Popup.activeSelf);
        after(3499);
        Assert.True(MP.Package_Popup.activeSelf);
        // Package is saved as 1, so the offer is not made again.
        Assert.Equal(1, PlayerPrefs.GetInt("Package"));
        game.Run("key escape", "wait");
        foreach (int mark in new[] { 8500, 22000 })
        {
            after(mark - 3);
            Assert.False(MP.ReviewWindow.activeSelf);
            after(mark - 2);
            Assert.True(MP.ReviewWindow.activeSelf);
            game.Run("tap MainPublisher NoReview");
        }
        // A saved fever is used, so the next episode runs during it.
        game.Run("tap MainPublisher FiverSave 2", "tap MainPublisher SaveFiverUse");
        after(149998);
        Assert.True(MP.FiverMode);
        Assert.False(MP.ReviewWindow.activeSelf);
        // Two seconds later the fever is over, and the same likes bring the prompt.
        game.Run("wait 2");
        after(149998);
        Assert.True(MP.ReviewWindow.activeSelf);
        // Review counts the three prompts shown.
        Assert.Equal(3, PlayerPrefs.GetInt("Review"));
        game.Run("tap MainPublisher GoReviewCartoon999");
        // With the review given, even a million likes opens nothing.
        Assert.False(after(1000000));
        Assert.False(MP.ReviewWindow.activeSelf);
    }

    // A locked tab opens the HonorLock popup with its own words and stays shut; AllUnlock opens every
    // locked tab; main tabs show their window (the cartoonists' stays, moved aside), category tabs their list.
    [Fact]
    public void Locked_tabs_ask_for_likes_until_all_unlocked()
    {
        game.Named();
        game.Run("tap Tab_1");
        Assert.True(MP.Lock_window.gameObject.activeSelf && MP.Lock_window.Main[1].activeSelf);
        Assert.Equal("LockPopup_word_001", MP.Lock_window.Word.text);
        Assert.False(Obj("Tap_Personal").activeSelf);
        game.Run("key escape", "wait", "tap MainPublisher AllUnlock");
        Assert.All(MP.Lock_Taps, t => Assert.True(t.UnLock && !t.Lock.activeSelf));
        var tabs = MP.Tap_windows;
        game.Run("tap Tab_1", "tap Tab_Desk");
        Assert.True(tabs[1].activeSelf && Obj("Desk_List").activeSelf && !Obj("PC_List").activeSelf);
        // The cartoonists' window is moved to x 5000 instead of being hidden.
        Assert.Equal(5000, tabs[0].transform.localPosition.x);
        game.Run("tap Tab_2", "tap Tab_Floor");
        Assert.True(tabs[2].activeSelf && !tabs[1].activeSelf && Obj("Floor_List").activeSelf);
        game.Run("tap Tab_4", "tap Tab_Country");
        Assert.True(tabs[4].activeSelf && Obj("Country_List").activeSelf && !Obj("Company_List").activeSelf);
        game.Run("tap Tab_3");
        Assert.True(tabs[3].activeSelf && !tabs[4].activeSelf);
        Assert.Equal(0, tabs[3].transform.localPosition.x);
        game.Run("tap Tab_0");
        Assert.Equal(0, tabs[0].transform.localPosition.x);
        // Tab 0 brings it back to 0 and moves tab 3 aside.
        Assert.Equal(5000, tabs[3].transform.localPosition.x);
        Assert.False(MP.Lock_window.gameObject.activeSelf);
    }

    // TimeChange toggles 10x and back; Cheat fills gold and crystals to their caps and likes to theirs.
    [Fact]
    public void Debug_time_change_and_cheat()
    {
        game.Named();
        game.Run("tap MainPublisher TimeChange");
        // TimeChange sets a 10x time scale; the other tests use it to speed up clocks.
        Assert.Equal(10, Time.timeScale);
        game.Run("tap MainPublisher TimeChange", "tap MainPublisher Cheat");
        Assert.Equal(1, Time.timeScale);
        // 28 nines; gold is saved as the same string.
        Assert.Equal(9999999999999999999999999999m, MP.Gold);
        Assert.Equal(999999999999999999999999m, MP.Honor);
        Assert.Equal(99999999999999999999m + 1, MP.Crystal);
        Assert.Equal("9999999999999999999999999999", PlayerPrefs.GetString("Gold"));
    }

    // The double-brush window offers the free sample; using it speeds work up by 20 for 10 game minutes; then the
    // window opens again, the sample waiting out its cool-down of 10 minutes on the clock.
    [Fact]
    public void Double_brush_sample_then_cool_down()
    {
        game.Named();
        var db = Obj("DB_Mode").GetComponent<DB_Mode_Manager>();
        float speed = MP.WorkSpeed;
        game.Run("tap BTN_DB_Mode");
        Assert.True(db.gameObject.activeSelf && db.BTN_DB_Mode_Buy.activeSelf && db.BTN_DB_Mode_Sample.activeSelf);
        game.Run("tap DB_Mode DBSampleUse");
        Assert.True(MP.DB_Mode && db.DB_Mode_Mode.activeSelf && !db.gameObject.activeSelf);
        Assert.Equal(speed + 20, MP.WorkSpeed);
        // At 10x, 59.9 s is 599 game seconds, just short of 10 minutes; 0.2 s more passes it.
        game.Run("tap MainPublisher TimeChange", "wait 59.9");
        Assert.True(MP.DB_Mode);
        game.Run("wait 0.2");
        Assert.False(MP.DB_Mode || db.DB_Mode_Mode.activeSelf);
        Assert.Equal(speed, MP.WorkSpeed);
        game.Run("wait 0.1");
        Assert.True(db.gameObject.activeSelf);
        Assert.False(db.BTN_DB_Mode_Sample.activeSelf);
        // The cool-down shows as 0:10:0 or 0:9:ss, followed by its text key.
        Assert.Matches("^0:(10:0|9:[0-9]+)DB_Sample_after$", db.Seconds_label.text);
        // Slot 8 is stamped 601 s ago, just past the 600-s cool-down.
        PlayerPrefs.SetString("AD_timer_0_008", DateTime.Now.AddSeconds(-601).Ticks.ToString());
        game.Run("tap MainPublisher TimeChange", "wait 1.1");
        Assert.True(db.BTN_DB_Mode_Sample.activeSelf);
        Assert.False(db.Seconds_label.transform.parent.gameObject.activeSelf);
    }

    // The sample ended by hand, the bought mode switched on stays on when the sample's ten minutes run out.
    [Fact]
    public void Double_brush_bought_after_the_sample_stays_on()
    {
        game.Named();
        var db = Obj("DB_Mode").GetComponent<DB_Mode_Manager>();
        float speed = MP.WorkSpeed;
        MP.Crystal = 1000;
        // The second tap ends the sample by hand and the third opens the window; 61 s at 10x is
        // 610 game seconds, past the sample's ten minutes.
        game.Run("tap BTN_DB_Mode", "tap DB_Mode DBSampleUse", "tap BTN_DB_Mode", "tap BTN_DB_Mode", "tap DB_Mode DB_Mode_Buy",
            "tap DB_Mode DoubleBrushMode", "tap MainPublisher TimeChange", "wait 61");
        Assert.True(MP.DB_Mode && !db.gameObject.activeSelf);
        Assert.Equal(speed + 20, MP.WorkSpeed);
    }

    // A start shows the last item of the saved story; a saved number past the stories shows none, and the start
    // goes on (the banner).
    [Fact]
    public void Start_shows_the_saved_storys_last_item()
    {
        // n is one past the last story, so Story_Number n has none to show.
        int n = TalkingWindow.me.Storys.Length;
        StartWith(("Story_Number", n - 1));
        game.Run("wait");
        Assert.True(TalkingWindow.me.Storys[n - 1].Last_Item.activeSelf);
        StartWith(("Story_Number", n));
        // The banner shows that the start ran on.
        Assert.Contains("Ad: banner shown at the bottom", game.Run("wait"));
    }

    // Buying takes 999 crystals (too few: the crystal shop opens, nothing spent); bought, the mode switches on and
    // off by its level (+20 at level 1, +40 after the 9,999-crystal upgrade to level 2).
    [Fact]
    public void Double_brush_buy_upgrade_and_switch()
    {
        game.Named();
        var db = Obj("DB_Mode").GetComponent<DB_Mode_Manager>();
        float speed = MP.WorkSpeed;
        // With 1 crystal, the buy opens the crystal shop.
        game.Run("tap BTN_DB_Mode", "tap DB_Mode DB_Mode_Buy");
        Assert.True(MP.window_Crystal_Charge.activeSelf);
        Assert.Equal(0, IxveRoData.DB_Mode);
        Assert.Equal(1, MP.Crystal);
        game.Run("key escape", "wait", "key escape", "wait");
        // This is exactly enough for the buy and the upgrade, 999 + 9,999, leaving 0.
        MP.Crystal = 999 + 9999;
        game.Run("tap DB_Mode DB_Mode_Buy");
        Assert.Equal(1, PlayerPrefs.GetInt("DB_Mode"));
        Assert.Equal(9999, MP.Crystal);
        Assert.Equal("LV.1", db.DB_LV.text);
        game.Run("tap DB_Mode DoubleBrushMode");
        Assert.True(MP.DB_Mode && !db.gameObject.activeSelf);
        Assert.Equal(speed + 20, MP.WorkSpeed);
        game.Run("tap BTN_DB_Mode");
        Assert.Equal(speed, MP.WorkSpeed);
        game.Run("tap BTN_DB_Mode", "tap DB_Mode DB_Upgrade", "tap DB_Mode DoubleBrushMode");
        Assert.Equal(2, PlayerPrefs.GetInt("DB_Mode"));
        Assert.Equal(0, MP.Crystal);
        Assert.Equal(speed + 40, MP.WorkSpeed);
        // The taps switch the mode off, then open the window; with 0 crystals the upgrade opens
        // the shop and the level stays 2.
        game.Run("tap BTN_DB_Mode", "tap BTN_DB_Mode", "tap DB_Mode DB_Upgrade");
        Assert.Equal(speed, MP.WorkSpeed);
        Assert.True(MP.window_Crystal_Charge.activeSelf);
        Assert.Equal(2, IxveRoData.DB_Mode);
    }

    // The late tutorial steps end in their calls: step 13 opens the last locked tab and the review prompt, step 14
    // the quest tab and a download link, step 15 the colony's company list and another link.
    [Fact]
    public void Late_tutorial_steps_open_tabs_review_and_links()
    {
        // Starts at tutorial and lock level 13.
        StartWith(("Tutorial_LV", 13), ("Lock_Lv", 13), ("Review", 3));
        game.Named();
        // Each likes value set is past the next step's mark.
        MP.Honor = 22222;
        game.Episode();
        game.Run(Game.ReadStory);
        Assert.True(MP.Lock_Taps[14].UnLock && MP.ReviewWindow.activeSelf);
        game.Run("tap MainPublisher NoReview");
        MP.Honor = 39999;
        game.Episode();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.dalnenia.Dungeon999Ffree", game.Run(Game.ReadStory));
        Assert.True(MP.Tap_windows[3].activeSelf);
        MP.Honor = 77777;
        game.Episode();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.maf.moneyhero", game.Run(Game.ReadStory));
        Assert.True(MP.Tap_windows[4].activeSelf && Obj("Company_List").activeSelf);
        // With steps 13, 14 and 15 done, the level is left at 16.
        Assert.Equal(16, PlayerPrefs.GetInt("Tutorial_LV"));
    }
}
