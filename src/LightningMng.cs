using UnityEngine;

/// <summary>
/// Loops a lightning cycle: wait a random delay, show a bolt with a flash for a random length, then
/// pick a new bolt.
/// </summary>
public class LightningMng : MonoBehaviour {
	public bool _isLight;
	public bool _isLightning;
	public Texture2D[] _lightnings;
	public Vector2 _textureSize;
	public Rect _position;
	public Vector2 _delay;
	public Vector2 _lenght;
	public GameObject _lightningPlane;
	public DayTimeChanger _dayTime;
	
	private float boltSize;
	
	private Vector3 sizeVec;
	private Vector3 posVec;
	
	private float delayLeft;
	private float lengthLeft;
	
	// Use this for initialization
	void Start ()
	{
		// Only x and y are randomised later; z keeps the plane's authored depth.
		sizeVec= new Vector3(0.0f,0.0f,0.0f);
		posVec=new Vector3(0.0f,0.0f,_lightningPlane.transform.localPosition.z);
	}
	
	/// <summary>
	/// Hides the current bolt and sets up the next one: delay, duration, texture, square size and
	/// position inside _position.
	/// </summary>
	private void Generate()
	{
		_dayTime.SetFlash(false);
		_lightningPlane.SetActive(false);
		_isLight=false;
	
		// _delay and _lenght hold (min, max) ranges in seconds.
		delayLeft=Random.Range(_delay.x,_delay.y);
		lengthLeft=Random.Range(_lenght.x,_lenght.y);
		
		_lightningPlane.renderer.material.mainTexture=_lightnings[Random.Range(0,_lightnings.Length)];
		
		
		// The same value is used for x and y so the bolt texture is never stretched.
		boltSize=Random.Range(_textureSize.x,_textureSize.y);
		
		sizeVec.x=boltSize;
		sizeVec.y=boltSize;
		
		_lightningPlane.transform.localScale=sizeVec;
		
		posVec.x=Random.Range(_position.x,_position.xMax);
		posVec.y=Random.Range(_position.y,_position.yMax);
		
		_lightningPlane.transform.localPosition=posVec;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// delayLeft starts at 0, so the first frame goes straight to the length branch, which runs
		// out at once and calls Generate.
		if(_isLightning)
		{
			// Delay phase: the bolt is hidden until delayLeft reaches zero, then it is shown along
			// with the flash.
			if(delayLeft>0.0f)
			{
				delayLeft-=Time.deltaTime;
				if(delayLeft<=0.0f)
				{
					_lightningPlane.SetActive(true);
					_dayTime.SetFlash(true);
					_isLight=true;
				}
			}
			else
			{
				// Show phase: once the length runs out, Generate hides the bolt and starts a new
				// delay.
				lengthLeft-=Time.deltaTime;
				if(lengthLeft<0.0f)
				{
					Generate();
				}
			}
		}
		else
		{
			// SetFlash(false) is only sent if a bolt was visible, so an idle storm does not reset
			// the flash every frame.
			if(_lightningPlane.activeSelf)
			{
				_dayTime.SetFlash(false);
			}
			_lightningPlane.SetActive(false);
		}
	

	}
}
