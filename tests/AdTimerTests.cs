// AD_timer: the cool-downs of the food and reward ads, on the wall clock, stamped in PlayerPrefs.
using System;
using UnityEngine;
using Xunit;

public class AdTimerTests : IDisposable
{
    readonly Game game = new Game();
    public void Dispose() { game.Dispose(); }

    static void StampAgo(int type, int slot, int seconds)
    {
        // The key is "AD_timer_{type}_{slot:000}", so type 1, slot 3 gives "AD_timer_1_003". It
        // holds the tick count of a time that many seconds back, so the cool-down reads that many
        // seconds as passed.
        PlayerPrefs.SetString(string.Format("AD_timer_{0}_{1:000}", type, slot), DateTime.Now.AddSeconds(-seconds).Ticks.ToString());
    }

    // Never stamped: 0 s and open. Stamped: the seconds since count, the slot stays shut below its own limit
    // and opens at it, setting its own type's flag only; the other type's clock is apart.
    [Theory]
    [InlineData(0, 0, 1800)] // Type 0: Other_Possible / LimitTime_Sec_Food (the food's ad)
    [InlineData(1, 3, 600)]  // Type 1: Award_Possible / LimitTime_Sec_Award
    public void A_slot_opens_at_its_own_limit(int type, int slot, int limit)
    {
        bool[] own = type == 0 ? IxveRoData.Other_Possible : IxveRoData.Award_Possible;
        bool[] other = type == 0 ? IxveRoData.Award_Possible : IxveRoData.Other_Possible;
        Assert.Equal(limit, (type == 0 ? AD_timer.LimitTime_Sec_Food : AD_timer.LimitTime_Sec_Award)[slot]);

        // Cleared first, so that only the check itself can set it.
        own[slot] = false;
        Assert.Equal(0, AD_timer.GetRemainCount_Sec(type, slot));
        AD_timer.AD_Check(type, slot);
        Assert.True(own[slot]);

        AD_timer.Save(type, slot);
        // The other type's flag is cleared too, so the checks below show that one type's check
        // leaves it alone.
        own[slot] = other[slot] = false;
        AD_timer.AD_Check(type, slot);
        // A stamp of now reads 0 s, or 1 s if a second boundary falls between the stamp and the
        // read.
        Assert.InRange(AD_timer.GetRemainCount_Sec(type, slot), 0, 1);
        Assert.False(own[slot]);

        StampAgo(type, slot, limit - 1);
        AD_timer.AD_Check(type, slot);
        Assert.InRange(AD_timer.GetRemainCount_Sec(type, slot), limit - 1, limit);
        Assert.False(own[slot]);

        StampAgo(type, slot, limit);
        AD_timer.AD_Check(type, slot);
        Assert.True(own[slot]);
        Assert.False(other[slot]);
        AD_timer.AD_Check(1 - type, slot);
        Assert.True(other[slot]);
    }
}
