using UnityEngine;

public class Flash : MonoBehaviour {

	public GameObject [] _flash;
	public GameObject _flashScreen;
	public Rect _positions;
	public bool _enabled;
	public bool _showFlashLayer = true;

	public DayTimeChanger _dayChangers;

	private float _wait;
	private float _flashTime;
	private Vector3 _curPosition;
	private int _curFlash = -1;

	// Use this for initialization
	void Start () {
		_curPosition = new Vector3 (0, 0, 0);
		_wait = Random.Range (0.1f, 3);
		_flashTime = Random.Range (0.1f, 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		// Cycle: wait, show one flash for _flashTime, hide it, then wait again. The first wait is
		// 0.1–3 s and later waits 0.1–1 s. The first flash lasts 0.1–0.3 s and later flashes
		// 0.05–0.1 s.
		if (_enabled) {
			if (_wait < 0) { // если мы ждем
				if (_curFlash == -1) { // если не ждем вспышку
					generateNewFlash();
				}
				if (_flashTime < 0) { // если вспышка выполнена
					generateNewTimes(); // ждем заново
				} else { 
					_flashTime -= Time.deltaTime;
				}
			} else {
				_wait -= Time.deltaTime;
			}
		}
	}

	private void generateNewFlash(){
		// The int overload excludes the max, so indexes run 0 to Length-1.
		_curFlash = Random.Range (0, _flash.Length);
		_curPosition.x = Random.Range (_positions.x, _positions.x + _positions.width);
		_curPosition.y = Random.Range (_positions.y, _positions.y + _positions.height);
		_curPosition.z = 0;
		_flash [_curFlash].transform.localPosition = _curPosition;
		_dayChangers.SetFlash(true);
		_flash [_curFlash].SetActive (true);
		if(_showFlashLayer)
			_flashScreen.SetActive(true);
	}

	private void generateNewTimes(){
		// The day changer is switched back before the flash object is hidden.
		_dayChangers.SetFlash(false);
		_flash [_curFlash].SetActive (false);
		_flashScreen.SetActive(false);
		_curFlash = -1;
		_wait = Random.Range (0.1f, 1);
		_flashTime = Random.Range (0.05f, 0.1f);
	}
}
