using UnityEngine;

public class Ef_destoy : MonoBehaviour
{
    public float destime;

    // Start is called before the first frame update
    void Start()
    {
        // Runs once in Start, so destime must be set on the prefab beforehand.
        Destroy(gameObject, destime);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
