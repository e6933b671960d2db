using UnityEngine;



/// <summary>
/// The language of the mission texts: "zh" on a Chinese system, else "en".
/// </summary>
public class Constant
{
    public static string Language = IsChinese(Application.systemLanguage) ? "zh" : "en";


    static bool IsChinese(SystemLanguage language)
    {
        return language == SystemLanguage.Chinese
            || language == SystemLanguage.ChineseSimplified
            || language == SystemLanguage.ChineseTraditional;
    }
}
