/*
 * Looks up localized strings in Language.txt from streaming assets, parsed once as JSON in Awake,
 * for the country saved under "Country", or KOR when none is saved. The object survives scene
 * loads, and ChangeCountry saves the new choice so later GetText calls and later sessions use it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Boomlagoon.JSON;
using CodeStage.AntiCheat.ObscuredTypes;

public class MultiLanguageSupporter : Singleton<MultiLanguageSupporter> {
    [SerializeField]
    private Country country;
    string text;
    string path;
    JSONObject jsonObj;

    public InputField testInputField;
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        path = Path.Combine(Application.streamingAssetsPath, "Language.txt");
        // The text is read from Language.txt in the streaming assets folder, and ReadAllText throws
        // if that file is missing.
        text = File.ReadAllText(path);
        jsonObj = JSONObject.Parse(text);
        // Enum.Parse throws if the saved string is not the name of a Country member.
        country =(Country) System.Enum.Parse(typeof(Country), ObscuredPrefs.GetString("Country", "KOR"));
    }

    /// <summary>
    /// Each id maps to an array of objects keyed by country name, such as [{"KOR": text}, ...], and
    /// the first entry holding the current country's key wins.
    /// </summary>
    public string GetText(string id)
    {
        JSONArray arr;
        if (jsonObj.ContainsKey(id))
        {
            arr = jsonObj.GetArray(id);

        }
        else
        {
            Debug.LogError("MultiLanguageSupporterParseError : Not exist ID");
            return null;
        }
        
        foreach (var item in arr)
        {
            // Each array element is turned back into text and parsed again so it can be read as an
            // object.
            JSONObject iobj = JSONObject.Parse(item.ToString());
            if (iobj.ContainsKey(country.ToString()))
            {
                return iobj.GetString(country.ToString());
            }
        }

        // A missing id and a missing country both log an error and return null.
        Debug.LogError("MultiLanguageSupporterParseError : Not exist Country");
        return null;
    }

    public void ChangeCountry(Country country)
    {
        ObscuredPrefs.SetString("Country", country.ToString());
        this.country = country;
    }

    public void TestFunction()
    {
        Debug.Log(GetText(testInputField.text));
    }
    
}
