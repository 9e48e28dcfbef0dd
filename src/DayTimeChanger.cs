/*
 * Turns a day time in 0..1 into scene lighting: the value rises from 0 to 1 toward 0.5 and falls
 * back, then drives sky brightness, star alpha, rain alpha, layer shader light and cloud day time.
 * Sun, moon and lens get their own positions from the time. Flash, shadow and fog setters change
 * state that takes effect on the next SetDayTime, so each setter except SetFog reapplies the last
 * time.
 */
using UnityEngine;

public class DayTimeChanger : MonoBehaviour {
	
	public float _layerChange = 0.15f;
	public float _starTime = 0.7f;
	public GameObject _stars;
	private Material _starMaterial;
	
	public Material _skyMaterial;
	
	public Sun _sun;
	public Moon _moon;
	public CloudMng _cloud;
	
	public Material _rainMaterial;
	private Color _rainColor;
	
	public LayerMng _layerMng;
	
	public DayLenseChanger _lens;
	
	private float _lastTime = 0.3f;
	private float _lastMul = -1;
	
	private ShaderParam _param = new ShaderParam();
	
	private bool _flash = false;
	public float _maxShadow = 0.3f;
	private float _shadow = 0;

	// Use this for initialization
	void Start () {
		_starMaterial = _stars.renderer.material;
		_rainColor = _rainMaterial.color;
	}
	
	void Update () {
		// _lastMul starts at -1, so the first Update always applies the stored time.
		if(_lastMul != _layerChange){
			_lastMul = _layerChange;
			SetDayTime(_lastTime);
		}
	}
	
	public void SetFlash (bool flash){
		_flash = flash;
		SetDayTime(_lastTime);
	}
	
	public void SetShadow(float shadow){
		_shadow = Mathf.Clamp(shadow, 0f, _maxShadow);
		SetDayTime(_lastTime);
	}
	
	public void SetDayTime(float time){
		// Wraps time into 0..1; 1.25 becomes 0.25, and exactly 1 stays 1.
		while(time > 1f){
			time--;
		}
		while(time < 0){
			time++;
		}
		// Time 0.25 gives mul 0.5 and light 0.5; time 0.45 gives mul 0.9 and, with _starTime 0.7,
		// star alpha (0.9 - 0.7) / 0.3 ≈ 0.67.
		float mul = time*2;
		if(time > 0.5f){
			mul = 2 - mul;
		}

		_moon.SetTime((2 - time*2));
		if(time < 0.5f){
			_sun.SetTime(time*2);
			_lens.UpdateDayPos(time*2);
		}else{
			_sun.SetTime(time*2);
			_lens.UpdateDayPos(1f);
		}
		_rainColor.a = 0.7f - 0.4f*mul;
		_rainMaterial.color = _rainColor;
		
		
		_lastTime = time;
		// A flash forces full light, but the shadow floor still applies and stars keep their last
		// state.
		if(_flash){mul = 0f;}
		if(mul < _shadow){
			mul = _shadow;
		}
    	float light = 1f - mul;
		_skyMaterial.color = new Color(light, light, light);
    	float star = 0f;
    	if(!_flash){
	    	if(mul > _starTime){
	    		star = (mul - _starTime)/(1f - _starTime);
	    	}
	    	_stars.SetActive(star > 0);
	    	_starMaterial.color = new Color(_starMaterial.color.r, _starMaterial.color.g, _starMaterial.color.b, star);
    	}
		if(_layerMng != null){
			_param.light = light;
			_param.gray = 1f - light;
			_layerMng.SetShaderParam(_param);
		}
		
		_cloud.dayTime = 1f - mul;
	}
	
	public void SetFog(float fog){
		_param.fog = fog;
	}
}
