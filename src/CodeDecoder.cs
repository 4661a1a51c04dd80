using UnityEngine;
using UnityEngine.UI;

public class CodeDecoder : MonoBehaviour
{
    /// <summary>
    /// Text assigned in the Inspector.
    /// </summary>
    [SerializeField] private Text code;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
