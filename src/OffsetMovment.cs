/*
 * Scrolls one texture of the object's material by xSpeed and ySpeed units per second.
 */
using UnityEngine;

public class OffsetMovment : MonoBehaviour
{
    Material _Marterial;

    public string _TetureName = "_MainTex";

    Vector2 _offset = new Vector2(0, 0);

    public float xSpeed = 0.5f;
    public float ySpeed = 0.5f;

    // Use this for initialization
    void Start()
    {
        _Marterial = gameObject.renderer.material;
    }

    // Update is called once per frame
    void Update()
    {
        // Scrolling runs only while at least one speed is positive, and the offset keeps growing
        // without being wrapped back.
        if (xSpeed > 0 || ySpeed > 0)
        {
            _offset = _Marterial.GetTextureOffset(_TetureName);
            _offset.x += Time.deltaTime * xSpeed;
            _offset.y += Time.deltaTime * ySpeed;
            _Marterial.SetTextureOffset(_TetureName, _offset);
        }
    }
}
