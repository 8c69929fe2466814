using UnityEngine;

/// <summary>
/// Returns a fish to its pool when it touches a "Box" collider.
/// </summary>
public class Fish_Fiter : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Box"))
        {
            int index = gameObject.GetComponent<Fish_ablity>().Fishindex;
            // Resets sorting order to the per-type base, index * 5 + 1, undoing the per-spawn
            // offset added by FisherMaker; e.g. type 3 goes back to 16.
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = index * 5 + 1;
            ObjectPool.Instance.add(index, gameObject);
        }
    }

}
