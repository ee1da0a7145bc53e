// The main game scene "03_Play" as the host builds it, played through the host's commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainGameTests : IDisposable
{
    readonly Game game = new Game("03_Play");
    public void Dispose() { game.Dispose(); }

    static MainPublisher MP { get { return MainPublisher.me; } }
    static Cartoonist First { get { return MP.cartoonists[0]; } }
    /// <summary>
    /// n copies of one tap command, on the first desk by default.
    /// </summary>
    static string[] Taps(int n, string path = "Place_00") { return Enumerable.Repeat("tap " + path, n).ToArray(); }
    static bool On(Component c) { return c.gameObject.activeInHierarchy; }

    // No story step interrupts play: the tutorial done, the next hire's story told.
    static void Quiet() { IxveRoData.Tutorial_LV = 18; MP.imsi = 1; }

    // The opening story ends in naming the first cartoonist's series ("Toon"); then the commands given.
    void Hire(params string[] then)
    {
        game.Run("wait", Game.ReadStory, "type default_name Toon", "tap MainPublisher Name_Accept");
        game.Run(then);
    }

    // A tap on a desk while playing adds 10 HP and 0.2 s of work; the 100th tap (under 1,500 likes) turns to
    // the cartoon tab; full HP opens the fever event.
    [Fact]
    public void Taps_fill_hp_speed_up_work_and_open_the_fever_event()
    {
        Hire("tap MainPublisher AllUnlock", "tap Tab_1");
        game.Run(Taps(10));
        game.Run("wait");
        // 10 taps of 10 HP each make 100 of 1,000.
        Assert.Equal("100/1000", MP.label_HP.text);
        // 10 taps of 0.2 s take 2 s off a 5 s episode, leaving 3 s.
        Assert.Equal("00:00:03", First.label_time.text);
        game.Run(Taps(90));
        Assert.True(MP.Tap_windows[0].activeSelf && !MP.Tap_windows[1].activeSelf);
        Assert.False(On(MP.eventPopup));
        // HP reached 1,000 with the 100th tap, yet the event opens only on the next tap.
        game.Run("tap Place_00");
        Assert.True(On(MP.eventPopup));
        Assert.Equal("Event_000_Title", MP.eventPopup.title_label.text);
        Assert.Equal(GameState.Event, MP.GS);
    }

    // Each episode pays the cartoonist's value in gold and its likes, with labels and coins; the idle chat comes
    // every 2 s. A critical pays five times as much and a crystal; at a critical chance of 0 none comes.
    [Fact]
    public void Episodes_pay_gold_and_likes_and_criticals_five_times()
    {
        Hire();
        Quiet();
        First.Personal_WorkSpeed = 24.8f; // 25: an episode each 0.2 s
        game.Run("wait 0.25");
        Assert.Equal("Toon 2writing", First.label_ToonName.text);
        // The labels follow a start of 5,001 gold and one episode paying 10 gold and 2 likes.
        Assert.Equal("5,010", MP.label_Gold.text);
        Assert.Equal("+10", MP.label_Gold_Plus.text);
        Assert.Equal("2", MP.label_Honor.text);
        Assert.Equal("+10", MP.Place[0].character.label_Plus.text);
        Assert.Contains(GameData.me.coins, c => c.gameObject.activeSelf);
        game.Run("wait 2");
        Assert.Equal("Chat_099_013", MP.Place[0].character.Chat.text);

        decimal episodes = First.toon_count, gold = MP.Gold, likes = MP.Honor;
        First.FullCri = 6;
        game.Run("wait 6");
        // One crystal was held before this point, so the crystals beyond it count the criticals.
        // Each critical pays 50 gold instead of 10 and 10 likes instead of 2.
        decimal n = First.toon_count - episodes, crits = MP.Crystal - 1;
        Assert.InRange(crits, 1, n / 5);
        Assert.Equal(gold + (n - crits) * 10 + crits * 50, MP.Gold);
        Assert.Equal(likes + (n - crits) * 2 + crits * 10, MP.Honor);
        Assert.Equal(crits.ToString(), MP.label_Crystal.text);
        First.FullCri = 0;
        // With a critical chance of 0, 40 s of episodes add no crystal.
        game.Run("wait 40");
        Assert.Equal(crits + 1, MP.Crystal);
    }

    // The opening story names the first cartoonist, who sits at the first desk; the next one's story comes
    // when likes pass 40 and leads through his locked card to naming him; he sits at the next free desk and tells
    // his own story, whose end opens its link.
    [Fact]
    public void Hiring_names_the_first_cartoonist_then_the_next_past_40_likes()
    {
        Assert.Contains("UI/TalkingWindow/Wording = Scenario_100_script_000", game.Run("wait", "show TalkingWindow/Wording"));
        game.Run(Game.ReadStory);
        Assert.True(MP.popup_Naming_Window.activeSelf);
        Assert.Equal("Cartoon_Default_000", MP.default_name.value);
        game.Run("type default_name The Brush Saga", "tap MainPublisher Name_Accept");
        Assert.Equal(1, MP.Person_Count);
        Assert.Equal(0, MP.Place[0].Object_Number);
        Assert.Equal("The Brush Saga 1writing", First.label_ToonName.text);
        Assert.Equal("The Brush Saga", PlayerPrefs.GetString("Person_000_toon_name"));
        // The episode count is saved as a string.
        Assert.Equal("1", PlayerPrefs.GetString("Person_000_toon_count"));

        IxveRoData.Tutorial_LV = 18;
        // The need is 40. 25 taps of 0.2 s finish one 5 s episode: 40 + 2 = 42 likes, which is
        // past need + 1, so the hire story starts.
        MP.Honor = 40;
        game.Run(Taps(25));
        game.Run("wait");
        Assert.Equal("Scenario_101_script_000", TalkingWindow.me.Wording.text);
        game.Run(Game.ReadStory);
        Assert.Equal("40", MP.popup_Lock_Person_window.label_NeedHonor.text);
        game.Run("tap MainPublisher NameOpen", "type default_name Sports Heroes", "tap MainPublisher Name_Accept");
        Assert.Equal(2, MP.Person_Count);
        Assert.Equal(1, MP.Place[1].Object_Number);
        Assert.Equal("Sports Heroes 1writing", MP.cartoonists[1].label_ToonName.text);
        Assert.Equal("Scenario_201_script_000", TalkingWindow.me.Wording.text);
        // The end of the second cartoonist's story opens a link.
        Assert.Contains("OpenURL http://music.naver.com/artist/home.nhn?artistId=381309", game.Run(Game.ReadStory));
        Assert.False(TalkingWindow.me.gameObject.activeSelf);
    }

    // With all four desks taken, hiring opens the place-needed popup and changes nothing; after the next office
    // the locked card hires him at its new desk.
    [Fact]
    public void Hiring_with_no_free_desk_waits_for_a_bigger_office()
    {
        Hire();
        // Three more hires fill desks 1 to 3, four cartoonists in all.
        for (int i = 1; i < 4; i++)
            game.Run("tap Cartoonist_00" + i, "tap MainPublisher NameOpen", "type default_name Toon", "tap MainPublisher Name_Accept", Game.ReadStory);
        game.Run("tap Cartoonist_004", "tap MainPublisher NameOpen");
        Assert.True(MP.popup_PlaceNeed.activeSelf);
        Assert.False(MP.popup_Naming_Window.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("Person_Count"));
        // The next office costs 50,000.
        MP.GetGold(50000);
        game.Run("tap MainPublisher Close_PlaceNeed", "tap MainPublisher AllUnlock", "tap Tab_2", "wait", "tap Office_01 Buy",
            "tap Cartoonist_004", "tap MainPublisher NameOpen", "type default_name Toon", "tap MainPublisher Name_Accept");
        Assert.Equal(5, MP.Person_Count);
        // The new cartoonist takes desk 4, the first of the new office's desks.
        Assert.Equal(4, MP.Place[4].Object_Number);
    }

    // Holding the upgrade button upgrades at once and then faster and faster while gold lasts: level 1 to 11
    // costs 100+110+140+...+4,900, the next one 7,250; then gold is short and it warns.
    [Fact]
    public void Holding_upgrade_spends_gold_level_by_level()
    {
        Hire();
        MP.GetGold(15000);
        game.Run("wait", "tap Cartoonist_000/BTN_Upgrade Press", "wait 1.5", "tap Cartoonist_000/BTN_Upgrade Release");
        Assert.Equal("LV.11", First.label_Level.text);
        Assert.Equal("7,250", First.label_Upgrade_Price.text);
        // 5,001 + 15,000 = 20,001. Ten upgrades cost 12,880 and leave 7,121, which is short of the
        // 7,250 for the next.
        Assert.Equal(20001 - 12880, MP.Gold);
        Assert.Equal(11, PlayerPrefs.GetInt("Person_000_LV"));
        Assert.Equal("11", MP.DPS_label.text); // 285 a 5 s episode at speed 0.2
        Assert.True(MP.popup_GoldNeed.activeSelf);
    }

    // HonorCheck: a tutorial step comes before a hire; the next cartoonist's story starts once likes pass his need + 1
    // (41 likes: his card is ready but no story; 42: the story) and only once, even if he is not hired then.
    [Fact]
    public void Hire_story_comes_after_tutorials_past_the_need_and_once()
    {
        Hire();
        First.PerHonor = 1;
        // With one like an episode and the tutorial not done, the episodes go as follows. 39 likes
        // bring tutorial step 0, 40 likes step 1, 41 likes only make the card possible, and 42
        // likes start the story.
        MP.Honor = 38;
        game.Episode();
        Assert.Equal("Scenario_000_script_000", TalkingWindow.me.Wording.text);
        game.Run(Game.ReadStory);
        game.Episode();
        Assert.Equal("Scenario_001_script_000", TalkingWindow.me.Wording.text);
        game.Run(Game.ReadStory);
        game.Episode();
        Assert.False(TalkingWindow.me.gameObject.activeSelf);
        Assert.True(MP.cartoonists[1].Possible);
        game.Episode();
        Assert.True(TalkingWindow.me.gameObject.activeSelf);
        Assert.Equal("Scenario_101_script_000", TalkingWindow.me.Wording.text);
        game.Run(Game.ReadStory, "key escape", "wait");
        Assert.Equal(GameState.Play, MP.GS);
        game.Episode();
        Assert.False(TalkingWindow.me.gameObject.activeSelf);
        Assert.Equal(1, MP.Person_Count);
    }

    // Level cap: at level 100 an upgrade opens the company-needed popup and spends nothing; the first company
    // raises the cap to 200; level 999 is the top for good.
    [Fact]
    public void Upgrades_stop_at_the_cap_until_a_company_raises_it()
    {
        // A level-up of 150 stops at the cap of 100.
        Hire("tap Cartoonist_000 LevelUp 150");
        Assert.Equal(100, First.Level);
        MP.GetGold(1e27m);
        // 80,000 likes are past the 77,777 that the first company needs.
        MP.Honor = 80000;
        decimal gold = MP.Gold;
        game.Run("wait", "tap Cartoonist_000 Ungrade");
        Assert.True(MP.popup_NeedCompany.activeSelf);
        Assert.Equal(100, First.Level);
        Assert.Equal(gold, MP.Gold);
        game.Run("key escape", "wait", "tap MainPublisher AllUnlock", "tap Tab_4", "wait", "tap Company_0 Buy", "tap Cartoonist_000 Ungrade");
        Assert.Equal(200, IxveRoData.LevelMax);
        Assert.Equal(101, First.Level);
        IxveRoData.LevelMax = 999;
        // With the cap set straight to 999, the level-up of 998 from level 101 ends at 999, and
        // one more upgrade only warns.
        game.Run("tap Cartoonist_000 LevelUp 998", "wait", "tap Cartoonist_000 Ungrade");
        Assert.Equal(999, First.Level);
        Assert.True(MP.popup_Warning_MaxLevel.activeSelf);
    }

    // A new series is refused under 999 episodes; at 999 the cartoonist starts over at level 1 with his level in
    // crystals, the series in his history and a new title "... II", earning 2² times and costing 2³ times as much.
    [Fact]
    public void New_series_after_999_episodes_restarts_for_crystals()
    {
        // The level-up of 9 from level 1 leaves level 10, and that level is the crystal reward
        // shown.
        Hire("tap Cartoonist_000 LevelUp 9", "tap Cartoonist_000", "tap MainPublisher NewCartoon");
        Assert.Equal("Now Toon 1Writing", MP.now_cartoon_label.text);
        Assert.Equal("10GetAndNewCartoon", MP.Get_crystal_count_label.text);
        game.Run("tap MainPublisher RealNewCartoon");
        Assert.True(On(MP.Warning_thousand));
        Assert.Equal("999WarningThousand", MP.Warning_thousand.text);
        Assert.Equal(10, First.Level);
        // 999 episodes are what the first new series needs.
        First.toon_count = 999;
        game.Run("tap MainPublisher RealNewCartoon");
        Assert.Equal(1, First.Level);
        Assert.Equal(2, PlayerPrefs.GetInt("Person_000_Total_toon_count"));
        // The "\\n" is a backslash and an n, not a line break, so the history stores the two
        // characters.
        Assert.Equal("Toon 1-999 Fin\\n", PlayerPrefs.GetString("Person_000_history"));
        Assert.True(MP.popup_Naming_Window.activeSelf);
        Assert.Equal("Cartoon_Default_000II", MP.default_name.value);
        game.Run("type default_name Toon Again", "tap MainPublisher Name_Accept");
        Assert.Equal("10", MP.label_Crystal.text);
        Assert.Equal("Toon Again 1writing", First.label_ToonName.text);
        // At level 1, 10 × 2² = 40 value, and a price of 100 × 2³ = 800.
        Assert.Equal(40, First.Get_value);
        Assert.Equal("800", First.label_Upgrade_Price.text);
    }

    // A title with braces shows as typed on the card, in the new-series popup and in the history.
    [Fact]
    public void Titles_with_braces_show_as_typed()
    {
        // "{1}" is taken as written, not as a placeholder for formatting.
        game.Run("wait", Game.ReadStory, "type default_name Saga {1}", "tap MainPublisher Name_Accept");
        game.Episode();
        Assert.Equal("Saga {1} 2writing", First.label_ToonName.text);
        First.toon_count = 999;
        game.Run("tap Cartoonist_000", "tap MainPublisher NewCartoon");
        Assert.Equal("Now Saga {1} 999Writing", MP.now_cartoon_label.text);
        game.Run("tap MainPublisher RealNewCartoon");
        Assert.Equal("Saga {1} 1-999 Fin\\n", PlayerPrefs.GetString("Person_000_history"));
    }

    // New series: the needed episodes grow with the series count (refusal names both), and titles count in roman
    // numerals (V, X, XV, XX and I's after them).
    [Theory]
    [InlineData(4, 999999, "V")]
    [InlineData(9, 999999999, "X")]
    [InlineData(14, 999999999, "XV")]
    [InlineData(19, 999999999, "XX")]
    [InlineData(21, 999999999, "XXII")]
    public void New_series_need_more_episodes_and_count_in_roman(int series, int need, string numeral)
    {
        Hire();
        First.Total_toon_count = series;
        // The count is one short of the need, so the first try is refused.
        First.toon_count = need - 1;
        game.Run("tap Cartoonist_000", "tap MainPublisher NewCartoon", "tap MainPublisher RealNewCartoon");
        Assert.Equal(series + "FinCheck_A" + need + "WarningThousand", MP.Warning_thousand.text);
        First.toon_count = need;
        game.Run("tap MainPublisher RealNewCartoon");
        // The numeral is that of the series count + 1: 4 gives V, and 21 gives XXII.
        Assert.Equal("Cartoon_Default_000" + numeral, MP.default_name.value);
    }

    // A bought PC goes to the cartoonist whose desk is tapped (his tap speed 0.2 -> 1; the next one costs
    // twice as much); the item's popup lists who uses it, and taking it back restores the basic PC.
    [Fact]
    public void Personal_item_bought_given_and_taken_back()
    {
        Hire("tap MainPublisher AllUnlock", "tap Tab_1", "wait", "tap PC_01 Buy");
        // 5,001 − 5,000 for PC_01 leaves 1.
        Assert.Equal(1, MP.Gold);
        Assert.True(MP.popup_GiveItemToPerson.activeSelf);
        game.Run("tap Place_00");
        Assert.False(MP.popup_GiveItemToPerson.activeSelf);
        Assert.Equal(1f, First.Personal_ClickSpeed, 4);
        Assert.Equal(1, PlayerPrefs.GetInt("Person_000_PC_Number"));
        Assert.Equal(1, PlayerPrefs.GetInt("Personal_Item_Have_Quantity_000_001"));
        var pc = Personal_Item_Category.me.PC_Items[1];
        // 0 free of the 1 owned, because it is in use.
        Assert.Equal("0UseQuantity1Quantity", pc.label_Quantity.text);
        // 1만 is 10,000, twice the 5,000 of the first one.
        Assert.Equal("1만", pc.label_Price.text);
        game.Run("tap PC_01");
        Assert.True(On(MP.persol_Item_Popup));
        Assert.Equal("Cartoonist_name_000", MP.persol_Item_Popup.used_list[0].Name.text);
        game.Run("tap Used_0 GetItem");
        Assert.Equal("1UseQuantity1Quantity", MP.persol_Item_Popup.label_Quantity.text);
        Assert.Equal(0, First.PC_Number);
        Assert.Equal(0.2f, First.Personal_ClickSpeed, 4);
    }

    // Item bookkeeping: a better item of the same kind returns the old one; each kind adds its own stat (desk: work
    // speed, chair: criticals, cushion: fever time, figure: likes, name tag: value); taking a desk back leaves the
    // basic desk, which cannot be taken back.
    [Fact]
    public void Items_swap_and_take_back_keep_counts_and_stats()
    {
        Hire("tap MainPublisher AllUnlock", "tap Tab_1");
        MP.GetGold(1e12m);
        game.Run("wait", "tap PC_01 Buy", "tap Place_00", "tap PC_02 Buy", "tap Place_00");
        // PC_02 replaces PC_01, which goes back to stock as free (1), while PC_02 is in use (0).
        Assert.Equal(new[] { 1, 0 }, new[] { MP.Personal_Item_Possible_Quantoty[0, 1], MP.Personal_Item_Possible_Quantoty[0, 2] });
        Assert.Equal(2f, First.Personal_ClickSpeed, 4);
        foreach (var item in new[] { "Desk_02", "Chair_05", "Cushion_03", "Figure_02", "NameTag_01" })
            game.Run("tap Tab_" + item.Split('_')[0], "wait", "tap " + item + " Buy", "tap Place_00");
        // For desks the basic item is No. 1, not 0, and it returns to the free stock when Desk_02
        // replaces it.
        Assert.Equal(1, MP.Personal_Item_Possible_Quantoty[1, 1]);
        Assert.Equal(1f, First.Personal_WorkSpeed, 4);
        Assert.Equal(0.48f, First.FullCri, 4);
        Assert.Equal(10.3f, MP.Max_Fiver_Time, 4);
        Assert.Equal(4f, First.PerHonor, 4);
        Assert.Equal(10.3m, First.Get_value);
        game.Run("tap Tab_Desk", "tap Desk_02", "tap Used_0 GetItem");
        Assert.Equal(new[] { 0, 1 }, new[] { MP.Personal_Item_Possible_Quantoty[1, 1], MP.Personal_Item_Possible_Quantoty[1, 2] });
        Assert.Equal(1, First.Desk_Number);
        Assert.Equal(0.2f, First.Personal_WorkSpeed, 4);
        game.Run("key escape", "wait", "tap Desk_01");
        Assert.Equal("Cartoonist_name_000", MP.persol_Item_Popup.used_list[0].Name.text);
        Assert.False(MP.persol_Item_Popup.used_list[0].BTN.activeSelf);
    }

    // Item refusals: too little gold warns and buys nothing; an item not owned asks to buy it first; giving it to
    // an empty desk warns and keeps waiting for a cartoonist's desk.
    [Fact]
    public void Items_refused_without_gold_ownership_or_cartoonist()
    {
        Hire("tap MainPublisher AllUnlock", "tap Tab_1");
        // Gold equal to the price (5,000) is refused. 5,001 buys and leaves 1.
        MP.Gold = 5000;
        game.Run("wait", "tap PC_01 Buy");
        Assert.True(MP.popup_GoldNeed.activeSelf);
        Assert.Equal(0, MP.Personal_Item_Have_Quantoty[0, 1]);
        game.Run("tap PC_02");
        Assert.True(MP.popup_Buy_First.activeSelf);
        MP.Gold = 5001;
        game.Run("wait", "tap PC_01 Buy", "tap Place_01");
        Assert.True(MP.popup_Warning_Select.activeSelf);
        // After the warning the placing mode stays on, so the next desk tap still places the item.
        Assert.True(MP.Item_Setting);
        game.Run("tap Place_00");
        Assert.Equal(1, First.PC_Number);
    }

    // The next office adds two desks and a wall, bought once (the one after it only later); the scroll buttons
    // move the floor; a cartoonist moved to a new desk and turned right stays there in the save.
    [Fact]
    public void Office_grows_scrolls_and_a_cartoonist_moves_and_turns()
    {
        Hire("tap MainPublisher AllUnlock", "tap Tab_2");
        MP.GetGold(50000);
        // Office_03 is refused while Office_01 is not bought yet.
        game.Run("wait", "tap Office_03 Buy");
        Assert.True(MP.popup_Warning_Need_Before_Upgrade.activeSelf);
        game.Run("tap Office_01 Buy");
        // The four desks and two more make six.
        Assert.Equal(6, MP.Maximun_Place);
        Assert.True(MP.Place[5].gameObject.activeSelf && MP.Place[5].Empty);
        Assert.Equal(3, MP.Wall.Count(w => w != null));
        Assert.Equal(1, PlayerPrefs.GetInt("Place_Lv"));
        // 5,001 + 50,000 − 50,000.
        Assert.Equal(5001, MP.Gold);
        game.Run("tap Office_01 Buy");
        Assert.True(MP.popup_Warning_AlreadyBuy.activeSelf);

        game.Run("tap MainPublisher Move_Right");
        // One scroll moves the floor by 9.5, and this office has only one step to the right.
        Assert.Equal(-9.5f, MP.MainGround.transform.position.x);
        Assert.True(MP.BTN_left.activeSelf && !MP.BTN_right.activeSelf);
        game.Run("tap MainPublisher Move_Left");
        Assert.Equal(0f, MP.MainGround.transform.position.x);
        Assert.False(MP.BTN_left.activeSelf);

        game.Run("tap Cartoonist_000", "tap MainPublisher Move_Ready");
        Assert.True(MP.Place[0].Empty && MP.popup_MoveReady.activeSelf);
        game.Run("tap Place_05", "tap MainPublisher Direction_Right");
        Assert.Equal(0, MP.Place[5].Object_Number);
        Assert.Equal(-1f, MP.Place[5].Person_Set.transform.localScale.x);
        // In the save, 100 marks an empty desk, a cartoonist's own number (0) marks his desk, and
        // a direction of −1 is right, the same as the mirrored scale.
        Assert.Equal(new[] { 100, 0, -1 }, new[] { "Place_000_Number", "Place_005_Number", "Place_005_Direction" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal(GameState.Play, MP.GS);
    }

    // Furniture: a floor piece on an empty desk adds its stat (No. 1: work speed +1), a wall piece its own (No. 11:
    // thief shield +3); the eraser takes both back to the stock with their stats; the next piece costs 100 times more.
    [Fact]
    public void Furniture_adds_its_stat_where_placed_and_the_eraser_takes_it_back()
    {
        Hire("tap MainPublisher AllUnlock", "tap Tab_2", "tap Tab_Furniture");
        MP.GetGold(1e9m);
        game.Run("wait", "tap Furniture_01 Buy");
        Assert.True(MP.popup_Furniture_to_Ground.activeSelf);
        game.Run("tap Place_01", "tap MainPublisher Direction_Left");
        // 101 = 100 + furniture No. 1. Numbers from 100 up mean furniture, not a cartoonist.
        Assert.Equal(101, MP.Place[1].Object_Number);
        Assert.Equal(1f, MP.WorkSpeed);
        Assert.Equal(0, MP.Furniture_Possible_Quantoty[1]);
        // 2,000만 = 20,000,000, a hundred times 20만.
        Assert.Equal("2,000만", Interior_Item_Category.me.Ground_Furniture_Items[0].label_Price.text);
        game.Run("tap Tab_WallFurniture", "wait", "tap WallFurniture_11 Buy", "tap Wall_00_1");
        Assert.Equal(3, MP.Thief_shield);
        Assert.True(MP.Wall[1].Obj.gameObject.activeSelf);
        Assert.Equal(GameState.Play, MP.GS);

        // Place_00 holds a cartoonist, so the eraser warns and stays on until Eraser_Fin.
        game.Run("tap MainPublisher Eraser_Ready", "tap Place_01", "tap Wall_00_1", "tap Place_00");
        Assert.True(MP.popup_Warning_Select.activeSelf);
        game.Run("tap MainPublisher Eraser_Fin");
        Assert.True(MP.Place[1].Empty);
        // The cartoonist at desk 0 is left in place.
        Assert.Equal(0, MP.Place[0].Object_Number);
        Assert.Equal(0f, MP.WorkSpeed);
        Assert.Equal(0, MP.Thief_shield);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { MP.Furniture_Have_Quantoty[1], MP.Furniture_Possible_Quantoty[1],
            MP.Furniture_Wall_Have_Quantoty[11], MP.Furniture_Wall_Possible_Quantoty[11] });
        Assert.Equal(GameState.Play, MP.GS);
    }

    // Floors and wallpapers favour a comic type: floor 7 and wallpaper 7 (oriental) give the oriental first
    // cartoonist +5 work speed and +10 tap speed (one tap then finishes an episode); floor 1 (sports) takes it away.
    [Fact]
    public void Floor_and_wallpaper_of_a_cartoonists_type_speed_him_up()
    {
        Hire();
        // Floors and wallpapers are bought in order, so level 6 lets No. 7 be bought.
        MP.Ground_Lv = MP.Wall_Lv = 6;
        MP.GetGold(1e16m);
        game.Run("tap MainPublisher AllUnlock", "tap Tab_2", "tap Tab_Floor", "wait", "tap Floor_07 Buy");
        Assert.Equal(5f, First.AddOn_WorkSpeed);
        Assert.Same(GameData.me.Ground[7], MP.Place[0].Ground.sprite);
        Assert.Equal(new[] { 7, 7 }, new[] { PlayerPrefs.GetInt("Ground_Number"), PlayerPrefs.GetInt("Ground_Lv") });
        // A floor already owned is switched to by a tap, with no purchase.
        game.Run("tap Floor_01");
        Assert.Equal(0f, First.AddOn_WorkSpeed);
        game.Run("tap Tab_Wallpaper", "wait", "tap Wallpaper_07 Buy");
        Assert.Equal(10f, First.AddOn_ClickSpeed);
        Assert.Same(GameData.me.Wall[7], MP.Wall[0].Wall_Image.sprite);
        game.Run("tap Place_00", "wait");
        Assert.Equal(2, First.toon_count);
    }

    // Past 77,777 likes and with the gold, the first company is bought (label, save) and raises the level cap
    // to 200; buying it again only warns.
    [Fact]
    public void Company_bought_with_likes_and_gold_raises_the_cap()
    {
        Hire();
        // One like over the 77,777 needed.
        MP.Honor = 77778;
        MP.GetGold(1e9m);
        game.Run("tap MainPublisher AllUnlock", "tap Tab_4", "wait", "tap Company_0 Buy");
        Assert.Equal(1, MP.Colony_Company[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("Colony_Company_000"));
        Assert.Equal(200, IxveRoData.LevelMax);
        // The company's price equals the gold added, so the start's 5,001 remains.
        Assert.Equal(5001, MP.Gold);
        Assert.Equal("BuyC_Already", Colony_Category.me.Company_Items[0].label_NeedHonor.text);
        game.Run("tap Company_0 Buy");
        Assert.True(MP.popup_Warning_AlreadyBuy.activeSelf);
        Assert.Equal(5001, MP.Gold);
    }

    // Colony refusals: short of likes (even at the need itself: the label shows one less) asks for the likes
    // needed, short of gold asks for gold; a country stays locked until all ten companies are bought.
    [Fact]
    public void Colony_refuses_without_likes_gold_or_companies()
    {
        Hire();
        MP.Honor = 100000;
        MP.GetGold(1e24m);
        game.Run("tap MainPublisher AllUnlock", "tap Tab_4", "wait", "tap Company_1 Buy");
        Assert.True(MP.popup_HonorNeed.activeSelf);
        // Likes equal to the need are refused.
        Assert.Equal(100000, MP.NeedHonor);
        MP.Honor = 1e9m;
        // 4e9 gold is short of company 1's price.
        MP.Gold = 4e9m;
        game.Run("key escape", "wait", "tap Company_1 Buy");
        Assert.True(MP.popup_GoldNeed.activeSelf);
        Assert.Equal(0, MP.Colony_Company[1]);
        MP.Gold = 1e24m;
        game.Run("tap Tab_Country", "wait", "tap Country_0 Buy");
        Assert.True(Colony_Category.me.Country_Items[0].Real_Lock.activeSelf);
        Assert.Equal(0, MP.Colony_Country[0]);
    }

    // Colony bonuses through ColonyCheck: company 9 doubles the work speed, country 1 (after all companies and
    // country 0) the pay, company 3 each episode's likes; the DPS label follows; company 1 takes 10% off upgrades, once.
    // A cartoonist hired after them earns double at once.
    [Fact]
    public void Companies_and_countries_double_likes_work_and_pay()
    {
        Hire("tap Cartoonist_000 LevelUp 99", "tap MainPublisher AllUnlock", "tap Tab_4");
        Assert.Equal("990", MP.DPS_label.text); // 24,760 a 5 s episode at speed 0.2
        MP.Honor = 1e9m;
        MP.GetGold(1e24m);
        game.Run("wait", "tap Company_3 Buy");
        Assert.Equal(2f, MP.Double_Honor);
        game.Run("tap Company_9 Buy");
        Assert.Equal("1,981", MP.DPS_label.text);
        // Buying all ten again only warns for the companies already bought.
        game.Run(Enumerable.Range(0, 10).Select(i => "tap Company_" + i + " Buy").ToArray());
        game.Run("tap Tab_Country", "wait", "tap Country_0 Buy", "wait", "tap Country_1 Buy");
        Assert.Equal("3,962", MP.DPS_label.text);
        decimal likes = MP.Honor, gold = MP.Gold;
        game.Episode();
        // 2 likes an episode, doubled by company 3.
        Assert.Equal(likes + 4, MP.Honor);
        // 49,520 = the 24,760 an episode, doubled by country 1.
        Assert.Equal(gold + 49520, MP.Gold);
        // The 10% comes off once, no more.
        decimal price = CartoonistDB.UpgradePrice(0, 100) * 0.9m;
        Assert.Equal(IxveRoData.GToS(price), First.label_Upgrade_Price.text);
        gold = MP.Gold;
        game.Run("tap Cartoonist_000 Ungrade");
        Assert.Equal(gold - price, MP.Gold);
        game.Run("tap Tab_0", "tap Cartoonist_001", "tap MainPublisher NameOpen", "type default_name Toon", "tap MainPublisher Name_Accept");
        // The hire gets the doubled value at once, not from his next upgrade on.
        Assert.Equal(CartoonistDB.Value(1, 1) * 2, MP.cartoonists[1].Get_value);
    }

    // The last country ends the game: the ending count and each cartoonist's history are saved, and the ending
    // scene loads 1.5 s later.
    [Fact]
    public void Last_country_leads_to_the_ending()
    {
        Hire();
        // Only the country before it is marked bought, and that is enough to buy country 5 here.
        MP.Colony_Country[4] = 1;
        MP.Gold = 9999999999999999999999999999m;
        game.Run("tap MainPublisher AllUnlock", "tap Tab_4", "tap Tab_Country", "wait", "tap Country_5 Buy");
        Assert.Equal(1, PlayerPrefs.GetInt("Ending_Count"));
        // A series still running is saved as "first-current Writing".
        Assert.Equal("Toon 1-1 Writing\\n", PlayerPrefs.GetString("Person_000_history"));
        Assert.True(MP.FadeOut.activeSelf);
        // Nothing has loaded at 1.4 s, and the scene loads by 1.6 s.
        Assert.DoesNotContain("LoadLevel Ending", game.Run("wait 1.4"));
        Assert.Contains("LoadLevel Ending", game.Run("wait 0.2"));
    }

    // The food truck sells a fever for crystals (10 a cartoonist for the first food); the result window tells
    // its 10 s and its end starts it; in fever the truck does not open but warns.
    [Fact]
    public void Food_truck_sells_a_fever_for_crystals()
    {
        Hire();
        MP.GetCrystal(20);
        game.Run("tap MainPublisher Open_Food_Window", "wait");
        Assert.Equal("10", Host.Find("Food_1").GetComponent<Food_tap>().label_Price.text);
        game.Run("tap Food_1 Buy");
        // 1 + 20 − 10 = 11.
        Assert.Equal(11, MP.Crystal);
        Assert.False(MP.window_FoodTruck.activeSelf);
        // The fever's length is shown with two decimals.
        Assert.Equal("Action_000_Result_Text_F_001[ffde43]10.00[-]Action_000_Result_Text_B_001", MP.eventResult.result_Text.text);
        game.Run("tap eventResult End");
        Assert.True(MP.FiverMode);
        Assert.Equal(10f, MP.Max_Fiver_Time);
        game.Run("tap MainPublisher Open_Food_Window");
        Assert.True(MP.Popup_Warning_Fooding.activeSelf);
        Assert.False(MP.window_FoodTruck.activeSelf);
    }

    // Food refusals: the Haxen (No. 4: half the gold again) comes once in 30 minutes, the truck then shows the wait
    // and its Buy does nothing; too few crystals open the crystal shop.
    [Fact]
    public void Food_waits_for_the_haxen_and_needs_crystals()
    {
        Hire();
        MP.GetCrystal(200);
        game.Run("tap MainPublisher Open_Food_Window", "wait", "tap Food_4 Buy", "tap eventResult End");
        // 1 + 200 − 100 = 101, so the Haxen costs 100 crystals with one cartoonist.
        Assert.Equal(101, MP.Crystal);
        // 5,001 × 1.5 = 7,501.5.
        Assert.Equal(7501.5m, MP.Gold);
        game.Run("tap MainPublisher Open_Food_Window", "wait", "tap Food_4 Buy");
        var haxen = Host.Find("Food_4").GetComponent<Food_tap>();
        Assert.True(On(haxen.Seconds_label));
        // The wait reads 30 minutes, or 29:59 if a second has passed.
        Assert.Matches("^(30M0|29M59)SecHaxenWait$", haxen.Seconds_label.text);
        Assert.Equal(101, MP.Crystal);
        Assert.False(On(MP.eventResult));
        // Crystals equal to the price (10) are refused.
        MP.Crystal = 10;
        game.Run("tap Food_1 Buy");
        Assert.True(MP.window_Crystal_Charge.activeSelf);
        Assert.Equal(10, MP.Crystal);
    }

    // Full HP ends (the event missed) in a 5 s fever: work speed +22, the timer in place of HP, until it runs out.
    [Fact]
    public void Fever_speeds_work_until_its_timer_runs_out()
    {
        Hire();
        Quiet();
        // 995 + 10 from one tap make the full 1,000.
        MP.HP = 995;
        // The event ends with no action taken, so it is missed and gives result B.
        game.Run("tap Place_00", "tap eventPopup EventEnd");
        Assert.Equal("Event_000_Result_B_Title", MP.eventResult.result_Title.text);
        game.Run("tap eventResult End");
        Assert.True(MP.FiverMode && MP.FiverMSG.activeSelf && On(MP.FiverTime_label) && !On(MP.label_HP));
        Assert.Equal(22f, MP.WorkSpeed);
        Assert.Equal("44", MP.DPS_label.text);
        game.Run("wait 1");
        // 5 s − 1 s = 4.0.
        Assert.Equal("4.0Sec", MP.FiverTime_label.text);
        game.Run("wait 4.1");
        Assert.False(MP.FiverMode || MP.FiverMSG.activeSelf || On(MP.FiverTime_label));
        Assert.True(On(MP.label_HP));
        Assert.Equal(0f, MP.WorkSpeed);
        Assert.Equal("0", MP.DPS_label.text);
    }

    // A saved fever shows its button with the seconds; using it starts a double fever (work speed +100) that
    // long and clears the save; another one is refused while in fever.
    [Fact]
    public void Saved_fever_is_a_double_fever_later()
    {
        Hire("tap MainPublisher FiverSave 3");
        Quiet();
        Assert.True(MP.FiverUse_btn.activeSelf);
        Assert.Equal("3SaveFiver", MP.SavedFiver_label.text);
        Assert.Equal(3f, PlayerPrefs.GetFloat("FiverSave"));
        // While in the double fever, the second SaveFiverUse is refused, and the 5 s saved in
        // between are kept.
        game.Run("tap MainPublisher SaveFiverUse", "tap MainPublisher FiverSave 5", "tap MainPublisher SaveFiverUse");
        Assert.True(MP.Popup_Warning_Fooding.activeSelf);
        Assert.True(MP.DoubleMode && MP.FiverMSG_Cho.activeSelf);
        Assert.Equal(100f, MP.WorkSpeed);
        // The fever lasts as long as the 3 s that were saved.
        Assert.Equal(3f, MP.Max_Fiver_Time);
        Assert.Equal(5f, MP.SavedFiver);
        game.Run("wait 3.1");
        Assert.False(MP.FiverMode || MP.DoubleMode);
        Assert.Equal(0f, MP.WorkSpeed);
    }

    // Full HP opens the fever event; it counts down 10 s and ends by itself into its result, which closes by
    // itself 10 s later into the fever. Events over 20 open the sale popup, whose item is bought in place, and
    // start the idle-chat count anew.
    [Fact]
    public void Events_count_down_into_results_and_sales()
    {
        Hire();
        Quiet();
        MP.HP = 995;
        game.Run("tap Place_00", "wait 3");
        // 10 s − 3 s = 7.
        Assert.Equal("7", MP.eventPopup.time_label.text);
        game.Run("wait 7.1");
        Assert.False(On(MP.eventPopup));
        Assert.True(On(MP.eventResult));
        game.Run("wait 10");
        Assert.True(MP.FiverMode);
        Assert.False(On(MP.eventResult));

        MP.GetGold(1e27m);
        // Event numbers over 20 open the sale popup and reset the count.
        MP.Event_Count = 90;
        game.Run("tap MainPublisher EventStart 21");
        var item = MP.popup_sale.item;
        Assert.True(On(item));
        Assert.Equal(0, MP.Event_Count);
        decimal gold = MP.Gold, price = item.Price;
        // The sale asks the item's list price.
        Assert.Equal(IxveRoData.Price_Per_Personal_Item[item.Category_Number, item.Item_Number], price);
        game.Run("tap Sale_Item Buy");
        Assert.Equal(gold - price, MP.Gold);
        Assert.Equal(1, MP.Personal_Item_Have_Quantoty[item.Category_Number, item.Item_Number]);
    }

    // Every 90th idle chat (2 s each) starts a random event, but only over 1,200 likes.
    [Fact]
    public void Every_90th_idle_chat_starts_an_event_over_1200_likes()
    {
        Hire();
        Quiet();
        // At exactly 1,200 likes, the 90th chat only resets the count.
        MP.Honor = 1200;
        MP.Event_Count = 89;
        game.Run("wait 2.1");
        Assert.Equal(0, MP.Event_Count);
        Assert.Equal(GameState.Play, MP.GS);
        MP.Honor = 1201;
        MP.Event_Count = 89;
        MP.Luck_Good = 100;
        game.Run("wait 2.1");
        Assert.True(On(MP.eventPopup) || On(MP.popup_sale));
        Assert.NotEqual(GameState.Play, MP.GS);
    }

    // The event popup of full HP, open (its result window then set up anew by the commands given).
    void OpenEvent(params string[] then) { game.Run("tap MainPublisher EventStart 0"); game.Run(then); }

    // Result windows as public calls: Setting(true, 13) tells and End pays 100,000 gold (x10 for each three
    // cartoonists); Setting(false, 5) takes 5% of the gold; Setting(true, 20) tells and pays 3% more likes;
    // Action_result_Setting(3, 1) gives 13 to 20 crystals.
    [Fact]
    public void Result_windows_tell_and_apply_their_outcomes()
    {
        Hire();
        OpenEvent("tap eventPopup EventEnd", "tap eventResult Setting True 13");
        Assert.Equal("Event_013_Result_A_Title", MP.eventResult.result_Title.text);
        Assert.Equal("Event_013_Result_A_Text_F[ffde43]10만[-]Event_013_Result_A_Text_B", MP.eventResult.result_Text.text);
        game.Run("tap eventResult End");
        // 5,001 + 100,000 with one cartoonist.
        Assert.Equal(105001, MP.Gold);
        Assert.False(On(MP.eventResult));
        Assert.Equal(GameState.Play, MP.GS);
        OpenEvent("tap eventPopup EventEnd", "tap eventResult Setting False 5", "tap eventResult End");
        Assert.Equal(105001 * 0.95m, MP.Gold);
        MP.Honor = 100000;
        OpenEvent("tap eventPopup EventEnd", "tap eventResult Setting True 20");
        // 3% of 100,000 = 3,000.
        Assert.Contains("[ffde43]3,000[-]", MP.eventResult.result_Text.text);
        game.Run("tap eventResult End");
        Assert.Equal(103000, MP.Honor);
        OpenEvent("tap eventPopup EventEnd", "tap eventResult Action_result_Setting 3 1");
        Assert.Matches(@"^Action_003_Result_Text_F_001\[ffde43\]\d+\[-\]Action_003_Result_Text_B$", MP.eventResult.result_Text.text);
        decimal crystals = MP.Event_value;
        game.Run("tap eventResult End");
        Assert.InRange(crystals, 13, 20);
        Assert.Equal(1 + crystals, MP.Crystal);
    }

    // Bad events and shields: the thief takes the best furniture (a placed floor piece here, with its +1 work speed) unless
    // the thief shield holds (12 of 12 always does); the fire burns 20% of the gold unless the fire shield holds.
    [Theory]
    [InlineData(0)]
    [InlineData(12)]
    public void Thief_and_fire_are_stopped_by_shields(int shield)
    {
        Hire("tap MainPublisher AllUnlock", "tap Tab_2", "tap Tab_Furniture");
        MP.GetGold(1e9m);
        game.Run("wait", "tap Furniture_01 Buy", "tap Place_01", "tap MainPublisher Direction_Left");
        Assert.Equal(1f, MP.WorkSpeed);
        MP.Thief_shield = MP.Fire_shield = shield;
        OpenEvent("tap eventPopup EventSetting 1", "tap eventPopup EventEnd");
        Assert.Equal(shield > 0 ? "Event_001_Result_B_Text_D" : "Event_001_Result_B_Text_F[ffde43]Furniture_001[-]Event_001_Result_B_Text_B",
            MP.eventResult.result_Text.text);
        decimal gold = MP.Gold;
        game.Run("tap eventResult End");
        // The stolen piece was placed, so it was never in the free stock, which stays 0 either
        // way.
        Assert.Equal(shield > 0 ? 1 : 0, MP.Furniture_Have_Quantoty[1]);
        Assert.Equal(shield == 0, MP.Place[1].Empty);
        Assert.Equal(shield > 0 ? 1f : 0f, MP.WorkSpeed);
        Assert.Equal(0, MP.Furniture_Possible_Quantoty[1]);
        Assert.Equal(GameState.Play, MP.GS);
        OpenEvent("tap eventPopup EventSetting 8", "tap eventPopup EventEnd", "tap eventResult End");
        // The fire takes 20%, leaving 80%.
        Assert.Equal(shield > 0 ? gold : gold * 0.8m, MP.Gold);
    }

    // Food results by rank: 1 a fever of the base 10 s, 2 twice as long, 3 DPS x 10,000 in gold, 4 half the gold
    // again, 5 DPS x 10,000 and a double fever, 6 DPS x 100,000 and a double fever twice as long (DPS here 0.4).
    [Theory]
    [InlineData(1, 0, 10, false)]
    [InlineData(2, 0, 20, false)]
    [InlineData(3, 4000, 0, false)]
    [InlineData(4, 2500.5, 0, false)]
    [InlineData(5, 4000, 10, true)]
    [InlineData(6, 40000, 20, true)]
    public void Food_results_by_rank(int rank, double gold, float fever, bool doubled)
    {
        Hire();
        OpenEvent("tap eventPopup EventEnd", "tap eventResult Action_result_Setting 0 " + rank, "tap eventResult End");
        // DPS 0.4 gives 4,000 for rank 3 (× 10,000) and 40,000 for rank 6 (× 100,000). Rank 4
        // gives half of 5,001, which is 2,500.5.
        Assert.Equal(5001 + (decimal)gold, MP.Gold);
        Assert.Equal(fever > 0, MP.FiverMode);
        if (fever > 0) Assert.Equal(fever, MP.Max_Fiver_Time);
        Assert.Equal(doubled ? 100f : fever > 0 ? 22f : 0f, MP.WorkSpeed);
        // Ranks 1 to 6 count in Arch_count_016 to Arch_count_021.
        Assert.Equal(1, PlayerPrefs.GetFloat(string.Format("Arch_count_{0:000}", 15 + rank)));
    }
}
