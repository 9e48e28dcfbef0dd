/*
 * Animates a material's main texture offset, scale and alpha from a position _pos. UpdateUV
 * advances _pos and wraps it within 0 to 1, calling Generate at each wrap to pick a new random x
 * start.
 */
using UnityEngine;
public class UV_Cloud_Manupulator
{
	private Material _Marterial;
	 
	public float mainDirection;
	
	public Vector2 x_start;
	public float dx;
	public float dy;
	public float dys;
	
	private float _pos;
	
	public float x_offset;
	
	private float dx_offset;
	
	private float x_scale;
	private float y_scale;
	
	public Color _color;
	
	private string _TetureName = "_MainTex";
	
	private Vector2 _offset = new Vector2(0,0);
	private Vector2 _scale = new Vector2(0,0);
	
	public float da = 1.0f;
	public float alfa_changes = 1.0f;

	public UV_Cloud_Manupulator(Material mat,float pos)
	{
		_pos = pos;

		_Marterial = mat;
		x_offset=_Marterial.GetTextureOffset(_TetureName).x;
		y_scale = _Marterial.GetTextureScale(_TetureName).y;
		x_scale = _Marterial.GetTextureScale(_TetureName).x;
	}
	 
	public void Generate()
	{
		dx_offset= Random.Range(x_start.x,x_start.y);
		dx =mainDirection+ Random.Range(0.2f,0.2f);

	}	
	
	public void UpdateUV(float deltaPos)
	{
		
		_pos+=deltaPos;
		if(_pos>1.0f)
		{
			_pos--;
			Generate();
			
		}
		if(_pos<0)
		{
			_pos++;
			Generate();
		}
		// The offset moves by _pos * dx, in the reverse direction when the starting texture offset
		// is positive. Alpha rises with _pos, so _pos 0.5 with da and alfa_changes at 1 gives
		// alpha 0.5.
		_offset.x=dx_offset+x_offset+_pos*dx*(x_offset>0?-1:1);
		_offset.y =  _pos*dy;
		_Marterial.SetTextureOffset(_TetureName,_offset);
		
		_scale.x = x_scale;
		_scale.y =y_scale+ _pos*dys;
		_Marterial.SetTextureScale(_TetureName,_scale);
		
		_color.a = _pos*alfa_changes*da;
		_Marterial.color=_color;
	}
}
