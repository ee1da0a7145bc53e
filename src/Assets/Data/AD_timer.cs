/*
 * Per-slot cooldown timers kept in PlayerPrefs. Save stores the current time under a key made from
 * type and number, and GetRemainCount_Sec gives the whole seconds since that time. AD_Check sets
 * the food or award flag in IxveRoData once the slot's limit has passed, or at once if the slot
 * was never saved.
 */
using UnityEngine;
using System;

/// <summary>
/// 광고/음식 대기 시간 (Type 0 : 음식, 기타  Type 1 : 보상), 시각은 PlayerPrefs 에 저장
/// </summary>
public static class AD_timer
{
    /// <summary>
    /// Indexed by Number: food slot 0 waits 1800 s, slot 9 waits 3600 s, and the rest wait 600 s.
    /// </summary>
    public static int[] LimitTime_Sec_Food = new int[] { 1800, 600, 600, 600, 600, 600, 600, 600, 600, 3600 };
    public static int[] LimitTime_Sec_Award = new int[] { 600, 600, 600, 600, 600, 600, 600, 600, 600, 600 };

    static string Key(int Type, int Number)
    {
        // For example, Type 1 and Number 7 give the key AD_timer_1_007.
        return string.Format("AD_timer_{0}_{1:000}", Type, Number);
    }

    public static void Save(int Type, int Number)
    {
        PlayerPrefs.SetString(Key(Type, Number), DateTime.Now.Ticks.ToString());
    }

    // 저장한 시각으로부터 지난 초 (저장한 적 없으면 0)
    public static int GetRemainCount_Sec(int Type, int Number)
    {
        string saved = PlayerPrefs.GetString(Key(Type, Number), "");
        if (saved == "")
            return 0;
        // Ticks are 100 ns each, and the division truncates, so 90.5 s gives 90.
        return (int)((DateTime.Now.Ticks - long.Parse(saved)) / TimeSpan.TicksPerSecond);
    }

    public static void AD_Check(int Type, int Number)
    {
        // Without this check an unsaved slot would count 0 seconds and stay closed. AD_Check only
        // ever sets flags to true.
        bool never = PlayerPrefs.GetString(Key(Type, Number), "") == "";
        if (Type == 0)
        {
            if (never || GetRemainCount_Sec(Type, Number) >= LimitTime_Sec_Food[Number])
                IxveRoData.Other_Possible[Number] = true;
        }
        else
        {
            if (never || GetRemainCount_Sec(Type, Number) >= LimitTime_Sec_Award[Number])
                IxveRoData.Award_Possible[Number] = true;
        }
    }
}
