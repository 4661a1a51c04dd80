/*
 * Keeps the turret and its gun facing a target that starts as restTarget and can be replaced from
 * outside; Shoot briefly draws a line to it.
 */
using UnityEngine;

public class TurrentControl : MonoBehaviour
{
    [SerializeField] public Transform restTarget;
    public Transform target;
    [SerializeField] private Transform gun;
    [SerializeField] private Transform startPoint;
    [SerializeField] public LineRenderer lazer;
    // Start is called before the first frame update
    void Start()
    {
        target = restTarget;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target);
        gun.LookAt(target);
    }

    public void Shoot()
    {
      lazer.SetPositions(new Vector3[] { startPoint.position, target.position});
      // Cleared after one frame's worth of time, so the beam shows for roughly one frame.
      Invoke("ResetLazer", Time.deltaTime);
    }

    void ResetLazer()
    {
        lazer.SetPositions(new Vector3[] {Vector3.zero, Vector3.zero});
    }
}
