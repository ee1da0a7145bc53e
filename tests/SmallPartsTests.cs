// Touch input, drag to rotate, the saved-games test screen and the small parts.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallPartsTests : IDisposable
{
    /// <summary>
    /// Starts on the touch scene; the other tests here switch scene themselves.
    /// </summary>
    readonly Game game = new Game("SimpleTouch");
    public void Dispose() { game.Dispose(); }

    static T Get<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }

    // SimpleTouch sends a tap, a release, a second tap within 0.1 s as a double tap, a second of holding as a
    // press, a move as a flick (pushing the ball, no release after it) and a second finger on the same ball as a
    // two-finger tap (stopping it).
    [Fact]
    public void Touches_reach_the_receiver_as_gestures()
    {
        // One frame between began and ended is within 0.1 s, so the second tap is a double tap;
        // after 0.2 s the next one is a single tap again.
        var lines = game.Run("wait", "touch Ball_0 began", "wait", "touch Ball_0 ended", "wait", "touch Ball_0 began", "wait",
            "touch Ball_0 ended", "wait 0.2", "touch Ball_0 began", "wait");
        // The log puts two spaces after the ball's name, and the match must keep them.
        Assert.Equal(new[] { "Tapped!", "Release!", "Double tapped!", "Release!", "Tapped!" }.Select(s => "Debug.Log: Ball_0  was " + s), lines);
        // 29 stationary frames report nothing; the thirtieth reports the press.
        for (int i = 0; i < 29; i++) Assert.Empty(game.Run("touch Ball_0 stationary", "wait"));
        Assert.Equal(new[] { "Debug.Log: Ball_0  was Pressed" }, game.Run("touch Ball_0 stationary", "wait"));
        // Only "Up" is logged, because the ended touch after a flick sends no release.
        Assert.Equal(new[] { "Debug.Log: Up" }, game.Run("touch Ball_0 moved 2 8", "wait", "touch Ball_0 ended", "wait 0.2"));
        var ball = Get<Rigidbody>("Ball_0");
        Assert.Equal(new Vector3(0, 1, 0), ball.velocity);
        // Two began touches on one ball in the same frame make the two-finger tap.
        lines = game.Run("touch Ball_0 began", "touch Ball_0 began", "wait");
        Assert.Equal("Debug.Log: Ball_0  was Twofinger tapped!", lines.Last());
        Assert.Equal(Vector3.zero, ball.velocity);
    }

    // Two fingers moving apart widen, moving together pinch, each by the change of their distance.
    [Fact]
    public void Two_fingers_apart_widen_and_together_pinch()
    {
        var touch = Get<SimpleTouch>("SimpleTouch");
        var pinch = (touch.PinchManager = new GameObject("Pinch")).AddComponent<Pinch>();
        // The balls start 40 apart, so the first check reports Wide 40, from 0 to 40.
        game.Run("touch Ball_0 moved -20 0", "touch Ball_1 moved 20 0");
        touch.DualTouchCheck();
        // Each ball moves 3 inwards, from 40 to 34, so the second check reports Pinch 6.
        game.Run("wait", "touch Ball_0 moved 3 0", "touch Ball_1 moved -3 0");
        touch.DualTouchCheck();
        Assert.Equal("Wide 40 Pinch 6 ", pinch.got);
    }
    /// <summary>
    /// Records each message in the order received.
    /// </summary>
    public class Pinch : MonoBehaviour
    {
        public string got = "";
        public void OnWide(float d) { got += "Wide " + d + " "; }
        public void OnPinch(float d) { got += "Pinch " + d + " "; }
    }

    // A drag turns the object by the move across its quarter of the screen; the status label follows the touch.
    [Fact]
    public void Drag_rotates_and_shows_the_touch_status()
    {
        game.Run("scene MiniGame_SaveRotate", "wait");
        Assert.Contains("GUI = Touch Status : Idle", game.Run("show"));
        game.Run("touch MiniGame_SaveRotate began", "wait");
        Assert.Contains("GUI = Touch Status : Touch Began", game.Run("show"));
        game.Run("touch MiniGame_SaveRotate moved 30 -10", "wait");
        Assert.Contains("GUI = Touch Status : Touch Moved", game.Run("show"));
        // Compared to three decimals.
        Assert.Equal(20f, Host.Find("MiniGame_SaveRotate").transform.eulerAngles.z, 3);
        // A frame without a touch returns the label to Idle.
        game.Run("wait");
        Assert.Contains("GUI = Touch Status : Idle", game.Run("show"));
    }

    // Signed in, the three texts are saved as three snapshots and loaded back in order; saved again, each
    // conflict keeps the newer of the two snapshots; signing out shows it.
    [Fact]
    public void Saved_games_test_saves_and_loads_three_snapshots()
    {
        game.Run("scene GoogleSavedGames_Test", "wait", "tap GoogleSavedGames_Test ConncetButtonPress", "wait");
        var label = Get<SA_Label>("playerLabel");
        Assert.Equal("Player", label.text);
        game.Run("type Save_A_Label a", "type Save_B_Label b", "type Save_C_Label c", "tap GoogleSavedGames_Test Data_Merge", "wait 0.2",
            "tap GoogleSavedGames_Test Merged_Data_Load", "wait 0.2");
        var load = Get<UnityEngine.UI.Text>("LoadLabel");
        Assert.Equal("abc", load.text);

        // B's snapshot is dated a day ahead, which makes it newer than the one the next save
        // writes, so the conflict keeps it.
        File.WriteAllLines(game.Prefs + ".snapshots/Merged_Data_B.snapshot", new[] { "Merged_Data_B", "later", DateTime.UtcNow.AddDays(1).Ticks.ToString(), "Tg==" });
        game.Run("type Save_A_Label A", "type Save_B_Label B", "tap GoogleSavedGames_Test Data_Merge", "wait 0.2",
            "tap GoogleSavedGames_Test Merged_Data_Load", "wait 0.2");
        // A comes from the new save, B from the snapshot on disk, and c is left from the first
        // save.
        Assert.Equal("ANc", load.text);
        // Splitting on the phrase gives one piece more than its occurrences, so three pieces more
        // means three conflicts.
        Assert.Equal(3, Get<UnityEngine.UI.Text>("DebugLabel").text.Split("Conflict Detected").Length - 1);

        game.Run("tap GoogleSavedGames_Test ConncetButtonPress", "wait");
        Assert.Equal("Player Disconnected", label.text);
    }

    // Signed out while saving after the first snapshot, the next save writes all three.
    [Fact]
    public void Saved_games_test_save_cut_off_saves_all_three_next_time()
    {
        // Signing out right after Data_Merge, with no wait, cuts the save off; signing in and
        // saving again writes all three.
        game.Run("scene GoogleSavedGames_Test", "wait", "tap GoogleSavedGames_Test ConncetButtonPress", "wait", "type Save_A_Label a", "type Save_B_Label b",
            "type Save_C_Label c", "tap GoogleSavedGames_Test Data_Merge", "tap GoogleSavedGames_Test ConncetButtonPress", "wait 0.2",
            "tap GoogleSavedGames_Test ConncetButtonPress", "tap GoogleSavedGames_Test Data_Merge", "wait 0.2", "tap GoogleSavedGames_Test Merged_Data_Load", "wait 0.2");
        Assert.Equal("abc", Get<UnityEngine.UI.Text>("LoadLabel").text);
    }

    // Before signing in, loading fails and saving fails, leaving no snapshot.
    [Fact]
    public void Saved_games_test_needs_sign_in()
    {
        var lines = game.Run("scene GoogleSavedGames_Test", "wait", "tap GoogleSavedGames_Test Merged_Data_Load", "wait",
            "tap GoogleSavedGames_Test Data_Merge", "wait");
        Assert.Contains("Google Play: load Merged_Data_A: Not signed in", lines);
        Assert.Contains("Message: Game Save Result: Games Save Failed", lines);
        Assert.Equal("", Get<UnityEngine.UI.Text>("LoadLabel").text);
        // No snapshot folder is created beside the prefs file.
        Assert.False(Directory.Exists(game.Prefs + ".snapshots"));
    }

    // The follower keeps its distance, the snapped object sits on the grid, both sort by y; a coin fallen off
    // the screen hides; each pop-up of a cartoonist replays its tween when shown again; StringCutter, SplitTest and
    // NeedHonorWindow.
    [Fact]
    public void Small_parts_follow_snap_sort_and_replay()
    {
        game.Run("scene Follow", "wait 0.1");
        var snap = Host.Find("Snap").transform;
        // z follows y: 0.4 at y 0.5, and 0.9 at y 1.
        Assert.Equal(new Vector3(1, 0.5f, 0.4f), snap.position);
        // Follow stays (1.7, 2.3) from Snap: 2.7 − 1 and 2.8 − 0.5 here, then 0.7 − (−1) and 3.3 −
        // 1 below.
        Assert.Equal(new Vector3(2.7f, 2.8f, 0.4f), Host.Find("Follow").transform.position);
        Assert.Equal(1.8f, Host.Find("Live").transform.position.z, 4);
        Assert.True(Host.Find("Coin_0") && !Host.Find("Coin_1"));
        snap.position = new Vector3(-0.2f, 1.2f, 0);
        game.Run("wait 0.1");
        // (−0.2, 1.2) snaps to the grid point (−1, 1).
        Assert.Equal(new Vector3(-1, 1, 0.9f), snap.position);
        Assert.Equal(new Vector3(0.7f, 3.3f, 0.9f), Host.Find("Follow").transform.position);

        var c = Get<Character>("Character");
        var shows = new (string, Component)[] { ("GetCoin 5", c.label_Plus.GetComponent<TweenAlpha>()), ("LevelUP", c.levelUp.GetComponent<TweenScale>()),
            ("Event", c.event_pungsun.GetComponent<TweenRotation>()), ("Critical", c.Critical_ballon.GetComponent<TweenColor>()),
            ("Make_Chat hi", c.Chat.transform.parent.GetComponent<TweenPosition>()) };
        // Each tween is off until first shown, runs to its end within 1.1 s, and restarts from 0
        // when shown again.
        foreach (var (call, t) in shows)
        {
            var tween = (UITweener)t;
            Assert.False(tween.enabled);
            game.Run("tap Character " + call, "wait 1.1");
            Assert.True(tween.enabled && tween.tweenFactor == 1);
            game.Run("tap Character " + call);
            Assert.Equal(0, tween.tweenFactor);
        }
        Assert.Equal("+5", c.label_Plus.text);

        // Ten characters pass unchanged; an eleventh cuts the text to ten plus "...".
        game.Run("type StringCutter/label 0123456789", "tap StringCutter Cutter");
        Assert.Equal("0123456789", Get<UnityEngine.UI.Text>("show_label").text);
        game.Run("type StringCutter/label 0123456789A", "tap StringCutter Cutter");
        Assert.Equal("0123456789...", Get<UnityEngine.UI.Text>("show_label").text);
        Assert.Equal(new[] { "", "1231", "2342342" }, Get<SplitTest>("SplitTest").A_parts.Take(3));

        game.Run("scene NeedHonorWindow");
        // N0 groups the thousands of the first colony's need.
        Assert.Equal(string.Format("Honoris{0:N0}Needs", IxveRoData.Colony_NeedHonor[0, 0]), Get<UILabel>("NeedCount_label").text);
    }

    // One SoundManager lives across scenes; the saved mute choices silence the nine effect channels and the
    // music from the loading screen on; 10x speed doubles every pitch; the ending's music plays even when muted.
    [Fact]
    public void Sound_manager_keeps_channels_and_mute()
    {
        // A saved 1 for both means muted, so every channel starts at volume 0.
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("BGM", 1);
        game.Run("scene 02_Loading_to_Play", "wait 0.2");
        var sm = SoundManager.me;
        Assert.All(sm.CH, ch => Assert.Equal(0, ch.volume));
        // Channel 9 carries the music, which plays even at volume 0.
        Assert.True(sm.CH[9].clip == sm.BGM_Cuttoon && sm.CH[9].isPlaying);
        game.Run("scene Title", "wait", "tap Lobby SpeedChange");
        Assert.Same(sm, SoundManager.me);
        // Only one SoundManager exists after the scene changes.
        Assert.Single(Engine.AllObjects(), o => o.GetComponent<SoundManager>());
        // SpeedChange sets every pitch to 2.
        Assert.All(sm.CH, ch => Assert.Equal(2, ch.pitch));
        Assert.Equal(sm.pop_sound, sm.CH[1].clip);
        game.Run("scene Ending", "wait");
        Assert.True(sm.CH[9].clip == sm.BGM_Ending && sm.CH[9].volume == 0.8f);
        // Channel 0 stays silent while the ending music plays at 0.8.
        Assert.Equal(0, sm.CH[0].volume);
    }
}
