/*
 * Passes each new stop-point index to the weather updater as the selected day.
 */
using UnityEngine;

public class DayCangeListner : IChangeListner 
{
	public WeatherUpdater upd;
	
	public override void onPositionChange (int newPos)
	{
		upd.SetDay(newPos);
	}
}
