/*
 * Quadratic curve a·x² + b·x + c; with the defaults, f(2) = 7.
 */
using UnityEngine;

public class Hipotinuze : Function {

	public float a = 1;
	public float b = 1;
	public float c = 1;

	public override float f(float x){
		return a*x*x+b*x+c;
	}
}
