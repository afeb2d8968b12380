/*
 * Holds a force direction and caches its own BoxCollider on Awake; its trigger callback does
 * nothing.
 */
using UnityEngine;

public class ChangeDirrection : MonoBehaviour
{
    public Vector3 forceDirection;
    public BoxCollider boxCollider;

    // Use this for initialization
    void Awake()
    {
        boxCollider = GetComponent<BoxCollider>();
    }

    void OnTriggerEnter(Collider other)
    {
    }
}
