/*
 * Each time it is enabled, picks Korean, Japanese or English from the device language, stores that
 * name under the "Language" PlayerPrefs key and sets IxveRoData.Language to 0, 1 or 2.
 */
using UnityEngine;
public class SystemLanguageSelector : MonoBehaviour
{
    
    void OnEnable()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                SetLanguage("Korean");
                break;
            case SystemLanguage.Japanese:
                SetLanguage("Japanese");
                break;
            // Every other system language falls back to English.
            default:
                SetLanguage("English");
                break;
        }
    }



    void SetLanguage(string language)
    {
        PlayerPrefs.SetString("Language", language);
        switch (language)
        {
            case "Korean":
                IxveRoData.Language = 0;
                break;
            case "Japanese":
                IxveRoData.Language = 1;
                break;
            case "English":
                IxveRoData.Language = 2;
                break;
        }
    }
}
