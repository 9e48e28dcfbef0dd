/*
 * Quits the application when its mouse element reports a click.
 */
using UnityEngine;

public class MenuExitBtn : MonoBehaviour {
	
	public GUIMouseBehavor _mouse;
	
	void Start()
	{
		_mouse.clickEvent = Exit;
	}
	
	private void Exit()
	{
		Application.Quit();
	}
}
