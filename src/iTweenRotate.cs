/*
 * Rotate uses iTween to add Rotation to the GameObject's current rotation over Duration seconds.
 */
using UnityEngine;

public class iTweenRotate : MonoBehaviour 
{
	public Vector3 Rotation;
	public float Duration;

	public void Rotate()
	{
		iTween.RotateAdd(gameObject, Rotation, Duration);
	}
}
