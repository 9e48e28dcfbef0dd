using UnityEngine;

/// <summary>
/// Lines elements up along x, size apart and centred on zero; y and z are left as they are.
/// </summary>
public class Greed : MonoBehaviour {
	public GameObject[] elements;
	public float size;
	// Use this for initialization
	void Start () {
		// Three elements with size 2 span 4, giving x positions -2, 0 and 2.
		float f = size * (elements.Length-1);
		float start = -f/2;
		foreach(GameObject obj in elements)
		{
			obj.transform.position = new Vector3(start,obj.transform.position.y,obj.transform.position.z);
			start += size;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
