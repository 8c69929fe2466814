using UnityEngine;

public class Ef_automove : MonoBehaviour
{

    public float speed = 1;
    public Vector3 dir = Vector3.right;

    // Update is called once per frame
    void Update()
    {
        // Translate uses local space, so dir follows the object's rotation.
        transform.Translate(dir * speed * Time.deltaTime);
    }
}
