/*
 * Calls ChangeStatus on the city list each time the GUIMouseBehavor on the same object reports a
 * click.
 */
using UnityEngine;

[RequireComponent(typeof(GUIMouseBehavor))]
public class OnCityChange : MonoBehaviour
{
	private GUIMouseBehavor mouse;
	public GUICityList lst;
	
	void Start()
	{
		mouse = (GUIMouseBehavor)GetComponent(typeof(GUIMouseBehavor));
		mouse.clickEvent = new System.Threading.ThreadStart( Click );
	}
	
	private void Click()
	{
		lst.ChangeStatus();
	}
}
