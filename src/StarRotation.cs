using UnityEngine;

public class StarRotation : MonoBehaviour
{
	public float speed = 10;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Local z axis, degrees per second: speed 10 at 60 fps turns ~0.17° per frame.
		transform.Rotate (Vector3.forward,speed*Time.deltaTime);
	}
}
