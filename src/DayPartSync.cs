/*
 * Ties a SmoothMover and a ParallaxMove together in both directions. Mover motion drives the
 * parallax as a 0..1 fraction of the mover range. The parallax start event sets the mover target
 * from the parallax time, and its stop event snaps the mover to a stop point.
 */
using UnityEngine;
using System.Threading;

public class DayPartSync : MonoBehaviour 
{
	public SmoothMover _mover;
	public ParallaxMove _paralax;
	
	private void Start()
	{
		_mover._changeEvent = new ThreadStart(ChangeDayPart);
		_paralax.stopChangeEvent = new ThreadStart(StopChange);
		_paralax.changeEvent = new ThreadStart(StartChange);
	}
	
	private void ChangeDayPart()
	{
		// Converts the mover position to a fraction of its range: with min -5, max 5 and current 0
		// this gives 1 - 5/10 = 0.5.
		_paralax.changePos( 1 - (_mover.maxPos - _mover.currentPos)/( _mover.maxPos - _mover.minPos));
	}
	
	private void StartChange()
	{
		// This is the inverse mapping: a parallax time of 0.25 on a -5..5 range gives a target of
		// -2.5.
		_mover.targetPos = _mover.minPos + (_mover.maxPos - _mover.minPos) * _paralax.current_time;
	}
	
	private void StopChange()
	{
		_mover.stopDrug();
	}
}
