/*
 * Holds one dialogue scenario's data: per-step speaker numbers, shown item numbers and speaker
 * actions, plus two finish-method name strings. EventStart rewinds NowStep to 0, hands this
 * scenario to TalkingWindow.me, activates that window, then calls its ScriptSetting.
 */
using UnityEngine;

// 화자의 행동
public enum SpeakerAction
{
    Normal,
    Suprise,
    Burn,
    Fin
}

/// <summary>
/// 대화 시나리오 (한 단계씩 TalkingWindow 에서 보여줌)
/// </summary>
public class Scenario : MonoBehaviour
{
    public int Scenario_Number;
    public int Story_Number;
    public int NowStep;
    public bool Tutorial;

    public int[] SpeakerNumber;
    public int[] ShowItem_Number;
    public SpeakerAction[] SpeakerAction;

    public string FinishEventMethod = string.Empty;
    public string FinishEventMethod_2 = string.Empty;
    public GameObject Last_Item;

    public void EventStart()
    {
        NowStep = 0;
        TalkingWindow.me.now_scenario = this;
        TalkingWindow.me.gameObject.SetActive(true);
        TalkingWindow.me.ScriptSetting();
    }
}
