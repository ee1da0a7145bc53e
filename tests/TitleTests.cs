// The splash, the title (Lobby), the loading screen and the ending, as the start joins them.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts a fresh Game and Dispose
    /// tears it down.
    /// </summary>
    readonly Game game = new Game();
    public void Dispose() { game.Dispose(); }

    // With no Korean or Japanese system language the splash picks English, then opens the title after 2.5 s.
    [Fact]
    public void Splash_picks_English_and_opens_the_title()
    {
        Assert.Equal(2, IxveRoData.Language);
        Assert.Equal("English", PlayerPrefs.GetString("Language"));
        // The waits of 2.4 s and then 0.2 s fall on either side of the 2.5 s splash delay.
        Assert.Empty(game.Run("wait 2.4"));
        Assert.Contains("LoadLevel 00_Dalnenia_Title", game.Run("wait 0.2"));
        Assert.NotNull(Lobby.me);
    }

    // The system language picks the prologue each way reaches: the title's ClicktoAgain,
    // the first play's loading screen and the ending's Reset.
    [Theory]
    [InlineData("ja-JP", 1, "Japanese", "Prolouge_JP")]
    [InlineData("ko-KR", 0, "Korean", "Prolouge")]
    public void The_prologue_follows_the_system_language(string culture, int language, string saved, string prologue)
    {
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        game.Run("scene Splash");
        // The culture is restored right after the splash, so the later checks show the language
        // was saved once, not read again.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal(language, IxveRoData.Language);
        Assert.Equal(saved, PlayerPrefs.GetString("Language"));
        string load = "LoadLevelAdditiveAsync " + prologue;
        // Three seconds passes the splash, and the extra 1.1 s covers the delay before the
        // prologue loads.
        Assert.Contains(load, game.Run("wait 3", "tap Lobby ClicktoAgain", "wait 1.1"));
        Assert.Contains(load, game.Run("scene 02_Loading_to_Play", "wait 0.2"));
        Assert.Contains(load, game.Run("scene Ending", "tap FinalEndding Reset", "wait 1.1"));
    }

    // The title's cartoonists get random furniture and finish episodes (coins); the shares; ClicktoGO fades out and
    // loads the loading screen 1.1 s later.
    [Fact]
    public void Title_plays_its_cartoonists_and_goes_to_loading()
    {
        game.Run("wait 3", "wait 4");
        foreach (var t in new[] { 0, 1, 2 }.Select(i => Host.Find("Title_CH_" + i)))
        {
            Assert.Contains("Fin", t.GetComponent<Character>().anim.Triggers);
            // This accepts Desk_1 through Desk_15 only.
            Assert.Matches("^Desk_([1-9]|1[0-5])$", t.GetComponent<CharacterSetting>().Desk.sprite.name);
        }
        Assert.Contains(GameData.me.coins, c => c.gameObject.activeSelf);
        Assert.Equal(new[] { "Share: screenshot to Facebook", "Share: screenshot to Twitter", "Share: screenshot to the share sheet" },
            game.Run("tap Lobby ShareToFB", "tap Lobby ShareToTwitter", "tap Lobby ShareToSNS"));
        // One second stays inside the 1.1 s delay; the further 0.2 s passes it.
        Assert.DoesNotContain("LoadLevel 02_Loading_to_Play", game.Run("tap Lobby ClicktoGO", "wait 1"));
        Assert.True(Lobby.me.FadeOut.activeSelf);
        Assert.Contains("LoadLevel 02_Loading_to_Play", game.Run("wait 0.2"));
    }

    // Escape opens the quit panel and stops time, NoQuit resumes; QUIT schedules three notifications and quits.
    // The prologue has no quit panel: Escape leaves time running.
    [Fact]
    public void Title_quit_panel_stops_time_and_quits()
    {
        game.Run("wait 3", "key escape", "wait");
        Assert.True(Lobby.me.Quit_Panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        float at = Time.time;
        game.Run("wait 1");
        // While timeScale is 0, Time.time does not move even though a second of waiting passed.
        Assert.Equal(at, Time.time);
        game.Run("tap Lobby NoQuit");
        Assert.False(Lobby.me.Quit_Panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        var lines = game.Run("key escape", "wait", "tap Lobby QUIT");
        // The delays are 10 h (36000 s), 23 h (82800 s) and 72 h (259200 s).
        Assert.Equal(new[] { 36000, 82800, 259200 }.Select(s => "Notification scheduled in " + s + " s: Push_00"),
            lines.Where(l => l.StartsWith("Notification scheduled")).Select(l => l.Substring(0, l.Length - 1)));
        Assert.Equal("Application.Quit", lines.Last());
        Assert.True(Engine.QuitRequested);

        // The prologue is started directly, without passing through the title.
        game.Restart("Prolouge");
        game.Run("wait", "key escape", "wait");
        Assert.Equal(1, Time.timeScale);
    }

    // SpeedChange toggles 10x and back with its buttons; ClicktoAgain replays the prologue and blocks ClicktoGO.
    [Fact]
    public void Title_speed_toggles_and_again_replays_the_prologue()
    {
        game.Run("wait 3", "tap Lobby SpeedChange");
        Assert.Equal(10, Time.timeScale);
        Assert.True(Lobby.me.Normal.activeSelf && !Lobby.me.Fast.activeSelf);
        game.Run("tap Lobby SpeedChange");
        Assert.Equal(1, Time.timeScale);
        Assert.True(!Lobby.me.Normal.activeSelf && Lobby.me.Fast.activeSelf);
        var lines = game.Run("tap Lobby ClicktoAgain", "tap Lobby ClicktoGO", "wait 2");
        Assert.Contains("LoadLevelAdditiveAsync Prolouge", lines);
        Assert.DoesNotContain("LoadLevel 02_Loading_to_Play", lines);
    }

    // The first play opens the prologue (PlayCount saved as 1), whose start fades the loading screen out and
    // removes it 2 s later; a later start of the loading screen asks for the main scene.
    [Fact]
    public void Loading_opens_the_prologue_first_then_the_main_scene()
    {
        game.Restart("02_Loading_to_Play");
        // A fresh save has not played yet, so this start opens the prologue.
        Assert.Contains("LoadLevelAdditiveAsync Prolouge", game.Run("wait 0.2"));
        Assert.Equal("1", PlayerPrefs.GetString("PlayCount"));
        game.Run("wait");
        Assert.True(Loading.me.Loading_Images.enabled && Loading.me.Loading_text.enabled);
        game.Run("wait 2");
        Assert.Null(Host.Find("Loading"));
        Assert.NotNull(Lobby.me);

        // PlayCount is now 1, so the same scene asks for 03_Play instead.
        game.Restart("02_Loading_to_Play");
        Assert.Contains("LoadLevelAdditiveAsync 03_Play", game.Run("wait 0.2"));
    }

    // The ending lists each cartoonist's history (or GetFail), the play time in whole hours and minutes, reports it
    // as the score; ClicktoTitle goes to the title after 1 s.
    [Fact]
    public void Ending_shows_histories_and_play_time_then_title()
    {
        PlayerPrefs.SetString("Person_003_history", "Toon III");
        IxveRoData.PlayTime = 95;
        var lines = game.Run("scene Ending", "wait");
        var e = UnityEngine.Object.FindObjectOfType<FinalEndding>();
        Assert.Equal("[ffde43]Cartoonist_name_003[-]\nToon III", e.Histroys[3].text);
        // A cartoonist with no saved history shows GetFail, followed by a trailing newline.
        Assert.Equal("[ffde43]Cartoonist_name_004[-]\nGetFail\n", e.Histroys[4].text);
        // A PlayTime of 95 shows as 1 hour and 35 minutes (95 = 60 + 35).
        Assert.Equal("EndRecord_A1 H 35 EndRecord_B", e.FinalTime.text);
        Assert.Contains("Game service: score 95 reported", lines);
        Assert.DoesNotContain("LoadLevel Title", game.Run("tap FinalEndding ClicktoTitle", "wait 0.9"));
        Assert.Contains("LoadLevel Title", game.Run("wait 0.2"));
    }

    // Open_End and Escape both toggle the popup, stopping and resuming time; once leaving, Escape does nothing.
    [Fact]
    public void Ending_popup_toggles_time_until_leaving()
    {
        game.Run("scene Ending", "wait", "tap FinalEndding Open_End");
        var e = UnityEngine.Object.FindObjectOfType<FinalEndding>();
        Assert.True(e.Popup_window.activeSelf);
        Assert.Equal(0, Time.timeScale);
        game.Run("key escape", "wait");
        Assert.False(e.Popup_window.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Escape reopens the popup, and Open_End then closes it again, so both act as toggles.
        game.Run("key escape", "wait", "tap FinalEndding Open_End");
        Assert.False(e.Popup_window.activeSelf);
        // Once ClicktoTitle is tapped, Escape no longer opens the popup or stops time.
        game.Run("tap FinalEndding ClicktoTitle", "key escape", "wait");
        Assert.False(e.Popup_window.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    // Reset wipes the save for a new game; after an ending, the gold starts 10^4 times higher per ending (up to
    // 10^28, from the sixth on) and the double-brush mode stays bought.
    [Theory]
    [InlineData(0, "5001", 0)]
    [InlineData(2, "1000000000001", 1)]
    [InlineData(7, "10000000000000000000000000001", 1)]
    public void Ending_reset_wipes_the_save(int endings, string gold, int dbMode)
    {
        PlayerPrefs.SetInt("Ending_Count", endings);
        PlayerPrefs.SetInt("DB_Mode", 1);
        PlayerPrefs.SetString("Gold", "777");
        PlayerPrefs.SetString("PlayCount", "3");
        PlayerPrefs.SetString("Person_003_history", "Toon III");
        PlayerPrefs.SetInt("Colony_Company_002", 1);
        game.Run("scene Ending", "wait", "tap FinalEndding Reset");
        Assert.Equal(gold, PlayerPrefs.GetString("Gold"));
        Assert.Equal(dbMode, PlayerPrefs.GetInt("DB_Mode"));
        Assert.Equal("0", PlayerPrefs.GetString("PlayCount"));
        Assert.Equal("", PlayerPrefs.GetString("Person_003_history"));
        Assert.Equal(0, PlayerPrefs.GetInt("Colony_Company_002"));
        // Ending_Count survives the reset; the gold and DB_Mode checks depend on it.
        Assert.Equal(endings, PlayerPrefs.GetInt("Ending_Count"));
    }
}
