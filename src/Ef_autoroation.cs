using UnityEngine;

public class Ef_autoroation : MonoBehaviour
{
    public float speed = 10;

    // Update is called once per frame
    void Update()
    {
        // speed is in degrees per second about z; negative values turn clockwise.
        transform.Rotate(Vector3.forward, speed * Time.deltaTime);
    }
}
