using UnityEngine;

public class Ef_seaWavemove : MonoBehaviour
{
    Vector3 target;
    private void Start()
    {
        // The target is the start position mirrored through the world origin, so the wave crosses
        // the screen and stops at the opposite point.
        target = -transform.position;

    }
    // Update is called once per frame
    void Update()
    {
        transform.position =Vector3.MoveTowards(transform.position, target, Time.deltaTime * 3);
    }
}
