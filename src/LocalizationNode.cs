/*
 * Sets a UI Text to the localized string for its key on Awake or for any key passed later; SetText
 * links the Text on this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationNode : MonoBehaviour
{

	public Text Text;
    public string localizationKey;

    public void Awake()
    {
        UpdateLocalizationNode(localizationKey);
    }

    public void UpdateLocalizationNode(string key)
    {
        Text.text = MonoSingleton<LocalizationWeather>.Instance.GetTextByString(key);
    }

    [ContextMenu("SetText")]
    public void SetText()
    {
        Text = GetComponent<Text>();
    }
}
