/*
 * Cycles one unit setting (speed, temperature or pressure, chosen by EnumName) through the strings
 * in SettingsParam. Start shows the stored unit and hooks the button click. Each click advances to
 * the next string, wrapping from the last to the first, parses it into the matching enum, saves it
 * through UserSettings and raises a UI refresh. The strings in SettingsParam must equal the enum
 * member names, because the same text is both shown and parsed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SettingsButton : MonoBehaviour {
    public List<string> SettingsParam;
    public Text Text;
    public string EnumName;

    /// <summary>
    /// Holds the shown value. It must match an entry of SettingsParam, since the next value is
    /// found by its position there.
    /// </summary>
    private string _currentText;

    Button button;

    public void Start() {
        // An EnumName outside the three cases leaves _currentText null.
        switch (EnumName) {
            case "SpeedUnit":
                _currentText = UserSettings.Instance.GetSpeedUnits().ToString();
                break;
            case "TemperatureUnit":
                _currentText = UserSettings.Instance.GetTemperatureUnits().ToString();
                break;
            case "PressureUnit":
                _currentText = UserSettings.Instance.GetPressureUnits().ToString();
                break;
        }

        Text.text = _currentText;

        button = GetComponent<Button>();
        button.onClick.AddListener(() => OnPressButton());
    }


    public void OnPressButton() {
        string nextValue = GetNextElement(_currentText);
        _currentText = nextValue;
        Text.text = _currentText;

        // Type.GetType is given a bare name, so it resolves only a type without a namespace in the
        // calling assembly or mscorlib.
        var type = System.Type.GetType(EnumName);
        switch (EnumName) {
            case "SpeedUnit":
                UserSettings.Instance.SetSpeedUnits(
                    (SpeedUnit)System.Enum.Parse(type, nextValue));
                break;
            case "TemperatureUnit":
                UserSettings.Instance.SetTemperatureUnits(
                    (TemperatureUnit)System.Enum.Parse(type, nextValue));
                break;
            case "PressureUnit":
                UserSettings.Instance.SetPreassureUnits(
                    (PressureUnit)System.Enum.Parse(type, nextValue));
                break;
        }


        GlobalEventSystem.Instance.OnUpdateUI_Call();
    }

    /// <summary>
    /// search in dictionary and get next element.
    /// if current element is <see>SettingsParam</see> last, get first element
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string GetNextElement(string str) {
        // A string not in the list gives null, which then blanks the label and reaches Enum.Parse.
        if (!SettingsParam.Contains(str)) {
            LogCollector.LogError("SettingsList not contains string" + str);
            return null;
        }

        int indexCurrentSetting = SettingsParam.IndexOf(str);
        // Example: with [A, B, C], "B" gives "C" and "C" wraps to "A". With duplicate entries,
        // IndexOf takes the first match.
        return str == SettingsParam.Last() ? SettingsParam.First() : SettingsParam[indexCurrentSetting + 1];
    }
}
