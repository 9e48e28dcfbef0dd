/*
 * Holds two string tables for UI text. The default table is filled in Start from the XML asset
 * matching _defaultLanguage, and the local table is filled from the XML the activity returns
 * through Caller.GetLang. GetText checks the local table first and falls back to the default
 * value, and GetTranslate writes the two merged back out as resource XML.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class Localizator : MonoBehaviour {
    
	public SystemLanguage _defaultLanguage;
	public Language[] _lang;
	
    static Localizator instance = null;
    static string localLang = string.Empty;
    

    static Hashtable defaultTable = null;
    static Hashtable localTable = null;

	void Start () {
        localLang = Caller.GetLang();
        defaultTable = new Hashtable();
        defaultTable.Add("NONE", string.Empty);
        localTable = new Hashtable();
		foreach (var el in _lang)
		{
			if(el.langName == _defaultLanguage)
			{
				LoadLanguage(el.xmlAsset.text, true);
			}	
		}
		
	}
	
    public static void ReloadLang()
    {
        localLang = Caller.GetLang();
        LoadLanguage(localLang, false);
    }

    /// <summary>
    /// Reads every string element by its name attribute. With addNew, Hashtable.Add throws on a
    /// name already present; the other path needs localTable, which Start creates.
    /// </summary>
    private static void LoadLanguage(string xml, bool addNew)
    {
        if (xml != string.Empty && xml != null)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNodeList nodes = doc.GetElementsByTagName("string");

            foreach (XmlNode node in nodes)
            {
                string key = node.Attributes.GetNamedItem("name").Value;
                string val = node.InnerText;

                if (addNew)
                    defaultTable.Add(key, val);
                else
                    // A reload replaces the values of keys loaded before.
                    localTable[key] = val;
            }
        }
    }

    public static string GetText(StrMenu key)
    {
        return GetText(key.ToString());
    }
    
    public static string GetText(Str key)
    {
        return GetText(key.ToString());
    }
    
    public static string GetLangName()
    {
        return Application.systemLanguage.ToString();
    }

    /// <summary>
    /// Writes only keys from the default table, including the empty "NONE" entry. Hashtable order
    /// is not defined, so the entry order may vary.
    /// </summary>
    public static string GetTranslate()
    {
        string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<resources>\n";
        foreach (DictionaryEntry def in defaultTable)
        {
            string loc = (string)def.Value;
            if(localTable.ContainsKey(def.Key))
                loc = (string)localTable[def.Key];
            
            xml += "<string name=\"" + System.Security.SecurityElement.Escape((string)def.Key) + "\">" + System.Security.SecurityElement.Escape(loc) + "</string>\n";
        }
        xml += "</resources>";

        return xml;
    }

    /// <summary>
    /// Only keys known to the default table are translated; any other key is returned unchanged.
    /// </summary>
    static string GetText(string key)
    {
        if (key != null && defaultTable != null && defaultTable.ContainsKey(key))
        {
            if (localTable.ContainsKey(key))
                return (string)localTable[key];

            return (string)defaultTable[key];
        }
        return key.ToString();
    }
}
