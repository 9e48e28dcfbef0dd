/*
 * Action that spins the clicked connector one full turn about x when run and calls ChangeParams
 * once at the halfway point, which subclasses override to change the shown value.
 */
using UnityEngine;

public class MenuChanger : MenuAction
{
	
	private bool change = false;
	private float pos = 1;
	private bool change_params = false;
	
	private float velosity = 0;
	
	private static float time = 0.2f;
	private static int count = 1;
	
	public override void Run()
	{
		change = true;
	}
	
	private Quaternion q;
	
	private float a;
	
	void Update()
	{
		
		if(change)
		{
			pos = 0;
			change = false;
			change_params = true;	
		}
		if(pos < 1)
		{
			
			pos = Mathf.SmoothDamp(pos,1,ref velosity, time);
			
			if(change_params && pos >= 0.5f)
			{
				change_params = false;
				ChangeParams();
			}
			// SmoothDamp only approaches 1, so snapping within 0.001 ends the animation.
			if(1 - pos < 0.001f)
			{
				pos = 1;
			}
            _connector._rotation.x_angle = pos * 360 * count;
		}
	}
	
	protected virtual void ChangeParams()
	{}
}
