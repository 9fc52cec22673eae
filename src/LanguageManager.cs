/// <summary>
/// Shared instance returning the string at an index from the English or Spanish table of Languages,
/// chosen by the flag.
/// </summary>
public class LanguageManager
{
    public static LanguageManager languageInstance = new LanguageManager();

    public string _text(bool SpanishFlag, int index)
    {
        if (!SpanishFlag)
        {
            return Languages.langInstance.EnglishText[index];
        }
        if (SpanishFlag)
        {
            return Languages.langInstance.SpanishText[index];
        }
        return string.Empty;
    }


}
