using UnityEngine;

public class Force : MonoBehaviour
{
    //Getting the strenght of the thrust from the inspector
    public float thrust;
    //Getting references of the spawned missles rigidbody component
    public Rigidbody rb;

    void Start()
    {
        //Finds the underlying rigidbody component of the missle
        rb = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Force is added every physics step, so the missile keeps accelerating while thrust is
    /// positive.
    /// </summary>
    void FixedUpdate()
    {
        //By adding force to the rigidbody component of the missle, it will mimic a missle thrust and move forwards
        rb.AddForce(transform.forward * thrust);
    }
}
