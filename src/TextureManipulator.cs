/*
 * Each frame, copies its offset, scale and alpha fields into one texture slot of one material on
 * this object. Changing the fields animates the texture.
 */
using UnityEngine;

public class TextureManipulator : MonoBehaviour {

	public Material _Marterial;
	public string _TetureName = "_MainTex";
	public int number;
	public float x_offset;
	public float y_offset;
	public float x_s;
	public float y_s;
	public float alfa = 1;

	private Vector2 _offset = new Vector2 (0, 0);
	/// <summary>
	/// Zero scale until the first Update assigns the fields.
	/// </summary>
	private Vector2 _scale = new Vector2 (0, 0);
	
	// Use this for initialization
	void Start () {
		// Selects the material by index; number must be a valid index into the renderer's
		// materials.
		_Marterial = gameObject.renderer.materials[number];
	}
	
	// Update is called once per frame
	void Update () {


		_offset = new Vector2 (x_offset, y_offset);

		_Marterial.SetTextureOffset (_TetureName, _offset);
		
		_scale = new Vector2 (x_s, y_s);
		_Marterial.SetTextureScale (_TetureName, _scale);

		// Only alpha changes; the existing RGB is kept.
		_Marterial.color = new Color (_Marterial.color.r, _Marterial.color.g, _Marterial.color.b, alfa);
	}



}
