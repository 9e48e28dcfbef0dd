/*
 * Creates copies of a falling glass-drop prefab. Each copy gets its own camera render texture and
 * material, and DropMng switches emission on or off for the template and every copy together.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropMng : MonoBehaviour {
	public GameObject _parent;
	public GameObject _mash;
	private Camera _camera;
	public Material _mat;
	public RenderTexture _tex;
	public int copys = 1;

	private List<GlassDrop> _lst;

	private bool needToEmit = false;
	
	// Use this for initialization
	void Start () {
		_lst = new List<GlassDrop> ();
		_lst.Add ((GlassDrop) _mash.GetComponent ("GlassDrop"));
		// At least one copy is always made.
		if (copys<1) copys =1;
		for (int i = 0; i < copys; i++) {
			GameObject dropCopy = Instantiate(_mash);
			_lst.Add ((GlassDrop) dropCopy.GetComponent ("GlassDrop"));
			dropCopy.transform.parent = _parent.transform;
			// A separate texture and material for each copy keep the copies' cameras from drawing
			// into a shared target.
			RenderTexture nTex = Instantiate(_tex);
			Material nMat = Instantiate(_mat);
			_camera = dropCopy.GetComponentInChildren<Camera>();
			_camera.targetTexture = nTex;
			nMat.mainTexture = nTex;
			dropCopy.renderer.material = nMat;
		}
		// Applies any SetEmition call made before Start, because the list did not exist until now.
		SetEmition (needToEmit);
	}

	public void SetEmition(bool emit){
		needToEmit = emit;
		// Before Start the list is null, so the flag is only stored.
		if (_lst != null) {
			foreach (GlassDrop gl in _lst) {
				if (emit) {
					gl.StartEmit ();
				} else {
					gl.StopEmit ();
				}
			}
		}
	}
}
