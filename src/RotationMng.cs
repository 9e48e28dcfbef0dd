/*
 * Applies target angles incrementally: each frame that x_angle or y_angle changes, it rotates by
 * the difference from the last applied angles.
 */
using UnityEngine;

public class RotationMng : MonoBehaviour {

	public float x_angle;
	public float y_angle;
	
	private float applied_x;
	private float applied_y;
	private float delta_y;

	void Start()
	{

	}
	
	void Update()
	{
		if(applied_x != x_angle || applied_y != y_angle)
		{
			gameObject.transform.Rotate(applied_x - x_angle,0,0);
			delta_y = applied_y - y_angle;
			// The y difference is converted from degrees to radians for RotateAround.
			delta_y= Mathf.PI * delta_y / 180;
			gameObject.transform.RotateAround(Vector3.up,delta_y);
			applied_x = x_angle;
			applied_y = y_angle;
		}
	}
	
}
