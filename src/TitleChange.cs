/*
 * Sets the title from LanguageManager by game status, using the language flag loaded through
 * SaveLang.
 */
using UnityEngine;
using UnityEngine.UI;
public class TitleChange : MonoBehaviour
{
    public Text Title;
    bool condition;
    // Start is called before the first frame update
    void Start()
    {
        // Load runs first so SpanishFlag is read after loading; statuses outside 0 to 2 leave the
        // title unchanged.
        SaveLang.saver.Load();
        condition = SaveLang.saver.SpanishFlag;
        switch (GameManager.GameStatusPlay)
        {
            case 0:
                Title.text = LanguageManager.languageInstance._text(condition, 1);
                break;
            case 1:
                Title.text = LanguageManager.languageInstance._text(condition, 31);
                break;
            case 2:
               Title.text = LanguageManager.languageInstance._text(condition, 2);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
