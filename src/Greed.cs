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
		float span = size * (elements.Length-1);
		float start = -span/2;
		foreach(GameObject element in elements)
		{
			element.transform.position = new Vector3(start,element.transform.position.y,element.transform.position.z);
			start += size;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
