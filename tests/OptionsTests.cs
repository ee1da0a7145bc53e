// On the main scene: options and coupon codes, cloud save and load, the crystal shop, ads and
// promotions, sharing with the storage permission.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class OptionsTests : IDisposable
{
    readonly Game game = new Game("03_Play");
    public void Dispose() { game.Dispose(); }

    static MainPublisher MP { get { return MainPublisher.me; } }
    static Option_window Opt { get { return Option_window.me; } }

    // The four switches flip and are saved (BGM and sound set the channels' volumes, kept over a restart);
    // the tips library's TutoFin gives 9,990,000 gold once; the credits link.
    [Fact]
    public void Options_switch_and_save_then_tips_gift_once()
    {
        game.Named();
        // Opening the options signs in to Google Play.
        Assert.Contains("Google Play: signed in", game.Run("tap MainPublisher Open_Option_Window"));
        game.Run("tap window_Option Manner_Switch", "tap window_Option LowPhone_Switch", "tap window_Option BGM_Switch", "tap window_Option Sound_Switch");
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "Manner", "LowPhone", "BGM", "Sound" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.True(Opt.Manner_Label.activeSelf && Opt.LowPhone_Label.activeSelf && Opt.BGM_Label.activeSelf && Opt.Sound_Label.activeSelf);
        var ch = SoundManager.me.CH;
        Assert.True(ch[9].volume == 0 && ch[0].volume == 0);
        game.Run("tap window_Option Manner_Switch");
        Assert.Equal(0, PlayerPrefs.GetInt("Manner"));
        Assert.False(Opt.Manner_Label.activeSelf);
        decimal gold = MP.Gold;
        game.Run("tap window_Option Open_Library", "tap window_Option TutoFin");
        Assert.Equal(gold + 9990000, MP.Gold);
        Assert.Equal(0, MP.Popup_count);
        // A second TutoFin pays nothing and its button is gone.
        game.Run("tap MainPublisher Open_Option_Window", "tap window_Option Open_Library", "tap window_Option TutoFin");
        Assert.Equal(gold + 9990000, MP.Gold);
        Assert.False(Opt.Tutofin_Btn.activeSelf);
        Assert.Equal(new[] { "OpenURL https://www.facebook.com/dalnenia.f/" }, game.Run("tap window_Option VisitCredit"));
        game.Run("wait");
        // After a restart the saved switches are applied again, so the muted channels stay at
        // zero.
        game.Restart("03_Play");
        Assert.True(SoundManager.me.CH[9].volume == 0 && SoundManager.me.CH[8].volume == 0);
    }

    // ChdeCheck: a valid code pays once (99,990,000 gold and a 5 s double fever) and is marked used; used again it
    // says so; an unknown code and a wrong restore code ("00…") say no such code and pay nothing; an expired one
    // says it is old; a food code opens its free food.
    [Fact]
    public void Coupon_codes_valid_used_unknown_expired_and_wrong_restore()
    {
        game.Named();
        decimal gold = MP.Gold;
        // Each attempt closes all popups and reopens the options, so the message shown belongs to
        // this code alone. SingleOrDefault gives null when no message shows (a success) and throws
        // if more than one does.
        Func<string, GameObject> code = text =>
        {
            game.Run("tap MainPublisher PopupAllClose", "tap MainPublisher Open_Option_Window", "tap window_Option CodeWriting", "type Target_Drip " + text, "tap window_Option ChdeCheck");
            return new[] { Opt.AlreadyUsed, Opt.Nojam, Opt.Old }.SingleOrDefault(o => o.activeSelf);
        };
        Assert.Null(code("GOOGLEPLAY"));
        Assert.Equal(gold + 99990000, MP.Gold);
        Assert.True(MP.FiverMode && MP.DoubleMode);
        Assert.Equal(5, MP.Fiver_Time);
        Assert.Equal(0, MP.Popup_count);
        Assert.Equal(1, PlayerPrefs.GetInt("GOOGLEPLAY"));
        // 5.1 s outlasts the 5 s fever, so the gold read next is not still climbing from it.
        game.Run("wait 5.1");
        gold = MP.Gold;
        Assert.Same(Opt.AlreadyUsed, code("GOOGLEPLAY"));
        Assert.Same(Opt.Nojam, code("HELLO999"));
        Assert.Same(Opt.Old, code("2017수고하셨습니다!"));
        Assert.Same(Opt.Nojam, code("00123456"));
        Assert.Equal(gold, MP.Gold);
        Assert.Equal(1, MP.Crystal);
        // A refused code is not marked used.
        Assert.Equal(0, PlayerPrefs.GetInt("00123456"));
        Assert.Null(code("CAFE999"));
        Assert.True(MP.FreeFood[1].activeSelf);
        // The food code leaves one popup open, its free food.
        Assert.Equal(1, MP.Popup_count);
    }

    // Signed in, the save writes three snapshots; after a change, the load writes them back into PlayerPrefs and
    // goes to the title; the next start plays the saved game.
    [Fact]
    public void Cloud_save_then_load_restores_the_game()
    {
        game.Named();
        // Init signs in, so OpenSave shows Save instead of sign-in.
        game.Run("tap MainPublisher Open_Option_Window", "tap window_Option Init", "tap window_Option OpenSave");
        Assert.True(Opt.Save_Btn.activeSelf && !Opt.Login_forSave_Btn.activeSelf);
        var lines = game.Run("tap window_Option CloudSave", "wait 0.2");
        // Only Google Play lines are compared, and the three snapshots must come in order A, B, C.
        Assert.Equal(new[] { "A", "B", "C" }.Select(n => "Google Play: snapshot Merged_Data_" + n + " saved"), lines.Where(l => l.StartsWith("Google")));
        Assert.True(Opt.Save_Fin.activeSelf && !Opt.Waiting.activeSelf);
        decimal gold = MP.Gold;
        // After the save, TutoFin and the Manner switch change the local game so the load can be
        // seen to undo them.
        game.Run("key escape", "wait", "tap window_Option Open_Library", "tap window_Option TutoFin", "tap MainPublisher Open_Option_Window",
            "tap window_Option Manner_Switch", "tap window_Option OpenLoad");
        Assert.True(Opt.Load_Btn.activeSelf);
        Assert.Equal(gold + 9990000, MP.Gold);
        game.Run("tap window_Option CloudLoad", "wait 1");
        Assert.Equal("93%", Opt.Wait_label.text);
        // The title loads only after more than a second of waiting.
        Assert.Contains("LoadLevel 00_Dalnenia_Title", game.Run("wait 1.1"));
        game.Restart("03_Play");
        // Gold, Manner and the hire come back as saved, not as changed after the save.
        Assert.Equal(gold, MP.Gold);
        Assert.Equal(0, IxveRoData.Manner);
        Assert.Equal(1, MP.Person_Count);
        Assert.Equal("Saga", MP.cartoonists[0].toon_name);
    }

    // Signed out, the save and load windows offer sign-in (Init signs in and offers them); a load with nothing
    // saved stops waiting and changes nothing.
    [Fact]
    public void Cloud_sign_in_first_and_nothing_to_load()
    {
        game.Named();
        game.Run("tap MainPublisher Open_Option_Window");
        GooglePlayConnection.instance.Disconnect();
        game.Run("tap window_Option OpenSave");
        Assert.True(Opt.Login_forSave_Btn.activeSelf && !Opt.Save_Btn.activeSelf);
        game.Run("key escape", "wait", "tap window_Option OpenLoad");
        Assert.True(Opt.Login_forLoad_Btn.activeSelf && !Opt.Load_Btn.activeSelf);
        Assert.Contains("Google Play: signed in", game.Run("tap window_Option Init"));
        Assert.True(Opt.Load_Btn.activeSelf && Opt.Save_Btn.activeSelf);
        string gold = PlayerPrefs.GetString("Gold");
        var lines = game.Run("tap window_Option CloudLoad", "wait 2.5");
        Assert.Contains("Google Play: load Merged_Data_A: Snapshot Merged_Data_A not found", lines);
        Assert.DoesNotContain(lines, l => l.StartsWith("LoadLevel"));
        Assert.False(Opt.Waiting.activeSelf);
        Assert.Equal(gold, PlayerPrefs.GetString("Gold"));
    }

    // A Google Play answer of an empty snapshot (no data saved) says so and stops waiting.
    [Fact]
    public void Cloud_load_of_an_empty_snapshot_says_no_data()
    {
        game.Named();
        // The snapshot file holds four lines, and index 3 is the Base64 data. Here the data is
        // empty.
        Directory.CreateDirectory(game.Prefs + ".snapshots");
        File.WriteAllLines(game.Prefs + ".snapshots/Merged_Data_A.snapshot", new[] { "Merged_Data_A", "", "0", "" });
        game.Run("tap MainPublisher Open_Option_Window", "tap window_Option Init", "tap window_Option OpenLoad", "tap window_Option CloudLoad", "wait 0.2");
        Assert.True(Opt.No_Data.activeSelf && !Opt.Waiting.activeSelf);
    }

    // Cloud data one field short (an older version's) is refused whole: the local game stays, nothing waits.
    [Fact]
    public void Cloud_load_of_short_data_keeps_the_local_game()
    {
        game.Named();
        game.Run("tap MainPublisher Open_Option_Window", "tap window_Option Init", "tap window_Option CloudSave", "wait 0.2", "tap window_Option Manner_Switch");
        string f = game.Prefs + ".snapshots/Merged_Data_C.snapshot";
        var l = File.ReadAllLines(f);
        // Decodes snapshot C, cuts everything from its last '/' so one field is missing, and
        // writes it back re-encoded.
        string c = Encoding.UTF8.GetString(Convert.FromBase64String(l[3]));
        l[3] = Convert.ToBase64String(Encoding.UTF8.GetBytes(c.Remove(c.LastIndexOf('/'))));
        File.WriteAllLines(f, l);
        var lines = game.Run("tap window_Option OpenLoad", "tap window_Option CloudLoad", "wait 2.5");
        Assert.DoesNotContain(lines, s => s.StartsWith("error") || s.StartsWith("LoadLevel"));
        Assert.True(Opt.No_Data.activeSelf && !Opt.Waiting.activeSelf);
        // The Manner switch set after the save survives the refused load.
        Assert.Equal(1, PlayerPrefs.GetInt("Manner"));
    }

    // Signed out while saving after the first snapshot, the next save writes all three.
    [Fact]
    public void Cloud_save_cut_off_saves_all_three_next_time()
    {
        game.Named();
        game.Run("tap MainPublisher Open_Option_Window", "tap window_Option Init", "tap window_Option CloudSave");
        // Signing out before the 0.2 s wait cuts the save off after its first snapshot.
        GooglePlayConnection.instance.Disconnect();
        game.Run("wait 0.2");
        Assert.True(Opt.Login_forSave_Btn.activeSelf && !Opt.Waiting.activeSelf);
        var lines = game.Run("tap window_Option Init", "tap window_Option CloudSave", "wait 0.2");
        Assert.Equal(new[] { "A", "B", "C" }.Select(n => "Google Play: snapshot Merged_Data_" + n + " saved"), lines.Where(s => s.StartsWith("Google Play: snapshot")));
    }

    // Signed out while loading after the first snapshot, the next load reads all three in order.
    [Fact]
    public void Cloud_load_cut_off_loads_in_order_next_time()
    {
        game.Named();
        game.Run("tap MainPublisher Open_Option_Window", "tap window_Option Init", "tap window_Option CloudSave", "wait 0.2", "tap window_Option CloudLoad");
        // The same cut on load makes snapshot B fail.
        GooglePlayConnection.instance.Disconnect();
        Assert.Contains("Google Play: load Merged_Data_B: Not signed in", game.Run("wait 0.2"));
        Assert.Contains("LoadLevel 00_Dalnenia_Title", game.Run("tap window_Option Init", "tap window_Option CloudLoad", "wait 2.5"));
        // The hire comes back from the snapshot.
        Assert.Equal("Saga", PlayerPrefs.GetString("Person_000_toon_name"));
    }

    // The crystal shop opens with the package offer and the first-purchase bonus; each purchase and the restore
    // answer unpaid and grant nothing.
    [Fact]
    public void Crystal_shop_purchases_stay_unpaid()
    {
        game.Named();
        var lines = game.Run("tap MainPublisher Open_CrystalBuy_Window", "wait", "tap Crystal_0 Buy", "tap Crystal_6 Buy");
        Assert.True(MP.window_Crystal_Charge.activeSelf && MP.Package_Popup.activeSelf && MP.twiceEvent.activeSelf);
        Assert.Equal("Crystal_Before100GetGet", Host.Find("Crystal_0/label_count").GetComponent<UILabel>().text);
        Assert.Equal(new[] { "Billing: purchase of item 0 not paid", "Billing: purchase of item 6 not paid" }, lines.Where(l => l.StartsWith("Billing")));
        game.Run("tap MainPublisher PopupAllClose", "tap MainPublisher Open_Option_Window");
        Assert.Contains("Billing: nothing to restore (no paid purchase)", game.Run("tap window_Option Restore"));
        // Crystals stay at 1 and nothing is stored under IAP_Crystal: no purchase granted
        // anything.
        Assert.Equal(1, MP.Crystal);
        Assert.Equal(1, IxveRoData.IAP_Crystal);
        Assert.Equal("", PlayerPrefs.GetString("IAP_Crystal"));
    }

    // Sharing first asks for the storage permission; once granted, both shares send a screenshot.
    [Fact]
    public void Share_asks_for_storage_permission_first()
    {
        game.Named();
        // The first share only raises the permission popup.
        Assert.DoesNotContain(game.Run("tap MainPublisher ShareToTwitter"), l => l.StartsWith("Share"));
        Assert.True(MP.Permission_SD.activeSelf);
        Assert.Contains("Permission granted: WRITE_EXTERNAL_STORAGE", game.Run("tap MainPublisher Permission_Request"));
        Assert.False(MP.Permission_SD.activeSelf);
        Assert.Equal(new[] { "Share: screenshot to Facebook", "Share: screenshot to Twitter" },
            game.Run("tap MainPublisher ShareToFB", "tap MainPublisher ShareToTwitter").Where(l => l.StartsWith("Share")));
    }

    // A never-paying player gets the bottom banner and the cross-promo popup at start; its checks, coupon and
    // downloads open their links, each download or final check paying 9,990,000 gold; the survey link; a video ad is
    // ready and shows.
    [Fact]
    public void Promotions_open_links_and_pay_gold()
    {
        // Without Named this runs as a fresh player who never paid.
        var lines = game.Run("wait");
        Assert.Contains("Ad: banner shown at the bottom", lines);
        Assert.True(MP.Banner_KOMICA.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("AZ_count"));
        Assert.Equal(new[] { "OpenURL http://www.comica.com/event/event_coupon.asp" }, game.Run("tap MainPublisher Check_Banner"));
        Assert.True(MP.BTN_OK.activeSelf && !MP.BTN_Go_KOMICA.activeSelf);
        decimal gold = MP.Gold;
        game.Run("tap MainPublisher FInal_Check");
        Assert.Equal(17, PlayerPrefs.GetInt("AZ_count"));
        Assert.False(MP.Banner_KOMICA.activeSelf || MP.KOMICA_ICON.activeSelf);
        game.Run("tap MainPublisher Open_KOMICA", "tap MainPublisher Open_Coupon");
        Assert.True(MP.Coupon.activeSelf && !MP.Banner_KOMICA.activeSelf);
        lines = game.Run("tap MainPublisher CloseBanner", "tap MainPublisher Open_KOMICA", "tap MainPublisher GoDownload_AZ",
            "tap MainPublisher Open_KOMICA", "tap MainPublisher GoDownload_DUNGEON", "tap MainPublisher Open_KOMICA", "tap MainPublisher GoDownload",
            "tap MainPublisher GoReveiw");
        // Drops the scheme and keeps what follows "id=" where there is one.
        Assert.Equal(new[] { "com.example.quizapp", "com.example.dungeonapp", "promo.example/android", "survey.example/form" },
            lines.Where(l => l.StartsWith("OpenURL")).Select(l => l.Split('/', 3)[2].Split("id=").Last()));
        // Three downloads and the final check each pay 9,990,000; the survey pays nothing.
        Assert.Equal(gold + 4 * 9990000, MP.Gold);
        Assert.Equal(37, PlayerPrefs.GetInt("AZ_count"));
        Assert.Equal(20, PlayerPrefs.GetInt("Banner_B"));
        Assert.False(MP.Seolmun.activeSelf);
        Assert.Equal(0, MP.Popup_count);
        game.Run("tap VideoAD isPossible");
        Assert.Equal(1, VideoAD.me.ADNumber);
        Assert.Equal(new[] { "Ad: Unity video ad shown" }, game.Run("tap VideoAD ShowAD"));
    }

    // While the player never paid, each start from the third play and every 7th tab change (the scene's opening
    // tab counts) show a full-screen ad; once crystals count as paid (the ending achievement), tab changes show none.
    [Fact]
    public void Full_screen_ads_only_for_players_who_never_paid()
    {
        const string ad = "Ad: full-screen ad shown";
        Assert.DoesNotContain(ad, game.Run("wait"));
        game.Restart("03_Play");
        Assert.DoesNotContain(ad, game.Run("wait"));
        game.Restart("03_Play");
        // The ad shows only from the third start.
        Assert.Contains(ad, game.Run("wait"));
        game.Named();
        // Counts only full-screen ad lines in one batch of tab taps.
        Func<int, int> ads = taps => game.Run(Enumerable.Repeat("tap Tab_0", taps).ToArray()).Count(l => l == ad);
        // The scene's opening tab is the first change. Five taps reach the 6th, one more is the
        // 7th, and seven more bring exactly one more ad.
        Assert.Equal(0, ads(5));
        Assert.Equal(1, ads(1));
        Assert.Equal(1, ads(7));
        // Marks achievement 48 as reached so it can be claimed. Its crystals raise IAP_Crystal to
        // 501, which counts as paid.
        Arch_DB.Fin[48] = Arch_DB.Fin_Get[48] = 1;
        game.Run("tap MainPublisher Open_Arch", "wait", "tap Arch_48 Get", "key escape", "wait");
        Assert.Equal(501, IxveRoData.IAP_Crystal);
        Assert.Equal(0, ads(14));
    }

    // After an ending the options offer the ending again (loaded 1.5 s later); the reset asks first, then wipes
    // the save (names, hires, tutorial; gold back to 5,001) and goes to the title.
    [Fact]
    public void Options_offer_the_ending_again_and_reset_all_data()
    {
        game.Named();
        IxveRoData.Ending_Count = 1;
        game.Run("tap MainPublisher Open_Option_Window");
        Assert.True(Opt.EndingAgain_btn.activeSelf);
        // 1.4 s is inside the 1.5 s delay; 0.2 s more passes it.
        Assert.DoesNotContain("LoadLevel Ending", game.Run("tap window_Option EndingAgain", "wait 1.4"));
        Assert.Contains("LoadLevel Ending", game.Run("wait 0.2"));
        game.Restart("03_Play");
        game.Run("wait", "tap MainPublisher Open_Option_Window", "tap window_Option Reset");
        Assert.True(Opt.RealReset.activeSelf);
        Assert.Contains("LoadLevel 00_Dalnenia_Title", game.Run("tap MainPublisher Reset", "wait"));
        Assert.Equal(new[] { 0, 0 }, new[] { "Person_Count", "Tutorial_LV" }.Select(k => PlayerPrefs.GetInt(k)));
        // Gold is stored as a string.
        Assert.Equal("5001", PlayerPrefs.GetString("Gold"));
        Assert.Equal("", PlayerPrefs.GetString("Person_000_toon_name"));
    }
}
