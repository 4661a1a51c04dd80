using UnityEngine;
using UnityEngine.UI;

public class ButtonKeys : MonoBehaviour
{
    /// <summary>
    /// Key buttons assigned in the Inspector.
    /// </summary>
    public Button[] kkeys;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
