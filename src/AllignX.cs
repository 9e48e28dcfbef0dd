/*
 * At start, shifts an off-centre object sideways by an amount taken from the screen aspect,
 * mirrored for the left and right sides.
 */
using UnityEngine;

public class AllignX : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // For 16:9, viewW is (4.74 - 13.51) / 2, about -4.39, which pushes side objects outward;
        // an object at x exactly 0 is left alone.
        float viewW = 4.74f - 7.6f * Screen.width / Screen.height;
        
        viewW = viewW / 2;
        if (transform.position.x < 0)
        {
            transform.position = new Vector3(transform.position.x + viewW, transform.position.y, transform.position.z);
        }
        else if (transform.position.x > 0)
        {
            transform.position = new Vector3(transform.position.x - viewW, transform.position.y, transform.position.z);
        }
    }
}
