using UnityEngine;

/// <summary>
/// A string file (XML of &lt;string name="key"&gt; entries) for one system language.
/// </summary>
[System.Serializable]
public class Language
{
    public SystemLanguage langName;
    public TextAsset xmlAsset;
}
