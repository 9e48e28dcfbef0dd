/*
 * Empty MonoBehaviour: Start and Update have no statements.
 */
using UnityEngine;

public class ParallaxCamera : MonoBehaviour
{
	private void Start ()
	{
	}
	
	private void Update ()
	{
	}
}
