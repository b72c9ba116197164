/*
 * Switches the localization language on press or release and saves it to PlayerPrefs with a panel
 * flag.
 */
using UnityEngine;

public class LanguageSelect : MonoBehaviour {

    public string language;

    void OnPress(bool isPressed)
    {
        Localization.instance.currentLanguage = language;
        PlayerPrefs.SetString("Language", language);
        PlayerPrefs.SetInt("LanguagePanelActive", 1);
    }
}
