/*
 * Writes translated strings into Text components, pairing texts[i] with string number index[i], so
 * index must be at least as long as texts. On enable it reads the saved flag and fills the texts
 * one frame later; AutomaticChange refills them at once for the flag it is given.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SceneLanguajeTrigger : MonoBehaviour {

	public Text[] texts;
	public int[] index;

	bool condition;
    void OnEnable() {
		StartCoroutine(StartText());

	}
    System.Collections.IEnumerator StartText()
	{
		SaveLang.saver.Load();
		condition = SaveLang.saver.SpanishFlag;
		yield return null;
		for (int i = 0; i < texts.Length; i++)
		{
			texts[i].text = LanguageManager.languageInstance._text(condition, index[i]);
		}
	}

	public void AutomaticChange(bool _condition)
	{
		for (int i = 0; i < texts.Length; i++)
		{
			texts[i].text = LanguageManager.languageInstance._text(_condition, index[i]);
		}
	}

}
