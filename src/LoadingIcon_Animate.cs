/*
 * Switches a loading animation on and off through the Animator bool "enabled", and turns it off
 * whenever the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingIcon_Animate : MonoBehaviour
{
	public Image LoadingImage;
	public Animator Animator;

	public void StartAnimation()
	{
		Animator.SetBool("enabled", true);
	}

	public void StopAnimation()
	{
		Animator.SetBool("enabled", false);
	}

	/// <summary>
	/// Public entry point that runs the same stop as Unity's disable callback.
	/// </summary>
	public void OnDisabled()
	{
		OnDisable();
	}

	protected void OnDisable()
	{
		StopAnimation();
	}
}
