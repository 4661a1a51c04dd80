/*
 * Tracks a warm-up in which the player presses each of the eight home-row keys, greying out the
 * matching on-screen button. Once all eight have been seen, it shows the input field object and
 * hides the hands object held by the linked Skip.
 */
using UnityEngine;
using UnityEngine.UI;

//Everything needs to be false
public class StartCode : MonoBehaviour
{
    private string charname;

    private bool semicolon;

    private bool A;

    private bool S;

   private bool D;

    private bool F;

    private bool J;

    private bool K;

    private bool L;

    public GameObject inputfieldss;

     public Skip skippingagain;

    /// <summary>
    /// Must hold at least eight buttons, ordered a, s, d, f, j, k, l, semicolon.
    /// </summary>
    [SerializeField] Button[] keys;

// Update is called once per frame
    void Update()
    {
        
        // The else-if chain records at most one key per frame.
        if(Input.GetKeyDown(KeyCode.A))
        {
            A = true;
            keys[0].interactable = false;
        } else if(Input.GetKeyDown(KeyCode.S))
        {
            S = true;
             keys[1].interactable = false;
        } else if(Input.GetKeyDown(KeyCode.D))
        {
            D=true;
             keys[2].interactable = false;
        } else if(Input.GetKeyDown(KeyCode.F))
        {
            F=true;
             keys[3].interactable = false;
        } else if(Input.GetKeyDown(KeyCode.J))
        {
            J = true;
             keys[4].interactable = false;
        } else if(Input.GetKeyDown(KeyCode.K))
        {
            K = true;
             keys[5].interactable = false;
        } else if(Input.GetKeyDown(KeyCode.L))
        {
            L = true;
             keys[6].interactable = false;
        } else if(Input.GetKeyDown(KeyCode.Semicolon))
        {
            semicolon = true;
            keys[7].interactable = false;
        }

        if(A == true && S == true && D == true &&
         F == true && J == true && K == true &&
          L == true && semicolon == true)
        {
            inputfieldss.SetActive(true);
            skippingagain.hands.SetActive(false);
            // Clearing one flag stops this block from repeating every frame; pressing semicolon
            // again runs it once more.
            semicolon = false;
        }
    }
}
