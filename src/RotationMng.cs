using UnityEngine;

/// <summary>
/// Applies changes in x_angle and y_angle as relative rotations, so the object always follows the
/// latest values.
/// </summary>
public class RotationMng : MonoBehaviour {

	public float x_angle;
	public float y_angle;
	
	private float start_x;
	private float start_y;
	private float a;

	void Start()
	{

	}
	
	void Update()
	{
		if(start_x != x_angle || start_y != y_angle)
		{
			gameObject.transform.Rotate(start_x - x_angle,0,0);
			a = start_y - y_angle;
			// RotateAround takes radians, so the degree difference is converted here.
			a= 3.1415927f * a / 180;
			gameObject.transform.RotateAround(Vector3.up,a);
			start_x = x_angle;
			start_y = y_angle;
		}
	}
	
}
