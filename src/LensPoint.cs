/*
 * Each frame, even in edit mode, places the object at fraction position along the line from point1
 * to point2; 0.5 gives the midpoint.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LensPoint : MonoBehaviour {
	public Transform point1;
	public Transform point2;
	public float position;
	public float sx;
	public float sy;
	public float sz;

	void Update () {
		if(point1!=null && point2!=null)
		gameObject.transform.position = point1.position+ (point2.position-point1.position)*position;
	}
}
