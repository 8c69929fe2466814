/*
 * Singleton pools for fish, bullets, webs, fish-death objects and coins. Each kind maps an index
 * to a list used as a stack. Get takes the last stored object or instantiates the prefab at that
 * index, activates it and parents it under a holder. add stores an object and hides it. Lists are
 * only created on Get, so an add for an index never fetched is ignored and the object stays
 * active.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool Instance;

    public Transform FishHolder;
    public Transform BulletHoler;
    public Transform WebHoler;
    public Transform CoinHoler;

    public GameObject[] FishPrefabs;
    //1.懒的创建  把所有对象放到一个字典方法和对应事物名称
    //鱼
    Dictionary<int, List<GameObject>> fishDir = new Dictionary<int, List<GameObject>>();

    //2.数组初始化，就动态加入使用数组
    public GameObject[] ChoseBullet;
    //子弹
    public GameObject[] Gun2bullet;
    public GameObject[] Gun3bullet;
    public GameObject[] Gun4bullet;
    public GameObject[] Gun5bullet;
    public GameObject[] Gun1000bullet;

    /// <summary>
    /// Keyed by gun index only, so a reused bullet is whichever one was stored for that gun,
    /// whatever level tier it was first built for.
    /// </summary>
    Dictionary<int, List<GameObject>> bulletDir = new Dictionary<int, List<GameObject>>();




    //网
    public GameObject[] WebPrefabs;
    Dictionary<int, List<GameObject>> webDir = new Dictionary<int, List<GameObject>>();

    //鱼死亡
    public GameObject[] FishDiePrefabs;
    Dictionary<int, List<GameObject>> fishdieDir = new Dictionary<int, List<GameObject>>();

    Dictionary<int, List<GameObject>> coinDir = new Dictionary<int, List<GameObject>>();
    public GameObject[] CoinPrefabs;


    private void Awake()
    {
        // Other scripts reach every pool through Instance, so this must run before their first
        // call.
        Instance = this;
    }



    #region  鱼
    //提供一个方法Get,往外拿对象
    public GameObject Get(int Fishindex)
    {
        GameObject fish = null;
        if (!fishDir.ContainsKey(Fishindex))
        {
            fishDir.Add(Fishindex, new List<GameObject>());
        }
        //如果鱼的类型已经在池中且足够，则取
        if (fishDir[Fishindex].Count > 0)
        {
            //从list集合mlcindex处取出对象，然后删除
            int index = fishDir[Fishindex].Count - 1;
            fish = fishDir[Fishindex][index];
            fishDir[Fishindex].RemoveAt(index);
            // A recycled fish comes back with the HP it had when pooled, so HP is restored from
            // the prefab at this index; new instances already start with the prefab's HP.
            fish.GetComponent<Fish_ablity>().HP = FishPrefabs[Fishindex].GetComponent<Fish_ablity>().HP;

        }
        else
        {
            //如果池子里的对象不够，则实例化一个（ObjectsMaker）
            GameObject prefab = FishPrefabs[Fishindex];
            if (prefab != null)
            {
                fish = Instantiate(prefab);
            }
        }
        //出对象池前激活
        fish.SetActive(true);
        //统一放置位置
        fish.transform.SetParent(FishHolder, false);
        //return fish返回对象
        return fish;
    }


    //提供一个方法add，往里存对象
    public void add(int Fishindex, GameObject gameObject)
    {
        // The Contains check keeps one object from being stored twice, which would later hand it
        // to two users at once; an index with no list yet is skipped.
        if (fishDir.ContainsKey(Fishindex) && !fishDir[Fishindex].Contains(gameObject))
        {
            fishDir[Fishindex].Add(gameObject);
            //隐藏对象
            gameObject.SetActive(false);
        }
    }

    #endregion
    #region  子弹
    public GameObject GetBullet(int Gunindex, int playerlevel)
    {
        GameObject bullet = null;
        if (!bulletDir.ContainsKey(Gunindex))
        {
            bulletDir.Add(Gunindex, new List<GameObject>());
        }
        //如果子弹的类型已经在池中且足够，则取
        if (bulletDir[Gunindex].Count > 0)
        {
            print(bulletDir[Gunindex].Count);
            //从list集合中子弹处取出对象，然后删除
            int index = bulletDir[Gunindex].Count - 1;
            bullet = bulletDir[Gunindex][index];
            bulletDir[Gunindex].RemoveAt(index);

        }
        else
        {
            // Picks a level tier capped at 9: level 35 gives 3, and level 120 gives 9.
            int numbullet = playerlevel / 10 > 9 ? 9 : playerlevel / 10;
            // Fills ChoseBullet with this gun's bullet set first; a gun index outside 0 to 4
            // leaves the previous set in place.
            chosebullet(Gunindex);
            //如果池子里的对象不够，则实例化一个
            GameObject prefab = ChoseBullet[numbullet];
            if (prefab != null)
            {
                bullet = Instantiate(prefab);
            }
            //放置位置
            bullet.transform.SetParent(BulletHoler, false);
        }
        //出对象池前激活
        bullet.SetActive(true);
        //return fish返回对象
        return bullet;
    }


    //提供一个方法add，往里存对象
    public void addBullet(int Gunindex, GameObject gameObject, int playerlevel)
    {

        if (bulletDir.ContainsKey(Gunindex) && !bulletDir[Gunindex].Contains(gameObject))
        {
            bulletDir[Gunindex].Add(gameObject);
            //隐藏对象
            gameObject.SetActive(false);
        }
    }



    //选择子弹
    private void chosebullet(int Gunindex)
    {
        switch (Gunindex)
        {
            case 0:
                reload(Gun2bullet);
                break;
            case 1:
                reload(Gun3bullet);
                break;
            case 2:
                reload(Gun4bullet);
                break;
            case 3:
                reload(Gun5bullet);
                break;
            case 4:
                reload(Gun1000bullet);
                break;
        }
    }
    //默认子弹替换成选中的子弹
    private void reload(GameObject[] bullets)
    {
        // Copies element by element, so ChoseBullet must be at least as long as each gun's array;
        // its entries past bullets.Length keep their old values.
        for (int i = 0; i < bullets.Length; i++)
        {
            ChoseBullet[i] = bullets[i];
        }
    }
    #endregion
    #region 网
    //提供一个方法Get,往外拿对象
    public GameObject GetWeb(int Gunindex)
    {
        GameObject web = null;
        if (!webDir.ContainsKey(Gunindex))
        {
            webDir.Add(Gunindex, new List<GameObject>());
        }
        //如果网的类型已经在池中且足够，则取
        if (webDir[Gunindex].Count > 0)
        {
            //从list集合中子弹处取出对象，然后删除
            int index = webDir[Gunindex].Count - 1;
            web = webDir[Gunindex][index];
            webDir[Gunindex].RemoveAt(index);

        }
        else
        {
            //如果池子里的对象不够，则实例化一个
            GameObject prefab = WebPrefabs[Gunindex];
            if (prefab != null)
            {
                web = Instantiate(prefab);
            }
        }
        //出对象池前激活
        web.SetActive(true);
        //放置位置
        web.transform.SetParent(WebHoler, false);
        //return fish返回对象
        return web;
    }


    //提供一个方法add，往里存对象
    public void addWeb(int Gunindex, GameObject gameObject)
    {
        if (webDir.ContainsKey(Gunindex) && !webDir[Gunindex].Contains(gameObject))
        {
            webDir[Gunindex].Add(gameObject);
            //隐藏对象
            gameObject.SetActive(false);
        }
    }
    #endregion
    #region  鱼死亡
    /// <summary>
    /// Death objects are keyed by the same fish index as the fish and share FishHolder with live
    /// fish.
    /// </summary>
    public GameObject GetFishDie(int Fishindex)
    {
        GameObject fishdie = null;
        if (!fishdieDir.ContainsKey(Fishindex))
        {
            fishdieDir.Add(Fishindex, new List<GameObject>());
        }
        //如果鱼的类型已经在池中且足够，则取
        if (fishdieDir[Fishindex].Count > 0)
        {
            //从list集合mlcindex处取出对象，然后删除
            int index = fishdieDir[Fishindex].Count - 1;
            fishdie = fishdieDir[Fishindex][index];
            fishdieDir[Fishindex].RemoveAt(index);

        }
        else
        {
            //如果池子里的对象不够，则实例化一个（ObjectsMaker）
            GameObject prefab = FishDiePrefabs[Fishindex];
            if (prefab != null)
            {
                fishdie = Instantiate(prefab);
            }
        }
        //出对象池前激活
        fishdie.SetActive(true);
        //统一放置位置
        fishdie.transform.SetParent(FishHolder, false);
        //return fish返回对象
        return fishdie;
    }


    //提供一个方法add，往里存对象
    public void addFishdie(int Fishindex, GameObject gameObject)
    {
        if (fishdieDir.ContainsKey(Fishindex) && !fishdieDir[Fishindex].Contains(gameObject))
        {
            fishdieDir[Fishindex].Add(gameObject);
            //隐藏对象
            gameObject.SetActive(false);
        }
    }
    #endregion
    #region
    /// <summary>
    /// The coin index is 0 or 1, from Fish_ablity's gold threshold; every coin is parented under
    /// CoinHoler.
    /// </summary>
    public GameObject getCoin(int Coinindex)
    {
        GameObject coin = null;
        if (!coinDir.ContainsKey(Coinindex))
        {
            coinDir.Add(Coinindex, new List<GameObject>());
        }
        //如果鱼的类型已经在池中且足够，则取
        if (coinDir[Coinindex].Count > 0)
        {
            //从list集合mlcindex处取出对象，然后删除
            int index = coinDir[Coinindex].Count - 1;
            coin = coinDir[Coinindex][index];
            coinDir[Coinindex].RemoveAt(index);

        }
        else
        {
            //如果池子里的对象不够，则实例化一个（ObjectsMaker）
            GameObject prefab = CoinPrefabs[Coinindex];
            if (prefab != null)
            {
                coin = Instantiate(prefab);
            }
        }
        //出对象池前激活
        coin.SetActive(true);
        //统一放置位置
        coin.transform.SetParent(CoinHoler, false);
        //return fish返回对象
        return coin;
    }


    //提供一个方法add，往里存对象
    public void addCoin(int Coinindex, GameObject gameObject)
    {
        if (coinDir.ContainsKey(Coinindex) && !coinDir[Coinindex].Contains(gameObject))
        {
            coinDir[Coinindex].Add(gameObject);
            //隐藏对象
            gameObject.SetActive(false);
        }
    }
    #endregion
}
