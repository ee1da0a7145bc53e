/*
 * Runs when the loading object wakes. It loads saved data, then additively loads a prologue scene
 * on the first play, or SceneName on later plays. Loading_End fades the loading visuals and
 * destroys this object.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {


    public static Loading me;
    public string SceneName;
    public TweenAlpha Loading_Images;
    public TweenAlpha Loading_text;
    public GameObject Loading_Sprite;

    void Awake()
    {
        me = this;
        IxveRoData.FirstLoad();
        Debug.Log("플레이횟수 : " + IxveRoData.PlayCount);
        StartCoroutine("Starting");
    }

    public IEnumerator Starting()
    {
        yield return new WaitForSeconds(0.1f);
        // A PlayCount of 0 marks the first play. It is raised to 1 and stored as a string under
        // the PlayCount PlayerPrefs key.
        if (IxveRoData.PlayCount == 0)
        {
            IxveRoData.PlayCount += 1;
            // Language 1 picks Prolouge_JP, and any other value picks Prolouge.
            if (IxveRoData.Language == 1)
            {
                Application.LoadLevelAdditiveAsync("Prolouge_JP");
            }
            else
            {
                Application.LoadLevelAdditiveAsync("Prolouge");
            }
            PlayerPrefs.SetString("PlayCount", IxveRoData.PlayCount.ToString());
        }
        else
        {
            Application.LoadLevelAdditiveAsync(SceneName);
        }
    }

    public IEnumerator Loading_End()
    {
        Loading_Images.enabled = true;
        Loading_text.enabled = true;
        iTween.FadeTo(Loading_Sprite, iTween.Hash("alpha", 0, "time", 1.5f));
        // Waits past the 1.5 second fade before destroying the object.
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
