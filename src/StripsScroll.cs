/*
 * Eases this object toward target's position each frame. velocity persists between frames for
 * SmoothDamp.
 */
using UnityEngine;

public class StripsScroll : MonoBehaviour
{

    public Transform target;
    public float smoothTime = 0.3f;
    private Vector3 velocity = Vector3.zero;

    void Update()
    {
        transform.position = Vector3.SmoothDamp(transform.position, target.transform.position, ref velocity, smoothTime);
    }
}
