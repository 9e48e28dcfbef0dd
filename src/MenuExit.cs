/*
 * Menu action that quits the application when run.
 */
using UnityEngine;

public class MenuExit : MenuAction {

	public override void Run ()
	{
		Application.Quit();
	}
}
