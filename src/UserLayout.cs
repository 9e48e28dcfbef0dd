/*
 * MonoBehaviour whose Start and Update methods are empty, so it adds no behaviour.
 */
using UnityEngine;

public class UserLayout : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
