/*
 * Caps the frame rate at 30 and stops the screen from sleeping on Start, then loads SceneName
 * after Delay seconds (2.5 by default).
 */
using UnityEngine;

public class TimetoGotoScene : MonoBehaviour
{
    public string SceneName;
    public float Delay = 2.5f;

    void Start()
    {
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("FastGo", Delay); // 시간 딜레이.
    }

    public void FastGo()
    {
        Application.LoadLevel(SceneName);
    }
}
