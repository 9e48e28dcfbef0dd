/*
 * Pairs a button with its value label, both assigned in the inspector, exposes them read-only and
 * adds a setter for the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValueButton : MonoBehaviour
{
    [SerializeField]
    protected Text _value;

    [SerializeField]
    protected Button _button;

    public Text Value
    {
        get { return _value; }
    }

    public Button Button
    {
        get { return _button; }
    }

    public void SetValueText(string text)
    {
        Value.text = text;
    }
}
