using UnityEngine;

public class LookTowards : MonoBehaviour
{
    //Getting reference to the target gameObject missle will be inclined to face towards
    private Transform target;
    //Consists of the ammount of turning the missle will complete per second
    public float degreesPerSeconds;

    void Start()
    {
        //Finding the gameObject assigned to the target tag within the unity editor and associating with the code
        target = GameObject.FindWithTag(" Name of Target Here ").transform;
    }

    // Update is called once per frame
    void Update()
    {
        //If statement to check if target gameObject is null
        if (target == null)
        {
            return;
        }

        // The target is looked up again every frame, so whichever object holds the tag is
        // followed.
        target = GameObject.FindWithTag(" Name of Target Here ").transform;

        //Local variable stores vector efficently for optimization in the coding, also returns vector from missle location and target gameObject location
        Vector3 direction = target.position - transform.position;
        direction.y = 0;
        //Quaternions are inside of a struct used to represent rotations, the missle will rotate towards the Vector3 destination
        Quaternion rotation = Quaternion.LookRotation(direction);
        //Sets rotation between current location and next location of missle with percision
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * (degreesPerSeconds / 360));
    }
}
