using Steamworks;
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Builds one key/value list per language in Awake. Keys come from languageFiles, and values come
/// from TextFiles paired by list position.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    //singleton
    private static LocalizationManager instance;
	//default for editor
	public string currentLanguage = "english";
    [SerializeField]
    public List<TextAsset> TextFiles = new List<TextAsset>();
    //hold reference to the xml file
    public List<TextAsset> languageFiles = new List<TextAsset>();
    //hold the list of languages
    public List<Language> languages = new List<Language>();
    /// <summary>
    /// Singleton
    /// </summary>
    public static LocalizationManager Instance
    {
        get { return instance; }
    }
    /// <summary>
    /// awake function
    /// </summary>
    void Awake()
    {
        //attemp to get the lang from steamworks
        if (SteamManager.Initialized)
        {
            // The Steam language replaces the editor default only when Steam is initialized. It
            // must equal a file's LANG attribute for GetText to find anything.
            currentLanguage = SteamApps.GetCurrentGameLanguage();
        }
        //create singleton
        instance = this;
        // The object survives scene loads. Awake sets instance unconditionally, so a later copy
        // replaces it.
        DontDestroyOnLoad(this);
        int langIndex = 0;
        int keyCount = 0;
        //full or dictionary list of multiple languages
        foreach (TextAsset langFile in languageFiles)
        {
            keyCount = 0;
            //parse language string
            XDocument languageDoc = XDocument.Parse(langFile.text);
            //language class
            Language language = new Language();
            //set language string
            language.languageString = languageDoc.Element("Language").Attribute("LANG").Value;
            //<Key
            foreach (XElement langElement in languageDoc.Element("Language").Elements())
            {
                //build a key values pair from textfile
                string[] lines = TextFiles[langIndex].text.Split('\n');
                TextKeyValue textKeyValue = new TextKeyValue();
                textKeyValue.key = langElement.Attribute("key").Value;
                // If the text file has fewer lines than the XML has keys, this throws.
                textKeyValue.value = lines[keyCount];
                language.textKeyValueList.Add(textKeyValue);
                //increment key
                keyCount += 1;
            }
            //add language to list
            languages.Add(language);
            //increment language
            langIndex += 1;
        }
    }
    /// <summary>
    /// search through the language files for the key string and return the value
    /// </summary>
    public string GetText(string key)
    {
        foreach (Language language in languages)
        {
            if (language.languageString == currentLanguage)
            {
                foreach (TextKeyValue textKeyValue in language.textKeyValueList)
                {
                    if (textKeyValue.key == key)
                    {
                        return textKeyValue.value;
                    }
                }
            }
        }
        // Returned when the language or the key is not found. With duplicate keys, the first match
        // wins.
        return "Undefined";
    }
}
/// <summary>
/// dictionary of key pais per language
/// </summary>
[System.Serializable]
public class Language
{
    public string languageString;
    public List<TextKeyValue> textKeyValueList = new List<TextKeyValue>();
}
/// <summary>
/// textKeyValue per language
/// </summary>
[System.Serializable]
public class TextKeyValue
{
    /// <summary>
    /// key from xml
    /// </summary>
    public string key;
    /// <summary>
    /// value from txt file
    /// </summary>
    public string value;
}
