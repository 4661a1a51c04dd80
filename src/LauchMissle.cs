using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// While Launch is set, the Open and Launch animator floats follow the timer weight. Otherwise both
/// are eased toward zero.
/// </summary>
public class LauchMissle : MonoBehaviour
{

    //Serializing fields to apply the users unhindered code to the following scripts

    [SerializeField]
    //Initiate the IEnumerator from the source to timer for the doors and missles closer to their timerRatings
    private CodeDecoder2 doomsDayClockTimer;

    [SerializeField]
    //Reference to the effect of flames blowing out from missle thrusters
    private GameObject thruster;

    [SerializeField]
    //Reference to the effect of smoke blowing out from missle thrusters
    private GameObject smoke;

    //Turns on the local management of the missle animations
    public static bool Launch;

    //Intiating the missleAnimation code to the animation component on the doors and missle
    private Animator missleLaunch;

    private float doorsCurrentWeight;
    private float missleCurrentWeight;

    // Start is called before the first frame update
    void Start()
    {
        //Getting the underlying animation component from the parent object, which is attached to the gameObject
        missleLaunch = GetComponent<Animator>();
        // The static flag outlives a scene load, so a new scene starts with no launch.
        Launch = false;
    }

    // Update is called once per frame
    void Update()
    {
        //Once the missle launch cases are launched, animations are animated
        if (Launch == true)
        {
            //Setting the currentWeight of the doors and the missle for the animation, using the animation controller of the doors animation clip
            //to play out the second, the missle goes into series 0.93 to 0.95 where the thrust will activate and forcefully lunch the missle in
            // the direction the missle is pointing when it is ready(towards enemy spaceship)
            missleLaunch.SetFloat("Open", doomsDayClockTimer.currentWeight);
            // Both floats get the same weight, so the doors and missile advance together.
            missleLaunch.SetFloat("Launch", doomsDayClockTimer.currentWeight);

            // The effects switch on only while the weight is strictly between 0.93 and 0.95. They
            // stay on until Launch is cleared.
            if (missleLaunch.GetFloat("Launch") < 0.95 && missleLaunch.GetFloat("Launch") > 0.93)
            {
                //Flames and smoke activates where the missle laucnhes
                thruster.SetActive(true);
                smoke.SetActive(true);
            }
        }
        else
        {
            //Other wise, if the missle is not lanuched, the particle systems will automaically turn off so they are not visable to the user
            thruster.SetActive(false);
            smoke.SetActive(false);

            //Gradually ease the doors and missle animations back towards their closed state
            missleLaunch.SetFloat("Open", Mathf.Lerp(missleLaunch.GetFloat("Open"), 0f, 0.01f));
            // Each frame keeps 99% of the value, so 1.0 becomes 0.99 and then 0.9801. The value
            // never quite reaches zero, and the speed depends on frame rate.
            missleLaunch.SetFloat("Launch", Mathf.Lerp(missleLaunch.GetFloat("Launch"), 0f, 0.01f));
        }
    }
}
