/*
 * Spreads one heat value over layered animations by a per-layer multiplier, so _layersMul needs an
 * entry for each layer.
 */
using UnityEngine;

public class HeatMng : MonoBehaviour {
	
	public AnimationChange[] _layers;
	public float[] _layersMul;
	public float _power = 0f;
	public float _speed = 0.05f;

	public void SetHeat(float heat){
		_speed = Mathf.Clamp(_speed, 0.05f, 5f);
		_power = Mathf.Clamp(heat, 0f, 1f);
		
		for(int i = 0; i < _layers.Length; i++){
			// Heat 0.5 with multiplier 2 and speed 0.05 gives speed 0.45 and blend 1.
			_layers[i]._speed =  _speed + _layersMul[i] / 5f;
			_layers[i]._blend = _power * _layersMul[i];
		}
	}
}
