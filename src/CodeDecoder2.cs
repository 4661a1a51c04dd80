/*
 * Runs a typing challenge driven by one danger weight. When the weight drains to zero, Update
 * builds a random home-row code, shows it, raises the threat and may start an attack through
 * static flags on ufoAttack or LauchMissle. While the threat lasts the weight climbs, and
 * CheckDecoder ends it on an exact match. At weight 1 input locks and a scene reload is scheduled.
 */
using UnityEngine;
using UnityEngine.UI;


public class CodeDecoder2 : MonoBehaviour
{
    [SerializeField] private Text source; 
    [SerializeField] private InputField input;
    [SerializeField] private Animator danger;
    [SerializeField] private Transform ufo;
    [SerializeField] private GameObject explosion;

    /// <summary>
    /// The eight home-row characters. Random.Range(0, chars.Length) excludes the length, so every
    /// index is valid.
    /// </summary>
    private string[] chars = new string[] {"a", "s", "d", "f", "j", "k", "l", ";"};

    private bool threat;

    private bool scrambleText;

    private int length;

    private string scrambledCode;

    public float currentWeight;

    /// <summary>
    /// Pending event index: 6 means none is pending, and 0 to 5 select a branch in Update.
    /// </summary>
    private int currentEvent;

    // Start is called before the first frame update
    void Start()
    {
        input.ActivateInputField();
        threat = false;
        currentEvent = 6;
        explosion.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(currentWeight >= 1f)
        {
            input.enabled = false;

            if(explosion != null && currentWeight > 1.25f)
            {
                explosion.SetActive(true);
            }

            // This runs on every frame the weight stays at 1 or more, and each call loads scene 0
            // five seconds later.
            Invoke("RestartGame", 5f);
        }

        if(currentWeight <= 0f)
        {
            // Nudging the weight to 0.01 stops this branch from repeating; with the threat raised
            // below it climbs 0.1 per second, reaching 1 after about 9.9 seconds.
            currentWeight = 0.01f;
            scrambleText = true;
        }

        if(scrambleText == true)
        {
            if(currentEvent == 6) 
            {
                // Integer Random.Range excludes its upper bound, so only events 0 and 1 are ever
                // drawn.
                currentEvent = Random.Range(0, 2);
            }

            // Gives four to seven characters.
            length = Random.Range(4, 8);
            for (int i = 0; i < length; i++)
            {
                 // Appends to scrambledCode, which is cleared only on a correct answer in
                 // CheckDecoder.
                 scrambledCode += chars[Random.Range(0, chars.Length)];
            }
            
            source.text = scrambledCode;

            threat = true;

            scrambleText = false;
        }

        if(currentEvent >= 0 && currentEvent <= 5)
        {
            if(currentEvent == 0)
            {
                ufoAttack.ufoIsAttacking = true;
            }
            if(currentEvent == 1)
            {
                LauchMissle.Launch = true;
            }
            if (currentEvent == 2)
            {
                
            }
            if (currentEvent == 3)
            {
                
            }
            if (currentEvent == 4)
            {
                
            }

            if (currentEvent == 5)
            {
                
            }
            currentEvent = 6;
        }

        if(threat == true)
        {
            currentWeight += 0.1f * Time.deltaTime;
        } else
        {
            currentWeight -= Time.deltaTime;
        }
        
        danger.SetFloat("Blend", currentWeight);
 
   
    }

    /// <summary>
    /// On a match the threat drops, so the weight falls by one per second until a new code appears
    /// at zero.
    /// </summary>
    public void CheckDecoder()
    {
        if(source.text == input.text)
        {
            threat = false;
            input.ActivateInputField();
            scrambledCode = string.Empty;
            input.text = string.Empty;
            ufoAttack.ufoIsAttacking = false;
            LauchMissle.Launch = false;

        } else 
        {
            input.text = string.Empty;
            input.ActivateInputField();
        }

       

    }

    void RestartGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }


}
