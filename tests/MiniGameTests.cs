// The signing mini-game and the clicker and beer prototypes.
using System;
using UnityEngine;
using Xunit;

public class MiniGameTests : IDisposable
{
    /// <summary>
    /// Each test gets its own Game on the Minigame_1 scene, ended in Dispose.
    /// </summary>
    readonly Game game = new Game("Minigame_1");
    public void Dispose() { game.Dispose(); }

    /// <summary>
    /// Looked up on every use, not cached, because a replay reloads the scene and replaces the
    /// object.
    /// </summary>
    static MiniGame_Sign Sign { get { return UnityEngine.Object.FindObjectOfType<MiniGame_Sign>(); } }

    // Signs normal fans with Space (all of n, or only until a rude fan is next); returns the signs made.
    int SignNormals(int n, bool all = false)
    {
        int signed = 0;
        // With all false the loop stops before a rude fan so the caller can act on him. With all
        // true a rude fan gets Up, which sends him off for a point, so the count returned still
        // equals the points gained.
        for (; signed < n && (all || Sign.SP[0].PT == PersonType.Normal); signed++)
            game.Run(Sign.SP[0].PT == PersonType.Normal ? "key space" : "key up", "wait");
        return signed;
    }

    // 3-2-1, then taps (touch) and Space sign fans; time out shows the final screen with the score and the
    // best score, saved.
    [Fact]
    public void Signing_game_counts_down_scores_and_ends()
    {
        // At 2.9 s the 3-2-1 is still running, so this Space must score nothing.
        game.Run("wait 2.9", "key space", "wait");
        Assert.False(Sign.Play);
        Assert.Equal(0, Sign.final_score);
        // 0.2 s more passes the 3 s mark.
        game.Run("wait 0.2");
        Assert.True(Sign.Play && Sign.Time_Count[0].activeSelf);
        SignNormals(3, true);
        // The three signs may leave a rude fan in front. The tap then costs a point instead of
        // gaining one: 3 + 1 = 4, or 3 - 1 = 2.
        bool rude = Sign.SP[0].PT == PersonType.Up;
        game.Run("touch Minigame began", "wait", "touch Minigame ended", "wait");
        Assert.Equal(rude ? 2 : 4, Sign.final_score);
        Assert.Contains("Debug.Log: Over", game.Run("wait 10"));
        Assert.Equal("0.00Sec", Sign.time_label.text);
        // No best score is saved yet, so any score is a new record.
        Assert.True(Sign.finalScreen.activeSelf && Sign.newRecord.activeSelf);
        Assert.Equal(Sign.final_score.ToString(), Sign.final_score_label.text);
        Assert.Equal(Sign.final_score.ToString(), Sign.best_score_label.text);
        Assert.Equal(Sign.final_score, PlayerPrefs.GetInt("Minigame_000"));
    }

    // A rude fan signed (Space or tap) costs a point and stays; sent off with Up (key or flick) gains one;
    // Up at a normal fan does nothing.
    [Fact]
    public void Signing_a_rude_fan_costs_and_sending_him_off_gains()
    {
        game.Run("wait 3.1");
        game.Run("key up", "wait");
        Assert.Equal(0, Sign.final_score);
        // 50 is only an upper bound. The loop stops at the first rude fan, and the next assert
        // needs one to have come by then.
        int score = SignNormals(50);
        Assert.Equal(PersonType.Up, Sign.SP[0].PT);
        var rude = Sign.SP[0];
        // Space and a tap on the rude fan each cost a point (score - 2), and he stays in front.
        game.Run("key space", "wait", "touch Minigame began", "wait", "touch Minigame ended", "wait");
        Assert.Equal(score - 2, Sign.final_score);
        Assert.True(Sign.warning_chat_obj.activeSelf);
        Assert.Same(rude, Sign.SP[0]);
        game.Run("key up", "wait");
        Assert.Equal(score - 1, Sign.final_score);
        Assert.NotSame(rude, Sign.SP[0]);
        score = Sign.final_score + SignNormals(50);
        rude = Sign.SP[0];
        // Moving the touch by 0, 40 makes the flick that sends him off, like Up.
        game.Run("wait 0.2", "touch Minigame began", "wait", "touch Minigame moved 0 40", "wait", "touch Minigame ended", "wait");
        Assert.Equal(score + 1, Sign.final_score); // a flick signs nothing on its touch-down
        Assert.NotSame(rude, Sign.SP[0]);
    }

    // The best score is kept until beaten: a lower score leaves it and hides the new-record mark.
    [Fact]
    public void Signing_best_score_is_kept_until_beaten()
    {
        // A saved best of 2 is beaten by three signs but not by the single sign after the replay.
        PlayerPrefs.SetInt("Minigame_000", 2);
        game.Run("wait 3.1");
        int score = SignNormals(3, true);
        game.Run("wait 10");
        Assert.True(Sign.newRecord.activeSelf);
        Assert.Equal(score, PlayerPrefs.GetInt("Minigame_000"));
        // Replay reloads the scene, so the score restarts while the saved best stays.
        Assert.Contains("LoadLevel Minigame_1", game.Run("tap Minigame Replay", "wait", "wait 3.1"));
        SignNormals(1, true);
        game.Run("wait 10");
        Assert.False(Sign.newRecord.activeSelf);
        Assert.Equal(score.ToString(), Sign.best_score_label.text);
        Assert.Equal(score, PlayerPrefs.GetInt("Minigame_000"));
    }

    // At the final screen both replays offer themselves once; ReplayByCrystal gives 10 s, ReplayByAD 5 s, each
    // after a new 3-2-1 keeping the score; after a replay neither is offered again.
    [Theory]
    [InlineData("ReplayByCrystal", 10)]
    [InlineData("ReplayByAD", 5)]
    public void Signing_replay_once(string replay, float seconds)
    {
        game.Run("wait 3.1");
        int score = SignNormals(2, true);
        game.Run("wait 10");
        Assert.True(Sign.CrystalReplay_btn.activeSelf && Sign.AD_Replay_btn.activeSelf);
        game.Run("tap Minigame " + replay, "wait 3.1");
        Assert.False(Sign.finalScreen.activeSelf);
        // limit_time counts down. After the 3 s of 3-2-1 and 0.1 s more, up to 0.2 s may have
        // gone.
        Assert.InRange(Sign.limit_time, seconds - 0.2f, seconds);
        // The replay keeps the score, so one more sign adds to it.
        Assert.Equal(score + SignNormals(1, true), Sign.final_score);
        game.Run("wait " + seconds);
        Assert.True(Sign.finalScreen.activeSelf);
        Assert.False(Sign.CrystalReplay_btn.activeSelf || Sign.AD_Replay_btn.activeSelf);
    }

    // The clicker counts down 3 s, every 10 clicks fill the gauge and score a point; 30 s later it ends with the
    // best score saved.
    [Fact]
    public void Clicker_fills_the_gauge_and_scores_until_time_out()
    {
        game.Run("scene MiniClient", "tap MiniClient GameStart", "wait 2.9");
        var m = UnityEngine.Object.FindObjectOfType<MiniClient>();
        Assert.False(m.Play);
        game.Run("wait 0.1");
        Assert.True(m.Play);
        for (int i = 0; i < 13; i++) game.Run("tap MiniClient GetClick");
        // 13 clicks: 10 fill the gauge for one point and the other 3 leave it at 0.3.
        Assert.Equal(0.3f, m.gage.value, 3);
        Assert.Equal("1", m.score_label.text);
        Assert.True(m.Flash.activeSelf);
        game.Run("wait 30.1");
        Assert.True(m.Ending && !m.Play);
        Assert.Equal("1", m.best_score_label.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Minigame_001"));
    }

    // The beer game counts down 3 s, the glass untouched by drinks before it ends; each drink empties a quarter
    // of the glass, an empty glass offers Clean, which refills it and counts one.
    [Fact]
    public void Beer_drinking_empties_and_clean_refills()
    {
        game.Run("scene Minigame_BeerDrink");
        var b = UnityEngine.Object.FindObjectOfType<Minigame_BeerDrink>();
        Assert.Equal("30.00", b.label_Timer.text);
        // Taps before GameStart and during the countdown must drink nothing.
        game.Run("tap Minigame_BeerDrink", "tap Minigame_BeerDrink", "tap Minigame_BeerDrink GameStart", "wait 2.9", "tap Minigame_BeerDrink", "tap Minigame_BeerDrink");
        Assert.False(b.Start_BTN.activeSelf || b.Playing || b.Clean_BTN.activeSelf);
        Assert.Equal(b.hp_max, b.hp);
        game.Run("wait 0.1");
        Assert.True(b.Playing);
        game.Run("tap Minigame_BeerDrink", "tap Minigame_BeerDrink", "tap Minigame_BeerDrink");
        // Three drinks of a quarter each take the glass from 1 to 0.25; the fourth empties it.
        Assert.Equal(0.25f, b.Player_Glass.value);
        Assert.False(b.Clean_BTN.activeSelf);
        game.Run("tap Minigame_BeerDrink");
        Assert.True(b.Clean_BTN.activeSelf);
        game.Run("tap Minigame_BeerDrink Clean");
        Assert.Equal(1, b.Count);
        Assert.Equal(b.hp_max, b.hp);
        Assert.False(b.Clean_BTN.activeSelf);
    }
}
