/*
 * Handles a bullet's hits: on a fish it swaps the bullet for a pooled web at the same spot and
 * passes on the damage and gun index, and on a box it only removes the bullet.
 */
using UnityEngine;

public class Bullet_abity : MonoBehaviour
{
    public int demage;
    public int Gunindex;
    public int playerlevel;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Fish"))
        {
            // Destroy takes effect at the end of the frame, so the bullet's position and rotation
            // can still be read below.
            Destroy(gameObject);
            GameObject web =ObjectPool.Instance.GetWeb(Gunindex);
            web.transform.position = gameObject.transform.position;
            web.transform.rotation = gameObject.transform.rotation;
            //还要向Web传播伤害数
            web.GetComponent<Web_ablity>().demage = demage;
            web.GetComponent<Web_ablity>().distime = 0.2f * (Gunindex + 1);
            web.GetComponent<Web_ablity>().Gunindex = Gunindex;
        }
        if (collision.CompareTag("Box"))
        {
            Destroy(gameObject);
        }
    }
}
