// On the main scene: the offline reward, the back key and the popup stack, saving and restarting.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own Game on the main
    /// scene, and Dispose releases it.
    /// </summary>
    readonly Game game = new Game("03_Play");
    public void Dispose() { game.Dispose(); }

    static MainPublisher MP { get { return MainPublisher.me; } }

    // Starts again as if the game was last saved (AD_timer slot 0, 9) this many minutes ago.
    void BackAfter(int minutes)
    {
        // The stamp is the tick count of local time, saved as a string, so 120 minutes puts it two
        // hours back.
        PlayerPrefs.SetString("AD_timer_0_009", DateTime.Now.AddMinutes(-minutes).Ticks.ToString());
        PlayerPrefs.Save();
        game.Restart("03_Play");
        // The wait lets the restarted scene run a frame before the test reads the window.
        game.Run("wait");
    }

    // Each change is saved at once; each minute TenSecSave stamps the clock and counts a minute of play (and the
    // 60-minute achievement); quitting pauses, which schedules three notifications; a restart restores the game.
    [Fact]
    public void Saved_each_minute_and_restored_on_restart()
    {
        game.Named();
        game.Run("tap MainPublisher Open_Option_Window", "tap window_Option Open_Library", "tap window_Option TutoFin", "wait",
            "tap Cartoonist_000 Ungrade");
        Assert.Equal(2, PlayerPrefs.GetInt("Person_000_LV"));
        Assert.Equal(MP.Gold.ToString(), PlayerPrefs.GetString("Gold"));
        // Nothing stamps the clock before the first minute has passed, so the slot is still empty.
        Assert.Equal("", PlayerPrefs.GetString("AD_timer_0_009"));
        // TimeChange runs the game at 10x, so 6 seconds cover 60 game seconds, which is one
        // minute.
        game.Run("tap MainPublisher TimeChange", "wait 6");
        Assert.NotEqual("", PlayerPrefs.GetString("AD_timer_0_009"));
        Assert.Equal("1", PlayerPrefs.GetString("PlayTime"));
        Assert.Equal(1, PlayerPrefs.GetFloat("Arch_count_010"));
        decimal gold = MP.Gold, honor = MP.Honor, episodes = MP.cartoonists[0].toon_count;
        var lines = game.Run("quit");
        // Each delay is the fourth space-separated word of its log line, compared in the order
        // scheduled.
        Assert.Equal(new[] { 36000, 82800, 259200 }, lines.Where(l => l.StartsWith("Notification scheduled")).Select(l => int.Parse(l.Split(' ')[3])));
        Assert.Equal(3, UM_Notifications.me.Scheduled.Count);
        game.Restart("03_Play");
        var c = MP.cartoonists[0];
        // These values were read before quitting; level 2 comes from the upgrade tap above.
        Assert.Equal((gold, honor, 1, 2, "Saga", episodes), (MP.Gold, MP.Honor, MP.Person_Count, c.Level, c.toon_name, c.toon_count));
        Assert.Equal(0, MP.Place[0].Object_Number);
    }

    // Back two hours later, the long-time window offers 120 minutes of gold at the current rate, or the
    // likes of two hours for each cartoonist; taking the gold closes it.
    [Fact]
    public void Offline_reward_after_two_hours_pays_gold()
    {
        game.Named();
        BackAfter(120);
        // Both are read before the tap, so the expected sum uses the rate the window used.
        decimal gold = MP.Gold, reward = 120 * MP.GetDPS();
        Assert.True(MP.LongTime_Window.activeSelf);
        Assert.Equal(IxveRoData.GToS(reward, 30), MP.LongTime_Gold.text);
        // Two hours for the one cartoonist hired so far.
        Assert.Equal("2", MP.LongTime_Like.text);
        game.Run("tap MainPublisher GetGold_byTime");
        Assert.Equal(gold + reward, MP.Gold);
        Assert.Equal(0, MP.Popup_count);
    }

    // Under an hour away offers nothing; a longer absence counts a day at most, its likes whole hours for each
    // cartoonist; taking the likes leaves the gold; the window restamps the clock, so the next start offers nothing.
    [Fact]
    public void Offline_reward_likes_capped_at_a_day_and_none_under_an_hour()
    {
        game.Named();
        // 59 minutes is just under the hour, so no window opens.
        BackAfter(59);
        Assert.False(MP.LongTime_Window.activeSelf);
        // 30 × 60 = 1,800 minutes, cut to a day, gives 1,440 minutes of gold and 24 likes.
        BackAfter(30 * 60);
        decimal gold = MP.Gold, honor = MP.Honor;
        Assert.Equal(IxveRoData.GToS(1440 * MP.GetDPS(), 30), MP.LongTime_Gold.text);
        game.Run("tap MainPublisher GetLike_byTime");
        Assert.Equal((gold, honor + 24), (MP.Gold, MP.Honor));
        // The wait lets the restamp be saved before the restart reads it.
        game.Run("wait");
        game.Restart("03_Play");
        game.Run("wait");
        Assert.False(MP.LongTime_Window.activeSelf);
    }

    // Popups stack and the back key closes the top one first; with none open it opens the quit popup (and
    // closes it again); PopupAllClose shuts them all and play goes on.
    [Fact]
    public void Back_key_closes_popups_in_order_then_asks_to_quit()
    {
        game.Named();
        game.Run("tap MainPublisher Open_Option_Window", "tap window_Option Open_Library", "tap window_Option CodeWriting");
        var opt = Option_window.me;
        // The three are the option window, the library tip and the code field.
        Assert.Equal(3, MP.Popup_count);
        // The flags are in the order option window, library, code field, quit popup.
        Func<bool[]> open = () => new[] { MP.window_Option.activeSelf, opt.Tip_Library.activeSelf, opt.CodeField.activeSelf, MP.Popup_QUIT.activeSelf };
        game.Run("key escape", "wait");
        Assert.Equal(new[] { true, true, false, false }, open());
        game.Run("key escape", "wait");
        Assert.Equal(new[] { true, false, false, false }, open());
        // Play stays paused while any popup is open.
        Assert.Equal(GameState.Pause, MP.GS);
        game.Run("key escape", "wait");
        Assert.Equal(new[] { false, false, false, false }, open());
        Assert.Equal(GameState.Play, MP.GS);
        game.Run("key escape", "wait");
        Assert.Equal(new[] { false, false, false, true }, open());
        // The first press closes the quit popup; two popups are then opened for PopupAllClose to
        // shut.
        game.Run("key escape", "wait", "tap MainPublisher Open_Option_Window", "tap window_Option Open_Library", "tap MainPublisher PopupAllClose");
        Assert.Equal(new[] { false, false, false, false }, open());
        Assert.Equal((0, GameState.Play), (MP.Popup_count, MP.GS));
    }

    // The back key ends what is on top instead: naming (accepts the default title), the eraser, giving an item,
    // a running event (to its result, which the next press ends), the locked cartoonist's card (closing everything).
    [Fact]
    public void Back_key_ends_naming_modes_events_and_cards()
    {
        game.Run("wait 0.5", "tap MainPublisher CloseBanner", Game.ReadStory);
        Assert.True(MP.Naming);
        game.Run("key escape", "wait");
        Assert.Equal((1, "Cartoon_Default_000"), (MP.Person_Count, MP.cartoonists[0].toon_name));
        game.Run("tap MainPublisher Eraser_Ready", "key escape", "wait");
        Assert.False(MP.Eraser_mode || MP.popup_Earaser.activeSelf);
        MP.Gold = 10000;
        game.Run("tap MainPublisher AllUnlock", "tap Tab_1", "wait", "tap PC_01 Buy");
        Assert.True(MP.Item_Setting);
        game.Run("key escape", "wait");
        Assert.False(MP.Item_Setting || MP.popup_GiveItemToPerson.activeSelf);
        Assert.Equal(GameState.Play, MP.GS);
        MP.HP = MP.HP_MAX - 1;
        game.Run("tap Place_00", "key escape", "wait");
        Assert.True(MP.eventResult.gameObject.activeSelf && !MP.eventPopup.gameObject.activeSelf);
        game.Run("key escape", "wait");
        Assert.False(MP.eventResult.gameObject.activeSelf);
        game.Run("tap MainPublisher Open_Arch", "tap Cartoonist_001", "key escape", "wait");
        Assert.False(MP.Window_Arch.activeSelf || MP.popup_Lock_Person_window.gameObject.activeSelf);
        Assert.Equal((0, GameState.Play), (MP.Popup_count, MP.GS));
    }

    // ClicktoTitle fades out and quits 1.5 s later, once.
    [Fact]
    public void Click_to_title_fades_then_quits()
    {
        game.Named();
        // 1.4 s is just short of the 1.5-s delay.
        game.Run("tap MainPublisher ClicktoTitle", "wait 1.4");
        Assert.True(MP.FadeOut.activeSelf && MP.Going);
        Assert.False(Engine.QuitRequested);
        // A second tap, at 1.6 s, adds no second quit.
        Assert.Equal(new[] { "Application.Quit" }, game.Run("tap MainPublisher ClicktoTitle", "wait 0.2"));
        Assert.True(Engine.QuitRequested);
    }
}
