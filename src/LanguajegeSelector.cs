/*
 * Flips the saved language flag on each LanguajeBool call, relabels tagName with string 0, stores
 * the flag through SaveLang and retranslates the assigned SceneLanguajeTrigger, if there is one.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguajegeSelector : MonoBehaviour {

    public Text tagName;
    bool value = false;
    public SceneLanguajeTrigger SceneTexts;

    void Start()
    {
        SaveLang.saver.Load();
        value = SaveLang.saver.SpanishFlag;
    }
    
    public void LanguajeBool()
    {
        value = !value;
        tagName.text =  LanguageManager.languageInstance._text(value,0);
        SaveLanguage(value);
        if(SceneTexts != null)
        {
            SceneTexts.AutomaticChange(value);
        }
    }

    void SaveLanguage(bool flag)
    {
        SaveLang.saver.Save(flag);
    }
}
