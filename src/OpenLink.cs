/*
 * Opens the URL in _link when its mouse element is clicked.
 */
using UnityEngine;

public class OpenLink : MonoBehaviour
{
	public string _link;
	public GUIMouseBehavor _mouse;

	void Start()
	{
		_mouse.clickEvent = onClick;
	}
	
	private void onClick()
	{
		Application.OpenURL(_link);
	}
}
