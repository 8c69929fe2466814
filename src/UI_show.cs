/*
 * Copies Gun_Controller's state to the HUD each frame: level, a title chosen per ten levels,
 * money, both countdowns and an experience bar. It also owns the big-reward button, which is shown
 * once the big countdown reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_show : MonoBehaviour
{
    string[] lvnames =new string[]{ "小白", "新手", "摸鱼", "老鸟", "大亨", "小牛", "大牛", "小拿", "大拿","“萌新”" };
    public Text Level;
    private int lv;
    public Text Levelname;
    string lvname;
    public Text moneynum;
    int monum;
    public Text smalldeatime;
    public Text bigdeatime;

    public Button bigdeatimebut;
    public Button backbut;
    public Button setbut;

    public Slider expslider;
    float exp;

    Gun_Controller gun_Controller;
    public static UI_show Instance;

    private void Awake()
    {
        Instance = this;
        // Gun_Controller must sit on this same GameObject.
        gun_Controller = GetComponent<Gun_Controller>();
        bigdeatimebut.onClick.AddListener(()=>
         {
             // Pays 1000 plus 30 per level (for example, 1300 at level 10), then hides the button
             // and restarts the 240 s countdown.
             Gun_Controller.Instance.startmoney += 1000+30*lv;
             print("lv   "+lv);
             print(1000 + 30 * lv);
             bigdeatimebut.gameObject.SetActive(false);
             bigdeatime.gameObject.SetActive(true);
            Gun_Controller.Instance.blasttime = 240;
         });
    }

    // Update is called once per frame
    void Update()
    {
        upgun();
        show_UI();

    }

    private void upgun()
    {
        lv = gun_Controller.playerlevel;
        // One title per ten levels, so level 35 picks entry 3; from level 100 on, the fixed last
        // title is used instead of indexing past the array.
        lvname = lv / 10 > 9 ? "“萌新”" : lvnames[lv / 10];
        monum = gun_Controller.startmoney;
        exp = gun_Controller.exp;
        if (gun_Controller.blasttime <= 0)
        {
            bigdeatime.gameObject.SetActive(false);
            bigdeatimebut.gameObject.SetActive(true);
        }

    }
    private void show_UI()
    {
        Level.text = lv.ToString();
        Levelname.text = lvname;
        moneynum.text = monum.ToString();
        smalldeatime.text = gun_Controller.slasttime.ToString();
        bigdeatime.text = gun_Controller.blasttime.ToString()+"s";
        // Uses the same 1000 + 200 × level threshold as Gun_Controller.level_up, so the bar runs
        // from 0 to 1 within a level.
        expslider.value = exp / (1000 + lv * 200);
    }
}
