/*
 * Sets the Rigidbody's velocity to speed along x on every physics step.
 */
using UnityEngine;

public class Physics : MonoBehaviour
{
    public float speed;
    Rigidbody rb;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    
    void FixedUpdate()
    {
            rb.velocity = new Vector3(speed, 0, 0);
    }

}
