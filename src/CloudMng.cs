/*
 * Drives a layered cloud sky. Each frame, Update tints the cloud layers darker as dayTime falls
 * and fades in the one layer chosen by typeIndex while fading out the others. ChangeType and
 * SetClouds are the entry points that change typeIndex and the lightning flag. The object switches
 * itself off once no clouds are wanted and every layer has faded out.
 */
using UnityEngine;

public class CloudMng : MonoBehaviour {

	public CloudType _type;
	public float _speed = 0.5f;
	public float _direction = 0.2f;

	/// <summary>
	/// Update reads entries 0 to 2 only, so this needs at least three layers: light, medium and
	/// storm in that order.
	/// </summary>
	public CloudsMover [] _clouds;

	public float changeTime = 0;

	public bool isLightning = false;

	public float dayTime = 1;
	public float darkPower = 0.5f;

	public float speedOfHiding = 0.5f;

	private Color _color;

	public LightningMng _lightning;

	private bool hasChanged = false;

	/// <summary>
	/// 0 means no clouds; 1 to 3 select the layer at _clouds[typeIndex-1].
	/// </summary>
	public int typeIndex = 0;

	private CloudType [] _types = new CloudType[4];

	// Use this for initialization
	void Start () {
		_color = new Color ();
		_types [0] = CloudType.none;
		_types [1] = CloudType.light;
		_types [2] = CloudType.medium;
		_types [3] = CloudType.storm;
	}
	
	// Update is called once per frame
	void Update () {
		dayTime = Mathf.Clamp (dayTime, 0, 1);

		// Blue darkens least, so night clouds lean blue. For example, with darkPower 0.5 and
		// dayTime 0 the tint is (0.6, 0.65, 0.7).
		_color.r = 1-darkPower*(1-dayTime)*0.8f;
		_color.g = 1-darkPower*(1-dayTime)*0.7f;
		_color.b = 1-darkPower*(1-dayTime)*0.6f;


		hasChanged = false;
		for (int i = 0; i < 3; i++) {
			_clouds[i].dx = _direction;
			// A layer that is not selected keeps fading only while its alpha is above zero.
			// CloudsMover.UpdateClouds clamps alpha into 0..1, so a fading layer settles at
			// exactly 0 and then stops being updated.
			if (_clouds[i].alfa != 0 && typeIndex-1 != i) {
				_clouds[i].alfa -= Time.deltaTime*speedOfHiding; 
				_clouds[i]._color = _color;
				_clouds[i].UpdateClouds (_speed);
				hasChanged = true;
			}
			if (typeIndex-1 == i) {
				_clouds[i].alfa += Time.deltaTime*speedOfHiding;
				_clouds[i]._color = _color;
				_clouds[i].UpdateClouds (_speed);
			}
		}

		// The object deactivates only when no layer is selected and nothing faded on this frame,
		// so the fade-out finishes before it goes.
		if (typeIndex == 0 && !hasChanged) {
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Steps 0→1→2→3, then 3 with lightning, then back to 0 with lightning off.
	/// </summary>
	public void ChangeType(){
		typeIndex ++;
		if (typeIndex == 4) {
			if (_lightning._isLightning) {
				typeIndex = 0;
				_lightning._isLightning = false;
			} else {
				_lightning._isLightning = true;
				typeIndex --;
			}
		} else {
			gameObject.SetActive (true);
		}
		// _types is filled in Start, so this lookup relies on Start having run.
		_type = _types [typeIndex];
	}

	/// <summary>
	/// Any type other than light, medium or storm maps to index 0.
	/// </summary>
	public void SetClouds(CloudType type, bool isLightning){
		_lightning._isLightning = isLightning;
		_type = type;
		typeIndex = 0;
		if (type == CloudType.light) 
			typeIndex = 1;
		if (type == CloudType.medium) 
			typeIndex = 2;
		if (type == CloudType.storm) 
			typeIndex = 3;
		gameObject.SetActive (true);
	}

}
