/*
 * Singleton that spawns one-off effects and plays their sounds for Gun_Controller and Fish_ablity.
 * Each play method instantiates a prefab and reparents it under EffectHoler without keeping its
 * world position. It then copies the local position and rotation of the transform it is given. The
 * class also swaps the background sprite by index and shows the level tip for a short time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect_controller : MonoBehaviour
{
    public static Effect_controller Instance;
    public GameObject Ef_Coin;
    public GameObject Ef_Stat;
    public GameObject Ef_Ice;
    public GameObject Ef_GunFire;
    public GameObject Ef_SeaWave;
    public GameObject Ef_GunChange;
    public GameObject Ef_LevelUp;
    public GameObject Gun_pos;

    public Transform EffectHoler;
    public GameObject LvTip;
    public Image bgImage;

    public Sprite[] bgSprites;
    // Start is called before the first frame update
    private void Start()
    {
        // Instance is only set in Start, so other scripts must not call through it before this
        // object's Start has run.
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void playCoin(Transform game)
    {
        GameObject coin = Instantiate(Ef_Coin, transform);
        // SetParent with false keeps local values, so the local position and rotation copied next
        // are taken in EffectHoler's space; the effect lines up with the source only when the
        // source's parent uses that same space.
        coin.transform.SetParent(EffectHoler, false);
        coin.transform.localPosition = game.localPosition;
        coin.transform.localRotation = game.localRotation;
    }

    public void playStat(Transform game)
    {
        GameObject stat = Instantiate(Ef_Stat, transform);
        stat.transform.SetParent(EffectHoler, false);
        stat.transform.localPosition = game.localPosition;
        stat.transform.localRotation = game.localRotation;
    }

    public void playIce(Transform game)
    {
        GameObject Ice = Instantiate(Ef_Ice, transform);
        Ice.transform.SetParent(EffectHoler, false);
        Ice.transform.localPosition = game.localPosition;
        Ice.transform.localRotation = game.localRotation;
    }

    public void playGunFire(Transform game)
    {
        audio_Controller.Instance.playEffectSound(audio_Controller.Instance.FireClip);
        GameObject Gunfire = Instantiate(Ef_GunFire, transform);
        Gunfire.transform.SetParent(EffectHoler, false);
        Gunfire.transform.localPosition = game.localPosition;
        Gunfire.transform.localRotation = game.localRotation;
    }

    public void playSeaWave(Transform game,int bgIndex)
    {
        audio_Controller.Instance.playEffectSound(audio_Controller.Instance.SeaWaveClip);
        GameObject SeaWave = Instantiate(Ef_SeaWave);
        SeaWave.transform.SetParent(EffectHoler, false);
    }

    public void changeBg(int bgIndex)
    {
        // bgIndex must lie within bgSprites; Gun_Controller passes (playerlevel / 20) % 4, so
        // values 0 to 3 arrive here.
        bgImage.sprite = bgSprites[bgIndex];
    }

    public void playGunChange()
    {
        GameObject GunChange = Instantiate(Ef_GunChange, transform);
        GunChange.transform.SetParent(EffectHoler, false);
        GunChange.transform.localPosition = Gun_pos.transform.localPosition;
        GunChange.transform.localRotation = Gun_pos.transform.localRotation;
    }

    public void playLevelUp(Transform game)
    {
        GameObject LevelUp = Instantiate(Ef_LevelUp, transform);
        // Only this overload plays the level-up sound; Gun_Controller calls both overloads in a
        // row, so one level-up spawns two effect objects and one sound.
        audio_Controller.Instance.playEffectSound(audio_Controller.Instance.LevelUpClip);
        LevelUp.transform.SetParent(EffectHoler, false);
        LevelUp.transform.localPosition = game.localPosition;
        LevelUp.transform.localRotation = game.localRotation;
    }

    public void playLevelUp(Transform game, int playerlevel)
    {
        GameObject LevelUp = Instantiate(Ef_LevelUp, transform);
        LevelUp.transform.SetParent(EffectHoler, false);
        LevelUp.transform.localPosition = game.localPosition;
        LevelUp.transform.localRotation = game.localRotation;
        LvTip.SetActive(true);
        LvTip.transform.Find("Level").GetComponent<Text>().text = playerlevel.ToString();
        // The hide coroutine runs on this controller rather than on LvTip, and it deactivates the
        // tip after 0.8 s.
        StartCoroutine(LvTip.GetComponent<Ef_hide>().hideSelf(0.8f));
    }
}
