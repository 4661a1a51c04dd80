using UnityEngine;
using UnityEngine.UI;

public class TimeScore : MonoBehaviour
{
    private float score;
    public Text scoreText;

     void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        score += Time.deltaTime;

        // Truncates toward zero, so 3.9 seconds shows as 3.
        scoreText.text = ((int) score).ToString();
    }
}
