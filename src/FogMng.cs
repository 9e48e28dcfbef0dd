/*
 * Sets the colour of a fog material. setFog controls its visibility and alpha; setDayTime controls
 * its grey level.
 */
using UnityEngine;

public class FogMng : MonoBehaviour {

	public Material _fogMaterial;
	public GameObject _Fog;
	private Color _color;
	public float _denst = 0.5f;

	/// <summary>
	/// Both setters write to the same _color, so each one keeps the channels the other set.
	/// </summary>
	public void setFog(float strong){
		_Fog.SetActive (strong > 0);
		_color.a = strong*_denst;
		_fogMaterial.color = _color;
	}

	public void setDayTime(float time){
		// Grey runs from 0.7 at time 0 down to 0.2 at time 1.
		float grey = 0.7f - 0.5f*time;
		_color.r = grey;
		_color.g = grey;
		_color.b = grey;
		_fogMaterial.color = _color;
	}

	public void Start(){
		_color = new Color (0.7f, 0.7f, 0.7f, 0);
	}
}
