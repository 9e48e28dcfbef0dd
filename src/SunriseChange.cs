/*
 * Fades two materials with time: each curve's value becomes the alpha over white. Start must run
 * first to cache the materials.
 */
using UnityEngine;

public class SunriseChange : MonoBehaviour {
	
	public AnimationCurve curveOfChange;
	public AnimationCurve curveOfChange_front;
	public Renderer front;

	private Material mat;
	private Material mat_front;

	// Use this for initialization
	void Start () {
		mat = GetComponent<Renderer>().material;
		mat_front = front.material;
	}

	public void setTime(float time){
		mat.color = new Color(1f, 1f, 1f, curveOfChange.Evaluate(time));
		mat_front.color = new Color (1f, 1f, 1f, curveOfChange_front.Evaluate (time));

	}

}
