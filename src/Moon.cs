/*
 * Moves the moon by passing half of the given time to its mover.
 */
using UnityEngine;

public class Moon : MonoBehaviour {
	public MoveBehaviour _mover;
	public float _time;
	
	public void SetTime(float time)
	{
		_time=time;
		_mover.SetPos(time/2.0f);
	}
	
	public void UpdatePos()
	{
		SetTime(_time);	
	}
}
