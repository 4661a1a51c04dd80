using UnityEngine;

public class TitleControl : MonoBehaviour
{
        public float time;
        public string name2;
    // Start is called before the first frame update
    void Start()
    {
       // Hides the object tagged name2 after time seconds. Nothing happens if no active object has
       // that tag.
       Invoke("turntitleoff", time);
    }

     void turntitleoff()
    {
        if(GameObject.FindWithTag(name2))
        {
          GameObject.FindWithTag(name2).SetActive(false);
        }  else
        {
          return;
        }
    }
}
