/*
 * Runs an interior item window's tabs by showing one tab panel at a time. It also refreshes the
 * item entries of the category that MainPublisher currently has selected. The static me points to
 * the latest instance after Awake. Each time the object is enabled, it reapplies the stored tab,
 * but only once MainPublisher.me exists.
 */
using UnityEngine;

public class Interior_Item_Category : MonoBehaviour {

    public int TypeNumber;
    public GameObject[] Tap_windows;
    public Interior_Items[] Place_Items;
    public Interior_Items[] Ground_Items;
    public Interior_Items[] Wall_Items;
    public Interior_Items[] Ground_Furniture_Items;
    public Interior_Items[] Wall_Furniture_Items;
    public static Interior_Item_Category me;
    public Tap_button[] taps;

    public void Awake()
    {
        me = this;
    }

    public void OnEnable()
    {
        // Skips the refresh if MainPublisher has not set its static instance yet, since Tap_Change
        // reads from it.
        if (MainPublisher.me != null)
            Tap_Change(TypeNumber);
    }

    public void Tap_Change(int TapNumber) {
        // All panels are hidden first, so only Tap_windows[TapNumber] ends up active.
        for (int i = 0; i < Tap_windows.Length; i++)
        {
            Tap_windows[i].SetActive(false);
        }
        // The chosen tab is stored so the next OnEnable reopens it.
        TypeNumber = TapNumber;
        TextUpdate(MainPublisher.me.Selected_P_Item_Category);
        Tap_windows[TapNumber].SetActive(true);
	}
    public void TextUpdate(int Category_Number) {
        // Categories 0 to 2 call UnLockUpdate. Categories 3 and 4 call TextUpdate on one furniture
        // list each, and 5 updates both furniture lists. Any other number does nothing.
        switch (Category_Number) {
            case 0:
                for (int i = 0; i < Place_Items.Length; i++)
                {
                    Place_Items[i].UnLockUpdate();
                }
                break;
            case 1:
                for (int i = 0; i < Ground_Items.Length; i++)
                {
                    Ground_Items[i].UnLockUpdate();
                }
                break;
            case 2:
                for (int i = 0; i < Wall_Items.Length; i++)
                {
                    Wall_Items[i].UnLockUpdate();
                }
                break;
            case 3:
                for (int i = 0; i < Ground_Furniture_Items.Length; i++)
                {
                    Ground_Furniture_Items[i].TextUpdate();
                }
                break;
            case 4:
                for (int i = 0; i < Wall_Furniture_Items.Length; i++)
                {
                    Wall_Furniture_Items[i].TextUpdate();
                }
                break;
            case 5:
                for (int i = 0; i < Ground_Furniture_Items.Length; i++)
                {
                    Ground_Furniture_Items[i].TextUpdate();
                }
                for (int i = 0; i < Wall_Furniture_Items.Length; i++)
                {
                    Wall_Furniture_Items[i].TextUpdate();
                }
                break;
        }
    }
}
