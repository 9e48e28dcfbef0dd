/*
 * Shows the preferences window with IMGUI: buttons toggle the FPS object, the mouse-rectangle
 * overlay and the cloud type, and sliders drive rain, snow, fog, heat and parallax speed through
 * their managers. Start and Resize size the window from the screen, then GenerateControls derives
 * every control width from that window width. Each slider value goes to its manager only when it
 * differs from the last one sent.
 */
using UnityEngine;

public class GUIPreferenceForm : GUIMouseBehavor {
	public GameObject _FPS;
	public Rect _fpsPos;
	public Rect _flarePos;
	
	public GUIMouseMng _MouseMng;
	
	public RainSnowMng _RainSnowMng;
	
	public Rect _rainPos;
	private Rect _rainScrollPos;
	private Rect _rainLabelPos;
	
	public Rect _snowPos;
	private Rect _snowScrollPos;
	private Rect _snowLabelPos;
	
	public Rect _dayPos;
	
	public FogMng _fogMng;
	public Rect _fogPos;
	private Rect _fogScrollPos;
	private Rect _fogLabelPos;
	
	public GUISkin _skin;
	public ShaderChanger _changer;
	public Rect _cloudBtn;
	
	public CloudMng _Cloud;
	public ParallaxMove _mover;
    public Rect _pralacsPos;
    private Rect _pralacsLabelPos;
    private Rect _pralacsScrollPos;
    public HeatMng _heatMng;
    public Rect _heatPos;
    private Rect _heatScrollPos;
    private Rect _heatLabelPos;
	public float _offset  = 40;
    /// <summary>
    /// Each _old* field holds the last value sent to its manager and is fed back into its slider,
    /// so managers are not called on every OnGUI pass.
    /// </summary>
    private float _oldPral = 1.0f;
    private float _oldSnow = -1;
    private float _oldRain = -1;
    private float _oldHeat = -1;
    private float _oldFog = -1;
    /// <summary>
    /// Landscape-left uses 40% of the screen width and other orientations 60%. Setting x to minus
    /// the width places the window just off the left edge.
    /// </summary>
    public override void Resize(ScreenOrientation orientation)
    {
        if (orientation == ScreenOrientation.LandscapeLeft)
        {
            position.width = Screen.width * 0.4f;
        }
        else
        {
            position.width = Screen.width * 0.6f;
        }
        position.height = Screen.height;
        position.x = -position.width;
        GenerateControls();
    }
	void Start()
	{
        
		// Only x, y and height are DPI-scaled here; widths are recomputed from the window width in
		// GenerateControls.
		_offset *= ScreenMng.GetDPI();
        position.width = Screen.width * 0.4f;
        position.height = Screen.height;
        position.x = -position.width;
		_fpsPos.x *= ScreenMng.GetDPI();
		_fpsPos.y *= ScreenMng.GetDPI();
		_fpsPos.height *= ScreenMng.GetDPI();
		_flarePos.x *= ScreenMng.GetDPI();
		_flarePos.y *= ScreenMng.GetDPI();
		_flarePos.height *= ScreenMng.GetDPI();
		_dayPos.x *= ScreenMng.GetDPI();
		_dayPos.y *= ScreenMng.GetDPI();
		_dayPos.height *= ScreenMng.GetDPI();
		
		_cloudBtn.x *= ScreenMng.GetDPI();
		_cloudBtn.y *= ScreenMng.GetDPI();
		_cloudBtn.height *= ScreenMng.GetDPI();
		
        position.width = Screen.width * 0.6f;
        GenerateControls();
	}
    private void GenerateControls()
    {
        // Button width leaves the same margin on both sides: window width minus twice the left
        // inset.
        _fpsPos.width = position.width - 2 * _fpsPos.x;
        _flarePos.width = position.width - 2 * _flarePos.x;

        GenerateLabel(_rainPos, ref _rainScrollPos, ref _rainLabelPos);
        GenerateLabel(_pralacsPos, ref _pralacsScrollPos, ref _pralacsLabelPos);
        GenerateLabel(_snowPos, ref _snowScrollPos, ref _snowLabelPos);

		_dayPos.width = position.width - 2 * _rainPos.x;
		
		_cloudBtn.width = position.width - 2 * _cloudBtn.x;
		
        GenerateLabel(_fogPos, ref _fogScrollPos, ref _fogLabelPos);
        GenerateLabel(_heatPos, ref _heatScrollPos, ref _heatLabelPos);
    }
    /// <summary>
    /// Splits a slider row, centred like the buttons, into its label (_offset wide) and the slider.
    /// </summary>
    private void GenerateLabel(Rect pos, ref Rect scrollPos, ref Rect labelPos)
    {
        labelPos = new Rect(pos.x, pos.y, _offset, pos.height);
        // With pos.x 10, _offset 40 and window width 300, the label is 40 wide at x 10 and the
        // slider runs from x 50 with width 240, ending at 290, which leaves a 10 margin on the
        // right.
        scrollPos = new Rect(pos.x + _offset, pos.y, position.width - 2 * pos.x - _offset, pos.height);
    }

	void OnGUI()
	{
		GUI.skin = _skin;
		// showPref is the window's content callback and draws all the controls inside this rect.
		GUI.Window(0, position, showPref,"Preference");
	}
	
	private void showPref(int id)
	{
		if(GUI.Button(_fpsPos,(!_FPS.activeSelf ? "Show" : "Hide") + " FPS"))
		{
			_FPS.SetActive(!_FPS.activeSelf);
		}
		if(GUI.Button(_flarePos,(!_MouseMng._showBloks ? "Show" : "Hide") + " mouse rect"))
		{
			_MouseMng._showBloks = !_MouseMng._showBloks;
		}
		if(GUI.Button(_cloudBtn,"Change cloud"))
		{
			_Cloud.ChangeType();
		}
		
		GUI.Label(_rainLabelPos,"Rain:");
        changeRain(GUI.HorizontalSlider(_rainScrollPos,_oldRain,0.0f,1.0f));
		
		
		
		GUI.Label(_snowLabelPos,"Snow:");
        changeSnow(GUI.HorizontalSlider(_snowScrollPos,_oldSnow,0.0f,1.0f));
		
        GUI.Label(_fogLabelPos,"Fog: ");
        changeFog(GUI.HorizontalSlider(_fogScrollPos,_oldFog,0.0f,1.0f));
		
        GUI.Label(_heatLabelPos,"Heat: ");
        changeHeat(GUI.HorizontalSlider(_heatScrollPos,_oldHeat,0.0f,1.0f));
		
        GUI.Label(_pralacsLabelPos,"Pralacs: ");
        // The parallax slider ranges from 0.5 to 5 and sets the mover's speed directly.
        changePral(GUI.HorizontalSlider(_pralacsScrollPos,_oldPral,0.5f,5.0f));
	}
	
    /// <summary>
    /// Because _oldPral starts at 1.0, _mover._speed is left as it is until the slider moves away
    /// from 1.
    /// </summary>
    private void changePral(float Pral)
    {
        if (_oldPral != Pral)
        {
            _mover._speed = Pral;
            _oldPral = Pral;
        }
    }
	private void changeSnow(float snow)
	{
        if (_oldSnow != snow)
        {
            _RainSnowMng.setSnow(snow);
            _oldSnow = snow;
        }
	}
	
	private void changeRain(float rain)
	{
        if (_oldRain != rain)
        {
            _RainSnowMng.setRain(rain);
            _oldRain = rain;
        }
	}
    private void changeHeat(float heat)
    {
        if (_oldHeat != heat)
        {
            _oldHeat = heat;
            _heatMng.SetHeat(heat);
        }
    }
    private void changeFog(float fog)
    {
        if (_oldFog != fog)
        {
            _oldFog = fog;
            _fogMng.setFog(fog);
        }
    }
}
