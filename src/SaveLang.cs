/*
 * Stores the language flag as JSON in input.data under Application.persistentDataPath, through the
 * shared static saver. Load keeps the current flag when the file is missing or its contents cannot
 * be parsed. Save overwrites the whole file each time.
 */
using System;
using System.IO;
using UnityEngine;

public class SaveLang
{
    private string _filename = "/input.data";
    public bool SpanishFlag;

    public SaveLang()
    {

    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + _filename))
        {
            string _json = File.ReadAllText(Application.persistentDataPath + _filename);
            Data _data = null;
            // JsonUtility raises ArgumentException on malformed JSON. It is caught here and
            // treated the same as having no data.
            try
            {
                _data = JsonUtility.FromJson<Data>(_json);
            }
            catch (ArgumentException)
            {
                _data = null;
            }

            if (_data != null)
            {
                SpanishFlag = _data.SpanishFlag;
            }
        }
    }
    public void Save(bool value)
    {
        Data _data = new Data();

        _data.SpanishFlag = value;

        File.WriteAllText(Application.persistentDataPath + _filename, JsonUtility.ToJson(_data));
    }
    public static SaveLang saver = new SaveLang();
}
[System.Serializable]
internal class Data
{
    public bool SpanishFlag;
}
