/*
 * Passes each new stop-point index to the weather updater as the selected time.
 */
using UnityEngine;

public class TimeChangeListner : IChangeListner 
{
	public WeatherUpdater upd;
	
	public override void onPositionChange (int newPos)
	{
		upd.SetTime(newPos);
	}
}
