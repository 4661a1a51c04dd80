/*
 * After time2 seconds, calls SkipOut on the linked Skip, then hides the first active object tagged
 * name3 if one is still found.
 */
using UnityEngine;

public class ScrollingText : MonoBehaviour
{
    public float time2;
    public string name3;

    public Skip skipping;
    // Start is called before the first frame update
    void Start()
    {
       Invoke("turntitleoff", time2);
    }

     void turntitleoff()
    {
        skipping.SkipOut();
        if(GameObject.FindWithTag(name3))
        {
          GameObject.FindWithTag(name3).SetActive(false);
        }  else
        {
          return;
        }
    }
}
