/*
 * Search box with a clear button that stays at zero scale while the field is empty. The button
 * scales to full size over 0.5 s once there is text, and back to zero when the text is emptied.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindLocation_InputField : MonoBehaviour
{
	public InputField InputField;
	public Button ClearTextButton;
	
	public void Start()
	{
		ClearTextButton.onClick.AddListener(() => ClearText());
		InputField.onValueChanged.AddListener((a) => OnValueChanged());

		ClearTextButton.transform.localScale = Vector3.zero;
	}

	public void OnValueChanged()
	{
		var targetScale = InputField.text.Length > 0 ? new Vector3(1.0f, 1.0f, 1.0f) : new Vector3(0, 0, 0.0f);
		iTween.ScaleTo(ClearTextButton.gameObject, targetScale, 0.5f);
	}

	public void ClearText()
	{
		// Setting the text raises onValueChanged, so the clear button shrinks away.
		InputField.text = string.Empty;
	}

	public string GetInputText()
	{
		return InputField.text;
	}

	public void AddListenedOnDoneEdit(UnityEngine.Events.UnityAction action)
	{
		// The entered string is dropped, so the action is called with no argument.
		InputField.onEndEdit.AddListener((a) => action.Invoke());
	}
}
