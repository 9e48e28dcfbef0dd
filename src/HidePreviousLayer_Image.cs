using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Used to hide previous UI layers, acts like a curtain 
/// </summary>
public class HidePreviousLayer_Image : MonoBehaviour
{
	public Image HideImage;
	public float ShowAlphaValue;

	/// <summary>
	/// When you press on the background thing to hide the preivous UI screen, (prevows pressing on another button)
	/// </summary>
	public void SwitchImage(bool switchParam)
	{
		var alphaValue = switchParam ? ShowAlphaValue : 0.0f;

		// While shown, the image catches raycasts and blocks clicks on the layers behind it.
		HideImage.raycastTarget = switchParam;
		// Stops any running fade so only one fade drives the alpha.
		StopAllCoroutines();
		StartCoroutine(FadeImage(alphaValue));
	}

	public IEnumerator FadeImage(float alphaValue)
	{
		var startColor = HideImage.color;
		var startTime = Time.time;

		// Fades over one second and ends within 0.01 of the target alpha; only alpha changes, and
		// RGB is kept.
		while (Math.Abs(HideImage.color.a - alphaValue) > 0.01f)
		{
			var color = HideImage.color;
			HideImage.color = Color.Lerp(startColor, new Color(color.r, color.g, color.b, alphaValue), Time.time - startTime);
			yield return new WaitForEndOfFrame();
		}
	}
}
