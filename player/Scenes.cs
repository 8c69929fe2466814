using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FishGame
{
    /// <summary>
    /// The two scenes built in code with the real classes, holding the references that the editor's
    /// scenes would. The view spans x -8 to 8 and y -5 to 5, and screen points equal world points.
    /// Art and sounds are blank placeholders that carry only a name.
    /// </summary>
    public static class Scenes
    {
        // Per fish type, in FishType order; types 15 and 16 are worth 400 gold or more.
        static readonly int[] Maxnum = { 10, 10, 9, 9, 8, 8, 7, 7, 6, 6, 5, 5, 4, 4, 3, 3, 3 };
        static readonly int[] MaxSpeed = { 4, 4, 4, 4, 4, 4, 4, 4, 3, 3, 3, 3, 3, 3, 3, 3, 3 };
        static readonly int[] HP = { 3, 5, 8, 10, 15, 20, 25, 30, 40, 50, 60, 80, 100, 150, 200, 400, 500 };
        static readonly int[] Gold = { 2, 3, 4, 5, 6, 8, 10, 12, 15, 20, 25, 30, 40, 60, 80, 400, 500 };
        static readonly int[] Exp = { 5, 6, 8, 10, 12, 15, 18, 20, 25, 30, 40, 50, 60, 80, 100, 300, 400 };

        public static void Menu()
        {
            Start_setting menu = new GameObject("Menu").AddComponent<Start_setting>();
            menu.Bg = Make("Bg", null);
            MakeButton("Quite_Game", menu.Bg.transform, null);
            MakeButton("New game", menu.Bg.transform, menu.newGame);
            MakeButton("Continue", menu.Bg.transform, menu.ContinueGame);
            new GameObject("EventSystem").AddComponent<EventSystem>();
        }

        public static void Game()
        {
            RectTransform canvas = new GameObject("Canvas").AddComponent<RectTransform>();
            Camera camera = Make("Main Camera", null).AddComponent<Camera>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            Transform prefabs = Make("Prefabs", null).transform;
            prefabs.gameObject.SetActive(false);

            Effect_controller effects = Make("Effects", null).AddComponent<Effect_controller>();
            effects.bgImage = Make("Background", canvas).AddComponent<Image>();
            effects.bgSprites = new Sprite[4];
            for (int i = 0; i < 4; i++)
                effects.bgSprites[i] = new Sprite { name = "bg" + i };

            GameObject hud = Make("HUD", canvas);
            Gun_Controller gun = hud.AddComponent<Gun_Controller>();
            UI_show ui = hud.AddComponent<UI_show>();
            Button_Function buttons = canvas.gameObject.AddComponent<Button_Function>();
            ui.Level = MakeText("Level", hud.transform);
            ui.Levelname = MakeText("Levelname", hud.transform);
            ui.moneynum = MakeText("Gold", hud.transform);
            ui.smalldeatime = MakeText("SmallTimer", hud.transform);
            ui.bigdeatime = MakeText("BigTimer", hud.transform);
            ui.bigdeatimebut = MakeButton("Bonus", hud.transform, null);
            ui.bigdeatimebut.gameObject.SetActive(false);
            ui.setbut = MakeButton("Set", hud.transform, buttons.SetButton);
            ui.backbut = MakeButton("Back", hud.transform, buttons.BackMainScence);
            ui.expslider = Make("Exp", hud.transform).AddComponent<Slider>();
            gun.costText = MakeText("Cost", hud.transform);
            gun.costText.text = "￥" + gun.GunCost[0];

            buttons.SetPanel = Make("SetPanel", canvas);
            MakeButton("BackGame", buttons.SetPanel.transform, buttons.BackGame);
            MakeButton("Mute", buttons.SetPanel.transform, buttons.MuteBGM);
            buttons.SetPanel.SetActive(false);

            GameObject holder = Make("Gun", canvas, 0, -4.5f);
            Gun_Follow follow = holder.AddComponent<Gun_Follow>();
            follow.Ord90Canvers = canvas;
            follow.Camera = camera;
            gun.gunPrefabs = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                gun.gunPrefabs[i] = Make("Gun" + (i + 1), holder.transform);
                Make("Firepos", gun.gunPrefabs[i].transform, 0, 1);
                gun.gunPrefabs[i].SetActive(i == 0);
            }

            ObjectPool pool = Make("ObjectPool", null).AddComponent<ObjectPool>();
            pool.FishHolder = Make("FishHolder", null).transform;
            pool.BulletHoler = Make("BulletHoler", null).transform;
            pool.WebHoler = Make("WebHoler", null).transform;
            pool.CoinHoler = Make("CoinHoler", null).transform;
            pool.FishPrefabs = new GameObject[17];
            pool.FishDiePrefabs = new GameObject[17];
            for (int i = 0; i < 17; i++)
            {
                GameObject fish = Make(((FishType)i).ToString(), prefabs);
                Fish_ablity ablity = fish.AddComponent<Fish_ablity>();
                ablity.Maxnum = Maxnum[i];
                ablity.MaxSpeed = MaxSpeed[i];
                ablity.HP = HP[i];
                ablity.Gold = Gold[i];
                ablity.Exp = Exp[i];
                fish.AddComponent<SpriteRenderer>().sortingOrder = i * 5 + 1;
                fish.AddComponent<Ef_automove>();
                fish.AddComponent<Ef_autoroation>();
                fish.AddComponent<Fish_Fiter>();
                MakeTrigger(fish, "Fish", 1, 0.6f);
                pool.FishPrefabs[i] = fish;
                pool.FishDiePrefabs[i] = Make(fish.name + "_die", prefabs);
                pool.FishDiePrefabs[i].AddComponent<FishDie_abity>();
            }
            pool.WebPrefabs = new GameObject[5];
            for (int g = 0; g < 5; g++)
            {
                pool.WebPrefabs[g] = Make("Web" + (g + 1), prefabs);
                pool.WebPrefabs[g].AddComponent<Web_ablity>();
                MakeTrigger(pool.WebPrefabs[g], "Web", 1 + 0.5f * g, 1 + 0.5f * g);
            }
            pool.CoinPrefabs = new GameObject[2];
            for (int c = 0; c < 2; c++)
            {
                pool.CoinPrefabs[c] = Make("Coin" + c, prefabs);
                pool.CoinPrefabs[c].AddComponent<Ef_moveto>();
                MakeTrigger(pool.CoinPrefabs[c], "Untagged", 0.4f, 0.4f);
            }
            pool.Gun2bullet = MakeBullets(1, prefabs);
            pool.Gun3bullet = MakeBullets(2, prefabs);
            pool.Gun4bullet = MakeBullets(3, prefabs);
            pool.Gun5bullet = MakeBullets(4, prefabs);
            pool.Gun1000bullet = MakeBullets(5, prefabs);
            pool.ChoseBullet = new GameObject[10];

            // Spawn points just outside the view, facing in, and "Box" walls beyond them.
            FisherMaker maker = Make("FisherMaker", null).AddComponent<FisherMaker>();
            maker.FishPrefabs = pool.FishPrefabs;
            maker.FishHolder = pool.FishHolder;
            maker.GenPostion = new[]
            {
                Make("Spawn", null, -9, 2).transform, Make("Spawn", null, -9, -2).transform,
                Make("Spawn", null, 9, 2, 180).transform, Make("Spawn", null, 9, -2, 180).transform,
                Make("Spawn", null, -3, 6, -90).transform, Make("Spawn", null, 3, 6, -90).transform,
            };
            MakeTrigger(Make("Wall", null, -11, 0), "Box", 1, 24);
            MakeTrigger(Make("Wall", null, 11, 0), "Box", 1, 24);
            MakeTrigger(Make("Wall", null, 0, 8), "Box", 24, 1);
            MakeTrigger(Make("Wall", null, 0, -8), "Box", 24, 1);
            MakeTrigger(Make("Coin_collecter", null, -6, -4.5f), "Collect", 1, 1);

            effects.Ef_Coin = MakeEffect("Ef_Coin", prefabs, 1);
            effects.Ef_Stat = MakeEffect("Ef_Stat", prefabs, 1);
            effects.Ef_Ice = MakeEffect("Ef_Ice", prefabs, 1);
            effects.Ef_GunFire = MakeEffect("Ef_GunFire", prefabs, 0.2f);
            effects.Ef_SeaWave = MakeEffect("Ef_SeaWave", prefabs, 7);
            effects.Ef_SeaWave.transform.localPosition = new Vector3(-10, 0, 0);
            effects.Ef_SeaWave.AddComponent<Ef_seaWavemove>();
            effects.Ef_GunChange = MakeEffect("Ef_GunChange", prefabs, 0.5f);
            effects.Ef_LevelUp = MakeEffect("Ef_LevelUp", prefabs, 1);
            effects.Gun_pos = holder;
            effects.EffectHoler = Make("EffectHoler", null).transform;
            effects.LvTip = Make("LvTip", canvas);
            effects.LvTip.AddComponent<Ef_hide>();
            MakeText("Level", effects.LvTip.transform);
            effects.LvTip.SetActive(false);

            audio_Controller sound = Make("Audio", null).AddComponent<audio_Controller>();
            sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
            sound.audioSource.Play();
            sound.ChangGunClip = new AudioClip { name = "ChangGun" };
            sound.SeaWaveClip = new AudioClip { name = "SeaWave" };
            sound.GoldClip = new AudioClip { name = "Gold" };
            sound.FireClip = new AudioClip { name = "Fire" };
            sound.LevelUpClip = new AudioClip { name = "LevelUp" };
            sound.ButtonClip = new AudioClip { name = "Button" };
            sound.NotEnough = new AudioClip { name = "NotEnough" };

            GameObject water = Make("Water", null);
            water.AddComponent<MeshRenderer>();
            water.AddComponent<Water_WaveEffect>().textures = new[]
            {
                new Texture { name = "water0" }, new Texture { name = "water1" }, new Texture { name = "water2" },
            };
        }

        static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float angle = 0)
        {
            GameObject obj = new GameObject(name);
            obj.transform.SetParent(parent, false);
            obj.transform.localPosition = new Vector3(x, y, 0);
            obj.transform.localRotation = Quaternion.Euler(0, 0, angle);
            return obj;
        }

        static Text MakeText(string name, Transform parent) => Make(name, parent).AddComponent<Text>();

        static Button MakeButton(string name, Transform parent, UnityAction click)
        {
            Button button = Make(name, parent).AddComponent<Button>();
            if (click != null)
                button.onClick.AddListener(click);
            return button;
        }

        static void MakeTrigger(GameObject obj, string tag, float width, float height)
        {
            obj.tag = tag;
            obj.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        }

        static GameObject MakeEffect(string name, Transform parent, float seconds)
        {
            GameObject effect = Make(name, parent);
            effect.AddComponent<Ef_destoy>().destime = seconds;
            return effect;
        }

        /// <summary>One gun's ten bullets, one for each ten player levels.</summary>
        static GameObject[] MakeBullets(int gun, Transform parent)
        {
            GameObject[] bullets = new GameObject[10];
            for (int v = 0; v < 10; v++)
            {
                bullets[v] = Make("Bullet" + gun + "_" + v, parent);
                bullets[v].AddComponent<Bullet_abity>();
                bullets[v].AddComponent<Ef_automove>();
                MakeTrigger(bullets[v], "Untagged", 0.2f, 0.4f);
            }
            return bullets;
        }
    }
}
