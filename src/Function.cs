/*
 * Base for a curve y = f(x) that MoveBehaviour follows.
 */
using UnityEngine;

public abstract class Function : MonoBehaviour {
	public abstract float f(float x);
}
