/*
 * Moves a spawned coin toward the object named Coin_collecter at 5 units per second. When the coin
 * touches a Collect-tagged collider, it goes back to the coin pool under its Coinindex and the
 * gold sound plays.
 */
using UnityEngine;

public class Ef_moveto : MonoBehaviour
{
    GameObject Coin_collect;
    public int Coinindex;
    private void Awake()
    {
        Coin_collect = GameObject.Find("Coin_collecter");
    }
    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position,Coin_collect.transform.position, 5*Time.deltaTime);

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Collect"))
        {
            ObjectPool.Instance.addCoin(Coinindex, gameObject);
            audio_Controller.Instance.playEffectSound(audio_Controller.Instance.GoldClip);
        }
    }
}
