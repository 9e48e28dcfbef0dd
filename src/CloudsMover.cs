/*
 * Moves one cloud layer by driving a set of UV_Cloud_Manupulator helpers, one for each material in
 * a range on this object's renderer. Start builds and seeds them. Each later call to UpdateClouds
 * pushes the current motion, colour and alpha values into them and advances their UVs.
 */
using UnityEngine;

public class CloudsMover : MonoBehaviour {

	public UV_Cloud_Manupulator [] _manipulators;
	public int start_material;
	public int stop_material;
	public float dy;
	public float da;
	public float dys;
	public float dx;
	public Color _color;
	public float _speed = 1.0f;
	public Vector2 _StartPosition;
	public float alfa = 1;

	// Use this for initialization
	void Start () {
		// The material range is inclusive. For example, start 2 and stop 4 gives 3 manipulators.
		_manipulators = new UV_Cloud_Manupulator[stop_material - start_material + 1];
		for (int i = 0; i <= stop_material - start_material; i++) {
			// Each layer's phase is spaced evenly by its position and then jittered by ±0.2. With
			// 3 layers the base phases are 0, 0.333 and 0.667.
			_manipulators [i] = new UV_Cloud_Manupulator(renderer.materials [i + start_material], (1.0f * i / (stop_material - start_material + 1))+Random.Range (-0.2f,0.2f));
			_manipulators [i].x_start = _StartPosition;
			_manipulators[i].dy = dy;
			_manipulators[i].dys = dys;
			_manipulators[i].da = da;
			_manipulators[i].mainDirection = dx;
			_manipulators[i].Generate();
		}

	}
	public void UpdateClouds (float gloabalSpeed){
		// This clamp is what lets CloudMng push alfa below 0 or above 1 and have it settle at the
		// limit.
		alfa = Mathf.Clamp (alfa, 0, 1);
		// Every parameter is copied again on each call, so changes made to this mover reach all
		// its layers on the next update.
		foreach (UV_Cloud_Manupulator cm in _manipulators) {
			cm.dy = dy;
			cm.dys = dys;
			cm.da = da;
			cm.alfa_changes = alfa;
			cm.mainDirection = dx;
			cm._color = _color;
			cm.UpdateUV(gloabalSpeed*_speed*Time.deltaTime);
		}
	}
}
