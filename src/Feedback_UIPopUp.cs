/*
 * Feedback pop-up with a star rating and a message box, which mails the rating, license type,
 * message and collected log. It starts at zero scale. Showing activates it and scales it to full
 * size over 0.15 s. Hiding scales it back to zero and clears the sent notice, but leaves the
 * object active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Feedback_UIPopUp : BaseUIPopUp
{
	public Image[] RatingStars;
	public InputField MessageBodyInput;
	public int Rating;
	public Button SendButton;

	public Sprite EnabledStar;
	public Sprite DisabledStar;

	public Text MessageSent;

	protected void Start()
	{
		transform.localScale = Vector3.zero;
		MessageBodyInput.onValueChanged.AddListener((a) => OnInputChanged());
	}

	private void OnInputChanged()
	{
		// Send becomes clickable only once the message has at least two characters; until the
		// first edit it keeps its inspector state.
		SendButton.interactable = MessageBodyInput.text.Length > 1;
	}

	/// <summary>
	/// Handles the UI Change in the stars
	/// </summary>
	public void OnChangeRating(int newRating)
	{
		Rating = newRating;

		// Stars whose index is below the rating get the enabled sprite: a rating of 3 with five
		// stars lights the first three, and 0 lights none.
		for (int i = 0; i < RatingStars.Length; i++)
		{
			RatingStars[i].sprite = i < Rating ? EnabledStar : DisabledStar;
		}
	}

	public void OnSendPressed()
	{
		iTween.PunchScale(SendButton.gameObject, new Vector3(-0.2f, -0.2f, -0.2f), 0.3f);
		iTween.PunchPosition(SendButton.gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.3f);
		// The body comes from WriteMessage, so it reflects the rating and text at the moment of
		// pressing.
		MailSender.SendFeedBackMail("User Feedback", WriteMessage());
		MessageSent.enabled = true;
	}

	/// <summary>
	/// General purpouse write message method
	/// </summary>
	public string WriteMessage()
	{
		return string.Format("\nRating: {0}\n\nLicense: {1}\n\n{2}\n\n________________________\n{3}",
			Rating, MonoSingleton<LicenseManager>.Instance.LicenseType, MessageBodyInput.text, LogCollector.FullLog);
	}

	public override void OnShowPopup()
	{
		base.OnShowPopup();
		iTween.ScaleTo(gameObject, iTween.Hash(
			"scale", new Vector3(1.0f, 1.0f, 1.0f),
			"time", 0.15f,
			"easetype", iTween.EaseType.linear));
	}

	public override void OnHidePopup()
	{
		MessageSent.enabled = false;
		iTween.ScaleTo(gameObject, iTween.Hash(
			"scale", new Vector3(0.0f, 0.0f, 0.0f),
			"time", 0.15f,
			"easetype", iTween.EaseType.linear));
	}
}
