using UnityEngine;

/// <summary>
/// Only tags other than Boundary and Player remove this object on trigger contact.
/// </summary>
public class DestroyByContact : MonoBehaviour
{
    public GameObject explosion;

    void OnTriggerEnter(Collider other)
    {
        //If the boundary is hit, no contact will have occurred, keep moving forward until destroyed
        if (other.tag == "Boundary")
        {
            return;
        }

        if (other.tag == "Player")
        {
            return;
        }
 
        //If collision occurs, the missles are destroyed along with the particle systems attached
        Destroy(gameObject);
    }
}
