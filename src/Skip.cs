/*
 * Ends the intro: SkipOut hides the title, scrolling text and skip objects found by tag, then
 * shows the score UI and hands objects.
 */
using UnityEngine;

public class Skip : MonoBehaviour
{
    public GameObject scoreUI;

    public GameObject hands;
    public void SkipOut()
    {
      if(GameObject.FindWithTag("LastProgrammerTitle"))
      {
        GameObject.FindWithTag("LastProgrammerTitle").SetActive(false);
        GameObject.FindWithTag("ScrollingText")?.SetActive(false);
        GameObject.FindWithTag("Skip")?.SetActive(false);

       scoreUI.SetActive(true);
       hands.SetActive(true);
      } else if(GameObject.FindWithTag("ScrollingText") || GameObject.FindWithTag("Skip"))
      {
        GameObject.FindWithTag("ScrollingText")?.SetActive(false);
        GameObject.FindWithTag("Skip")?.SetActive(false);
       scoreUI.SetActive(true);
       hands.SetActive(true);
      }
    }
}
