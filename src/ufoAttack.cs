using UnityEngine;

public class ufoAttack : MonoBehaviour
{
    [SerializeField] private CodeDecoder2 doomsdayClockTimer;
    [SerializeField] private GameObject explosion;
    [SerializeField] private TurrentControl controllingTurrent;


    private LineRenderer ufoLazer;
    /// <summary>
    /// Static, so CodeDecoder2 can switch it on and off without holding a reference.
    /// </summary>
    public static bool ufoIsAttacking;
    private Animator ufoTour;

    private Vector3 ufoLocation;

    private bool explode;

    // Start is called before the first frame update
    void Start()
    {
        ufoTour = GetComponent<Animator>();
        // The static flag outlives a scene load, so a new scene starts with no attack.
        ufoIsAttacking = false;

        ufoLazer = GetComponent<LineRenderer>();
        ufoLazer.enabled = false;

        
    }

    // Update is called once per frame
    void Update()
    {
        if(ufoIsAttacking == true)
        {
            ufoLocation = transform.position;

            // Animation progress follows the danger meter, so the UFO's travel advances as the
            // meter fills.
            ufoTour.SetFloat("travel", doomsdayClockTimer.currentWeight);

            controllingTurrent.target = this.transform;
            // Marks that an attack was under way, so that when it ends the turret shot and
            // explosion happen once.
            explode = true;

            // The beam fires at a fixed world point while weight is between 1.2 and 1.3. Above 1.3
            // it is hidden again, as it is when the attack ends.
            if (doomsdayClockTimer.currentWeight > 1.2f)
            {
                ufoLazer.SetPositions(new Vector3[] {transform.position, new Vector3(25f,3f,27f) });
                ufoLazer.enabled = true;
            }

            if (doomsdayClockTimer.currentWeight > 1.3f)
            {
                  ufoLazer.enabled = false;

            }
        }

        // Setting travel back to 0 makes this block run only once after each attack ends.
        if (ufoIsAttacking == false && ufoTour.GetFloat("travel") != 0f)
        {
            if(explode == true)
            {
                controllingTurrent.Shoot();
                GameObject deadUfo = Instantiate(explosion, ufoLocation, Quaternion.identity);
                // The explosion copy is removed after two seconds.
                Destroy(deadUfo, 2f);
                explode = false;
            }
            ufoLazer.enabled = false;
            
            ufoTour.SetFloat("travel", 0f);
        }
    }
}
