/*
 * By default, showing and hiding a pop-up toggle its GameObject active; subclasses may override
 * either step.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BaseUIPopUp : MonoBehaviour 
{
	public Button BackButton;

	public virtual void OnShowPopup()
	{
		gameObject.SetActive(true);
	}

	public virtual void OnHidePopup()
	{
		gameObject.SetActive(false);
	}
}
