/*
 * Menu action that asks the menu manager to switch to _menu, only when both are set.
 */
using UnityEngine;

public class gotoMenu : MenuAction {

	public MenuMng _mng;
	
	public Menu _menu;
	
	
	public override void Run ()
	{
        if (_mng != null && _menu != null)
        {
            _mng.GoToMenu(_menu);
        }
	}
}
