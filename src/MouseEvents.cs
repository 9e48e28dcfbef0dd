/*
 * Lets the user drag an object with the mouse; all the other handlers are empty.
 */
using UnityEngine;

public class MouseEvents : MonoBehaviour {
    public int mul = 50;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnMouseEnter()
    {

    }
    void OnMouseExit()
    {

    }


    void OnMouseDrag()
    {
        // Moves by the pixel change since the last event divided by mul; a 100-pixel drag with mul
        // 50 moves 2 units.
        Vector3 delta = new Vector3(Input.mousePosition.x - _startPos.x, Input.mousePosition.y - _startPos.y, 0);

        transform.Translate(delta / mul);

        _startPos = Input.mousePosition;
    }
    void OnMouseOver()
    {

    }

    Vector3 _startPos = new Vector3(0, 0, 0);
    void OnMouseDown()
    {
        _startPos = Input.mousePosition;
    }

    void OnMouseUp()
    {

    }
}
