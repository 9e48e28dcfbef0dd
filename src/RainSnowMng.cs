/*
 * Eases rain and snow intensity toward the targets set by setRain and setSnow, then derives
 * particle emission, fog and darkening from the current values. Each Update moves a value with
 * SmoothDamp only while it differs from its target, and snaps it once it is within 0.01 so that
 * the work stops. When either value changed, fog and shadow are pushed to the DayTimeChanger and
 * the star material is dimmed to match.
 */
using UnityEngine;

public class RainSnowMng : MonoBehaviour {
	public GameObject _rain;
	public GameObject _snow;
	
	public ParticleEmitter _rainEmiter;
	public ParticleSystem _snowEmiterBig;
	public ParticleSystem _snowEmiterSmall;
	
	public DayTimeChanger _timeChanger;
	
	public GameObject _stars;
    private Color _color;	
    private Material _starMaterial;
	
	
	public float _shadowPower = 1.0f;
	public float _maxShadow =0.3f;
	public float _starShadowPower = 0.5f;
	
	
	private float _speedOfChange = 1.0f;
	
	private float _rainShadow;
	private float _snowShadow;
	
    private float _currentRain;
	private float _targetRain;
	
    private float _currentSnow;
	private float _targetSnow;
	
	private float _rainVelosity;
    private float _snowVelosity;

    public void Awake()
    {
        _starMaterial = _stars.renderer.material;
    }

	
	void ChangeShadow()
	{
		// The rain and snow shadows add up but are capped at _maxShadow. With the defaults, rain 1
		// gives a shadow of 1.0, capped to 0.3, so the stars get brightness 1 - 0.3 * 0.5 = 0.85.
		float shadow=_rainShadow+_snowShadow;
		if(shadow>_maxShadow)
		{
			shadow=_maxShadow;
		}
		
		_timeChanger.SetShadow(shadow);
		
		
		
		float starBrightness = 1.0f - shadow* _starShadowPower;
		
		_color=_starMaterial.color;
		_color.r=starBrightness;
		_color.g=starBrightness;
		_color.b=starBrightness;
		_starMaterial.color = _color;
	}

    void Update()
    {
				// Whichever branches run, fogTarget ends as the larger of rain * 0.5 and snow *
				// 0.3; for example, rain 0.4 and snow 1 give 0.3.
				float fogTarget = _currentRain*0.5f;
				
				bool changed=false;
				
				if(_currentRain!=_targetRain)
				{
						changed = true;
						
	                    _currentRain = Mathf.SmoothDamp (_currentRain, _targetRain, ref _rainVelosity, _speedOfChange);
	
	                    if (Mathf.Abs (_currentRain - _targetRain) < 0.01f)
	                    {
	                        _currentRain = _targetRain;
	                    }
	
	                    _rainEmiter.maxEmission = _currentRain * 4000.0f;
					
						_rainShadow=_currentRain*_shadowPower;
						
						fogTarget=Mathf.Max(_currentRain*0.5f, _currentSnow*0.3f);
 				}
				
				if(_currentSnow!=_targetSnow)
				{
						changed = true;
						
	                    _currentSnow = Mathf.SmoothDamp (_currentSnow, _targetSnow, ref _snowVelosity, _speedOfChange);
	
	                    if (Mathf.Abs (_currentSnow - _targetSnow) < 0.01f)
	                    {
	                        _currentSnow = _targetSnow;
	                    }
	
	                    _snowEmiterBig.emissionRate = _currentSnow * 200.0f;
	                    _snowEmiterSmall.emissionRate = _currentSnow * 800.0f;
						
						_snowShadow=_currentSnow*_shadowPower;
						
						float snowFog=_currentSnow*0.3f;
						if(snowFog>fogTarget)
						{
							fogTarget=snowFog;
						}
				}
						
				if(changed)
				{
					_timeChanger.SetFog(fogTarget);
					ChangeShadow();
				}
    }
    // Use this for initialization
    void Start()
    {
       
        // Emission starts at zero and both effect objects stay active, so what shows depends only
        // on the emission rates.
        _rainEmiter.maxEmission = 0;

        _snowEmiterBig.emissionRate = 0;
        _snowEmiterSmall.emissionRate = 0;

        _rain.SetActive(true);
        _snow.SetActive(true);
    }
	
	public void setRain(float strong)
	{
		_targetRain = strong;
	}
	public void setSnow(float strong)
	{
		_targetSnow = strong;
	}
}
