using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns schools of fish at random spawn points, either going straight or turning.
/// </summary>
public class FisherMaker : MonoBehaviour
{
    public Transform[] GenPostion;
    public GameObject[] FishPrefabs;
    public Transform FishHolder;
    private float Waittime = 1;//每次出鱼间隔时间
    float FishWaittime = 0.35f;//每个鱼出生间隔事假
    private void Awake()
    {
        // A new school starts every second, and the fish within a school come 0.35 s apart.
        InvokeRepeating("MakeFish", 0, Waittime);
    }

    //2.开启固定时间调用方法
    private void MakeFish()
    {
        //1.随机在某个点和某个鱼出生
        int Genindex = Random.Range(0, GenPostion.Length);
        int Fishindex = Random.Range(0, FishPrefabs.Length);
        int Maxnum = FishPrefabs[Fishindex].GetComponent<Fish_ablity>().Maxnum;
        int MaxSpeed = FishPrefabs[Fishindex].GetComponent<Fish_ablity>().MaxSpeed;
        // int Random.Range leaves out the max, e.g. Maxnum 10 gives 6 to 9 fish; Maxnum must be
        // above 2, or the range is empty and returns the min.
        int num = Random.Range(Maxnum / 2 + 1, Maxnum);
        // MaxSpeed 4 gives speeds 2 or 3.
        int speed = Random.Range(MaxSpeed / 2, MaxSpeed);
        //2.鱼的分类，旋转较小的直线鱼，直线鱼
        if (Random.Range(0, 2) == 0)
        {
            // Heading spread is -22 to 21 degrees.
            int angleoffset = Random.Range(-22, 22); 
            StartCoroutine(makeStraightFish(Genindex, Fishindex, num, speed, angleoffset));
        }
        else
        {
            int anglespeed = 0;
            if (Random.Range(0, 2) == 0)
            {
                // Turn rate is -20 to -10 or 9 to 19 degrees per second, never near zero.
                anglespeed = Random.Range(-20, -9);
            }
            else
            {
                anglespeed = Random.Range(9, 20);
            }
            StartCoroutine(makeTurnFish(Genindex, Fishindex, num, speed, anglespeed));
        }
       
    }

    /// <summary>
    /// Straight school: one pooled fish every 0.35 s, each turned by the same offset and never
    /// rotating.
    /// </summary>
    IEnumerator makeStraightFish(int Genindex, int Fishindex, int num, int speed, int angleoffset)
    {
        // 每次循环生成一条鱼
        for (int i = 1; i <= num; i++)
        {
            //从出生点生成鱼
            GameObject fish = ObjectPool.Instance.Get(Fishindex);
            fish.transform.localPosition = GenPostion[Genindex].localPosition;
            fish.transform.localRotation = GenPostion[Genindex].localRotation;
            fish.transform.Rotate(0, 0, angleoffset);
            fish.GetComponent<Fish_ablity>().Fishindex = Fishindex;
            //在出生点旋转生成一条鱼后，叠一下图片
            SpriteRenderer sr = fish.GetComponent<SpriteRenderer>();
            // Each later fish in a school draws on top of the one before; Fish_Fiter and
            // Fish_ablity reset this when the fish is pooled.
            sr.sortingOrder += i;
            fish.GetComponent<Ef_automove>().speed = speed;
            fish.GetComponent<Ef_autoroation>().speed = 0;
            //生成鱼后等待
            yield return new WaitForSeconds(FishWaittime);
        }
    }



    /// <summary>
    /// Turning school: same spawning, but with rotation speed set so each fish follows an arc.
    /// </summary>
    IEnumerator makeTurnFish(int Genindex, int Fishindex, int num, int speed, int anglespeed)
    {
        // 每次循环生成一条鱼
        for (int i = 1; i <= num; i++)
        {
            //从出生点生成鱼
            GameObject fish = ObjectPool.Instance.Get(Fishindex);
            fish.transform.localPosition = GenPostion[Genindex].localPosition;
            fish.transform.localRotation = GenPostion[Genindex].localRotation;
            fish.GetComponent<Fish_ablity>().Fishindex = Fishindex;
            //在出生点旋转生成一条鱼后，叠一下图片
            SpriteRenderer sr = fish.GetComponent<SpriteRenderer>();
            sr.sortingOrder += i;
            fish.GetComponent<Ef_automove>().speed = speed;
            fish.GetComponent<Ef_autoroation>().speed = anglespeed;
            //生成鱼后等待
            yield return new WaitForSeconds(FishWaittime);
        }
    }
}
