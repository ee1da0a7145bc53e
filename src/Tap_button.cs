/*
 * A tab button whose click wakes the publisher and plays a pop sound. If UnLock is set, it
 * switches the tab on one of four category controllers chosen by Category_Number. If UnLock is not
 * set, it shows the lock window for LockNumber.
 */
using UnityEngine;


public class Tap_button : MonoBehaviour
{
    public int Category_Number;
    public int Tap_Number;
    public Personal_Item_Category ItemCategory;
    public Interior_Item_Category Interior_Category;
    public Colony_Category colony_Category;

    public GameObject Lock;
    public bool UnLock;
    public int LockNumber;
    public UIToggle self;

    public void OnClick()
    {
        MainPublisher.me.Wakeup();
        SoundManager.me.Pop();
        if (UnLock)
        {
            // Forwards the click to the attached toggle, if there is one, so the toggle's state
            // follows.
            if (self != null)
                self.OnClick();
            // A category number outside 0 to 3 does nothing beyond the wake-up and the sound.
            switch (Category_Number)
            {
                case 0:
                    // Main Category

                    MainPublisher.me.Tap_Change(Tap_Number);
                    // Main tab 0 sets cartoon mode; any other tab clears it and resets
                    // YunksokCount to 0.
                    if (Tap_Number == 0) MainPublisher.me.Now_Cartoon = true;
                    else
                    {
                        MainPublisher.me.Now_Cartoon = false;
                        MainPublisher.me.YunksokCount = 0;
                    }
                    break;
                case 1:
                    ItemCategory.Tap_Change(Tap_Number);
                    break;
                case 2:
                    Interior_Category.Tap_Change(Tap_Number);
                    break;
                case 3:
                    colony_Category.Tap_Change(Tap_Number);
                    break;
            }
        }
        else
            MainPublisher.me.Lock_window.Setup(LockNumber);
    }
}
