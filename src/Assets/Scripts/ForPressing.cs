/*
 * Repeats upgrades while a button is held. Press upgrades once and starts a tick every 0.1 s. Each
 * tick lowers need_time by 0.05, down to a minimum of 0.1, so repeats speed up. Release stops the
 * ticks.
 */
using UnityEngine;

public class ForPressing : MonoBehaviour
{
    public Cartoonist cartoonist;
    private float _time;
    public bool nowPress;
    public float need_time = 0.5f;

    public void Press()
    {
        nowPress = true;
        cartoonist.Ungrade();
        InvokeRepeating("Pressing", 0.1f, 0.1f);
    }

    public void Release()
    {
        need_time = 0.5f;
        CancelInvoke("Pressing");
        nowPress = false;
    }

    public void Pressing()
    {
        need_time -= 0.05f;
        if (need_time < 0.1f)
        {
            need_time = 0.1f;
        }
        _time += 0.1f;
        // Starting from 0, the fourth tick has _time 0.4 against a need_time of 0.30, so the
        // upgrade fires then.
        if (_time >= need_time)
        {
            _time = 0f;
            cartoonist.Ungrade();
        }
    }
}
