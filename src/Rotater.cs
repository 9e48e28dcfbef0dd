/*
 * Spins _transform each frame by _rotationVector degrees per second and restores the starting
 * local rotation when disabled.
 */
using UnityEngine;

public class Rotater : MonoBehaviour
{
	public Transform _transform;
    
    public Vector3 _rotationVector = new Vector3(0, 0, 0);
    Quaternion _startRotation;

    void OnDisable()
    {
        _transform.localRotation = _startRotation; 
    }
    
    void Start()
    {
        _startRotation = _transform.localRotation;
    }
    
    void Update()
    {
        _transform.Rotate(_rotationVector * Time.deltaTime);
    }
}
