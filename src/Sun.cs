using UnityEngine;

public class Sun : MonoBehaviour {
	public float _time;
	public MoveBehaviour _mover;

	void Update()
	{
		SetTime(_time);
	}
	
	/// <summary>
	/// The sun runs opposite to the moon. Time 0 gives mover position 1 and time 2 gives 0; time
	/// 0.5 gives 0.75.
	/// </summary>
	public void SetTime(float time)
	{
		_time=time;
		time=2.0f-time;
		_mover.SetPos(time/2.0f);
	}
}
