/*
 * One menu entry (name, value, icon, action); on Awake it registers itself as its action's parent.
 */
using UnityEngine;

public class MyMenuItem : MonoBehaviour
{
	public StrMenu nameVal;
	public StrMenu val;
	public Material icon;
	public MenuAction action;
	
	void Awake()
	{
		if(action != null)
			action.SetParrent(this);
	}
	
	public void PrepareMenu()
	{
		if(action != null)
			action.Prepare();
	}
}
