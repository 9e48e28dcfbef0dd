/*
 * Menu item whose Run opens the city search form instead of spinning.
 */
using UnityEngine;

public class MenuSearchCity : MenuChanger
{
	public override void Run ()
	{
		SelectCity.ShowForm();	
	}
}
