/*
 * Player state and shooting. Each frame it steps the bet level from the scroll wheel and fires on
 * left click when the pointer is off the UI and money suffices. It also ticks the small and big
 * reward timers, checks for a level-up and sets the background from the level. Money, experience,
 * level and both timers are shared with UI_show, Fish_ablity and the buttons through the static
 * Instance. save writes them to PlayerPrefs, and Continue reads them back in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Gun_Controller : MonoBehaviour
{
    public GameObject[] gunPrefabs;
    public int CostLevel;
    public int playerlevel = 1;
    public int startmoney = 600;
    public float exp = 0;

    public Text costText;
    /// <summary>
    /// Twenty bet costs indexed by CostLevel. CostLevel / 4 picks the gun, so levels 0 to 3 use
    /// gunPrefabs[0] and levels 16 to 19 use gunPrefabs[4].
    /// </summary>
    public int[] GunCost = { 5, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };

    public float slasttime = 60;
    public float blasttime = 240;

    public static Gun_Controller Instance;
    float timer;

    private void Awake()
    {
        Instance = this;
        // Saved values override the field defaults here; after PlayerPrefs.DeleteAll, the defaults
        // of 600 money and level 1 stay.
        Continue();
    }

    // Update is called once per frame
    void Update()
    {
        ChangeCostLevel();
        Fire();
        run_time();
        level_up();
        changeBg();
    }


    private void ChangeCostLevel()
    {
        // Scrolling down raises the bet and scrolling up lowers it.
        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            addCostLevel();
        }
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            subCostLevel();
        }
    }

    public void addCostLevel()
    {
        audio_Controller.Instance.playEffectSound(audio_Controller.Instance.ChangGunClip);
        Effect_controller.Instance.playGunChange();
        gunPrefabs[CostLevel / 4].SetActive(false);
        CostLevel += 1;
        // Wraps past the last cost back to 0; for example, stepping from 19 to 0 also switches gun
        // 4 off and gun 0 on.
        CostLevel = CostLevel > GunCost.Length - 1 ? 0 : CostLevel;
        gunPrefabs[CostLevel / 4].SetActive(true);
        costText.text = "￥" + GunCost[CostLevel].ToString();
    }

    public void subCostLevel()
    {
        audio_Controller.Instance.playEffectSound(audio_Controller.Instance.ChangGunClip);//减少枪枝播放声
        Effect_controller.Instance.playGunChange();
        gunPrefabs[CostLevel / 4].SetActive(false);
        CostLevel -= 1;
        CostLevel = CostLevel < 0 ? GunCost.Length - 1 : CostLevel;
        gunPrefabs[CostLevel / 4].SetActive(true);
        costText.text = "￥" + GunCost[CostLevel].ToString();
    }

    //从枪口发射物体
    public void Fire()
    {
        if (Input.GetMouseButtonDown(0))//是否按下鼠标左键
        {
            if (!EventSystem.current.IsPointerOverGameObject())//判断射击时鼠标所在位置是在UI上还是场景中
            {

                // A shot costs the current bet; for example, CostLevel 13 costs 400 and fires from
                // gun 3.
                if (startmoney >= GunCost[CostLevel])
                {
                    startmoney -= GunCost[CostLevel];
                    //此处从对象池获取对象
                    GameObject bullet = ObjectPool.Instance.GetBullet(CostLevel/4, playerlevel);
                    //实例化子弹  将子弹放到子弹对象池BulletHoler下
                    bullet.transform.position = gunPrefabs[CostLevel / 4].transform.Find("Firepos").position;
                    bullet.transform.rotation = gunPrefabs[CostLevel / 4].transform.rotation;
                    Effect_controller.Instance.playGunFire(bullet.transform);
                    bullet.GetComponent<Ef_automove>().dir = Vector3.up;
                    bullet.GetComponent<Ef_automove>().speed = 8;
                    // Damage is the cost scaled by a random factor from 0.4 to 1.2 and then
                    // truncated, so a 50 bet deals 20 to 60.
                    bullet.GetComponent<Bullet_abity>().demage = (int)(GunCost[CostLevel]*Random.Range(0.4f, 1.2f));
                    bullet.GetComponent<Bullet_abity>().Gunindex = CostLevel / 4;
                    bullet.GetComponent<Bullet_abity>().playerlevel = playerlevel;
                }
                else
                {
                    audio_Controller.Instance.playEffectSound(audio_Controller.Instance.NotEnough);//余额不足提示音
                }
            }
        }
    }

    private void run_time()
    {
        // slasttime drops by one for each whole second counted below; when it reaches zero, 100
        // money is paid and the countdown restarts at 60.
        if (slasttime <= 0)
        {
            startmoney += 100;
            slasttime = 60;//60s自动获取100元
        }
        // The big countdown is only restarted here; this method pays no money for it.
        if (blasttime <= 0)
        {
            blasttime = 240;
        }
        timer += Time.deltaTime;
        if (timer >= 1)
        {
            slasttime -= 1;
            blasttime -= 1;
            timer = 0;
        }
    }

    private void level_up()
    {
        // The threshold grows with the level: at level 1, exp must exceed 1200, which is
        // subtracted before the level rises, so at most one level is gained per frame.
        if (exp > 1000 + 200 * playerlevel)
        {
            exp -= 1000 + 200 * playerlevel;
            playerlevel++;
            Effect_controller.Instance.playLevelUp(gameObject.transform);
            Effect_controller.Instance.playLevelUp(gameObject.transform, playerlevel);
            // Every 20th level plays the sea wave; bgIndex cycles 1, 2, 3, 0 for levels 20, 40,
            // 60, 80.
            if (playerlevel % 20 == 0)
            {
                int bgIndex = (playerlevel / 20) % 4;
                Effect_controller.Instance.playSeaWave(gameObject.transform, bgIndex);
            }
        }
    }

    private void changeBg()
    {
        // The background is set every frame from the level, so a loaded save shows the right
        // background without waiting for a level-up.
        int bgIndex = (playerlevel / 20) % 4;
        Effect_controller.Instance.changeBg(bgIndex);
    }

    public void save()
    {
        PlayerPrefs.SetFloat("scd", slasttime);
        PlayerPrefs.SetFloat("bcd", blasttime);
        PlayerPrefs.SetFloat("exp", exp);
        PlayerPrefs.SetInt("gold", startmoney);
        PlayerPrefs.SetInt("level", playerlevel);
        // Loading scene 0 right after storing progress means this call also leaves the game scene.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
    private void Continue()
    {
        slasttime = PlayerPrefs.GetFloat("scd", slasttime);
        blasttime = PlayerPrefs.GetFloat("bcd", blasttime);
        exp = PlayerPrefs.GetFloat("exp", exp);
        startmoney = PlayerPrefs.GetInt("gold", startmoney);
        playerlevel = PlayerPrefs.GetInt("level", playerlevel);
    }
}
