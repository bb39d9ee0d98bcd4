/*
 * Picks the UI language at startup from the device language and hands it to the I2 Localization
 * SetLanguage component on the same object. Languages outside a fixed list fall back to English.
 */
using UnityEngine;
using I2.Loc;

public class DefaultLanguageLoader : MonoBehaviour {

    SetLanguage languageSetter;
    string systemLanguage;

    void Awake()
    {

        // Needs a SetLanguage component on this GameObject, and Awake applies the language before
        // any Start method runs.
        languageSetter = GetComponent<SetLanguage>();
        systemLanguage = getSystemLanguage();

        setLanguage(GetValidLanguage(systemLanguage));
    }

    //sets language for locatalization
    public void setLanguage(string _Language)
    {
        languageSetter._Language = _Language;
        languageSetter.ApplyLanguage();
    }

    //returns system language
    public string getSystemLanguage()
    {
        return Application.systemLanguage.ToString();
    }

    public string GetValidLanguage(string _sysLang)
    {
        // Compares against exact SystemLanguage enum names, e.g. "French" is kept while "German"
        // or "Unknown" becomes "English".
        if (     _sysLang.Equals("Arabic") ){ return _sysLang; }
        else if( _sysLang.Equals("Chinese") ){ return _sysLang; }
        else if( _sysLang.Equals("French") ){ return _sysLang; }
        else if( _sysLang.Equals("Japanese") ){ return _sysLang; }
        else if( _sysLang.Equals("Korean") ){ return _sysLang; }
        else if( _sysLang.Equals("Portuguese") ){ return _sysLang; }
        else if( _sysLang.Equals("Russian") ){ return _sysLang; }
        else if( _sysLang.Equals("Spanish") ){ return _sysLang; }
        else { return "English"; };
    }
}
