/*
 * Holds a fish's stats and handles its death. Each Web trigger subtracts that web's damage from
 * HP. At zero or below, the fish pays its Gold and Exp into Gun_Controller and plays coin effects
 * for two special types. It then returns to the fish pool and places a pooled death object and a
 * pooled coin where it was.
 */
using UnityEngine;
using UnityEngine.Events;

public class Fish_ablity : MonoBehaviour
{
    public int Maxnum;
    public int MaxSpeed;
    public int Fishindex;
    public int HP;
    public int Gold;
    public int Exp;


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Web"))
        {

            HP -= collision.gameObject.GetComponent<Web_ablity>().demage;
            if (HP <= 0)
            {
                fishDie(Fishindex);
                CoinMaker();
            }


        }
    }


    private void fishDie(int Fishindex)
    {
        Gun_Controller.Instance.startmoney += Gold;
        Gun_Controller.Instance.exp += Exp;
        // Types sliver (15) and gold (16) play extra coin effects along with the star or ice
        // effect.
        if (Fishindex == (int)FishType.sliver)
        {
            Effect_controller.Instance.playCoin(gameObject.transform);
            Effect_controller.Instance.playStat(gameObject.transform);
        }
        if (Fishindex == (int)FishType.gold)
        {
            Effect_controller.Instance.playCoin(gameObject.transform);
            Effect_controller.Instance.playIce(gameObject.transform);
        }
        // Undoes the per-school draw-order raise from spawning; for example, index 3 goes back to
        // 16.
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = Fishindex * 5 + 1;
        ObjectPool.Instance.add(Fishindex, gameObject);
        GameObject die = ObjectPool.Instance.GetFishDie(Fishindex);
        die.transform.position = gameObject.transform.position;
        die.transform.rotation = gameObject.transform.rotation;
        // Higher indexes get a longer death animation; for example, index 4 lasts 1.0 s before
        // FishDie_abity returns it to the pool.
        die.GetComponent<FishDie_abity>().distime = 0.2f * (Fishindex+1);  
        die.GetComponent<FishDie_abity>().Fishindex = Fishindex;
    }

    private void CoinMaker()
    {
        // Fish worth 400 gold or more use coin prefab 0 and the rest use prefab 1; for example,
        // Gold 500 gives 0 and Gold 50 gives 1.
        int Coinindex = Gold >= 400 ? 0 : 1;
        GameObject coin = ObjectPool.Instance.getCoin(Coinindex);
        coin.transform.position = gameObject.transform.position;
        coin.transform.rotation = gameObject.transform.rotation;
        coin.GetComponent<Ef_moveto>().Coinindex = Coinindex;
    }
}
