/*
 * Moves this object along the curve of a Function. SetPos maps a 0..1 phase onto part of the curve
 * and hides the renderer at either end unless told to show it there. Update applies the position
 * again and draws the curve in the scene view.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class MoveBehaviour : MonoBehaviour {

	public Function line;
	public float x1;
	public float x2;
	public bool showOnStart;
	public bool showOnStop;

	public float start_x;
	public float stop_x;

	public float dx;

	public bool isInvert;

	private float _pos;

	public void SetPos(float x){
		_pos = x;
		x += dx;
		// Wraps once. For example, x 0.9 with dx 0.2 gives 0.1.
		if (x > 1) x--;
		if (x < 0) x++;

		x -= start_x;
		// Normalises to the start_x..stop_x window. Continuing the example with a window of
		// 0..0.5, 0.1 becomes 0.2, and with x1 -5 and x2 5 the object is placed at x = -3.
		x /= (stop_x - start_x);
		x = Mathf.Clamp (x, 0, 1);
		if (x == 0) {
			renderer.enabled = showOnStart;
		} else
		if (x == 1) {
			renderer.enabled = showOnStop;
		} else {
			renderer.enabled = true;
		}
		x = x1 + (x2 - x1)*(x);
		float y = line.f(x);
		Vector3 pos = new Vector3(x,y, transform.position.z);
		// Only the x coordinate is mirrored; y was already taken from the curve at the unmirrored
		// x.
		if (isInvert) pos.x = -pos.x;
		this.transform.position = pos;
	}

	void Update () {
		SetPos(_pos);
		// Draws the curve as 100 segments without the mirroring.
		for (float x = 0; x < 1; x += 0.01f) {
			float m_x = x1 + (x2 - x1)*x;
			float m_x2 = x1 + (x2 - x1)*(x+0.01f);
			
			Debug.DrawLine(new Vector3(m_x, line.f(m_x)), new Vector3(m_x2, line.f(m_x2)), Color.red);
		}
	}
}
