/*
 * Flips the menu manager's showMenu flag on each click; MenuMng animates the change.
 */
using UnityEngine;

public class ShowMenuChBx : MonoBehaviour {
	public MenuMng _menu;
	public GUIMouseBehavor _mouse;
	
	void Start()
	{
		_mouse.clickEvent = ShowHide;
	}
	
	private void ShowHide () {
		_menu.showMenu = !_menu.showMenu;
	}
}
