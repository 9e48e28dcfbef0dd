using UnityEngine;

public class ShaderChanger : MonoBehaviour {

	public Material[] _materials;
	public Shader[] _shaders;
	private int _current;
	
	// Use this for initialization
	void Start () {
		_current = 0;
		Change ();
	}

	public string GetName() {
		if (_shaders [_current] == null) {
			return string.Empty;
		}
		return _shaders [_current].name;
	}

	/// <summary>
	/// Steps forward and wraps after index 11, so _shaders needs at least 12 entries. Start calls
	/// this, so index 1 is applied first.
	/// </summary>
	public void Change(){
		_current++;
		if (_current > 11) { // количество нужных мне шейдеров
			_current = 0;
		}
		foreach (Material m in _materials) {
			m.shader = _shaders [_current];
		}
	}

	// Update is called once per frame
	public void Update () {
	}
}
