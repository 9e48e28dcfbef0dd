using UnityEngine;

public class Linear : Function {

	public float a = 1;
	public float b = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override float f (float x)
	{
		// Straight line; the defaults give x + 1.
		return a*x+b;
	}

}
