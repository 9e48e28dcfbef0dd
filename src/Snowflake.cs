/*
 * Moves the flake by wind and speed, each scaled by a random factor within plus or minus rnd. The
 * flake is destroyed below y = -4 or when it leaves view.
 */
using UnityEngine;

public class Snowflake : MonoBehaviour {

	float x;
	float y;
	public float wind=0.5f;
	public float speed =-2.0f;
	public float rotationSpeed= 1.0f;
	public float rnd=0.2f;
	
	void Start () {
		x = wind*Random.Range(1.0f-rnd,1.0f+rnd);
		y = speed*Random.Range(1.0f-rnd,1.0f+rnd);
	}
	
	// Update is called once per frame
	void Update () {
		float deltaTime = Time.deltaTime;
		transform.Translate(x*deltaTime,y*deltaTime,0);
		if(transform.position.y<-4)
		{
			Destroy(gameObject);
		}
	}
	
	void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
}
