/*
 * Shows a lock popup: localized word and condition text for a number, plus only that number's Main
 * object.
 */
using UnityEngine;

public class HonorLock : MonoBehaviour {


    public UILabel Word;
    public UILabel Condi;
    public GameObject[] Main;

    public void Setup(int Number)
    {
        // Number 7 gives the key LockPopup_word_007.
        Word.text = Localization.Get(string.Format("LockPopup_word_{0:000}", Number));
        Condi.text = Localization.Get(string.Format("LockPopup_Cond_{0:000}", Number));
        for (int i = 0; i < Main.Length; i++)
        {
            Main[i].SetActive(false);
        }
        Main[Number].SetActive(true);
    
        MainPublisher.me.Popup(gameObject, true);
    }
}
