/*
 * Each click steps an integer setting through CountOfValues values, wrapping to 0, saves it, then
 * refreshes the view and the weather parameters.
 */
using UnityEngine;

[RequireComponent(typeof(GUIMouseBehavor))]
public class OnParametrChange : MonoBehaviour
{
	public IntValue val;
	public int CountOfValues;
	private GUIMouseBehavor mouse;
	
	void Start()
	{
		mouse = (GUIMouseBehavor)GetComponent(typeof(GUIMouseBehavor));
		mouse.clickEvent = new System.Threading.ThreadStart( Click );
	}
	
	private void Click()
	{
		int newValue = SettingsMng.instance().getInt(val);
		newValue++;
		// With CountOfValues 3 the setting goes 0→1→2→0.
		if(newValue >= CountOfValues)
		{
			newValue = 0;
		}
		SettingsMng.instance().setInt(val,newValue);
		MainThreadWorker.UpdateView();
		WeatherMng.SetupParams();
	}
}
