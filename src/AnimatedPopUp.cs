/*
 * Makes a pop-up show and hide by setting the Animator triggers Show and Hide, instead of
 * activating or deactivating its GameObject.
 */
using UnityEngine;

public class AnimatedPopUp : BaseUIPopUp
{
	private const string StartTriggerName = "Show";
	private const string HideTriggerName = "Hide";
	public Animator Animator;

	public virtual void OnShowPopUpAnimation()
	{
		Animator.SetTrigger(StartTriggerName);
	}

	public virtual void OnHidePopUpAnimation()
	{
		Animator.SetTrigger(HideTriggerName);
	}

	public override void OnShowPopup()
	{
		OnShowPopUpAnimation();
	}

	public override void OnHidePopup()
	{
		OnHidePopUpAnimation();
	}
}
