/*
 * The tests drive the game only through Game.Start and text commands passed to Game.Run, catch
 * everything printed, and assert on lines of the "show" dump and on live object state. The game
 * state lives in shared statics such as Gun_Controller.Instance and ObjectPool.Instance, so the
 * assembly attribute turns off parallel runs. Each test opens a fresh game with NewGame before it
 * changes fields or reads the instance. PlaceFish skips the random spawner so that a hit or a wall
 * can be set up at a known point. Expected experience fractions follow a threshold of 1000 + 200 ×
 * level, which the level-up tests show.
 */
using System;
using System.IO;
using System.Linq;
using FishGame;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, then the rules the jobs rest on. Each starts from the menu
/// that player/ builds and types the start's commands; fish spawn at random, so the assertions hold
/// for every draw.
/// </summary>
public class JobTests
{
    /// <summary>Runs typed commands and returns what the program printed.</summary>
    static string Play(params string[] commands)
    {
        // The real writer is kept and put back in finally, so a throwing command can't leave later
        // tests writing into this StringWriter. The value Game.Run returns is ignored here;
        // Quit_EndsTheProgram reads it directly.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                Game.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static Gun_Controller NewGame()
    {
        Game.Start();
        // The short wait lets the pressed button take effect before the gun instance is read.
        Play("press New game", "wait 0.1");
        return Gun_Controller.Instance;
    }

    /// <summary>A fish taken from the pool as FisherMaker takes it, held still at a point.</summary>
    static GameObject PlaceFish(int type, float x, float y)
    {
        GameObject fish = ObjectPool.Instance.Get(type);
        // Fishindex is set by hand as the spawner would set it, because the pool hands out objects
        // by type only.
        fish.GetComponent<Fish_ablity>().Fishindex = type;
        // Speed 0 keeps the fish at the point given, so later hits and wall checks don't depend on
        // movement.
        fish.GetComponent<Ef_automove>().speed = 0;
        fish.transform.position = new Vector3(x, y, 0);
        return fish;
    }

    [Fact]
    public void NewGame_ClearsTheSaveAndStartsFromTheDefaults()
    {
        // Level 7 is given to the first game, which Back then saves. The second New game must
        // still show level 1, so New game discards the save instead of loading it.
        NewGame().playerlevel = 7;
        Play("press Back");
        NewGame();
        string screen = Play("show");
        Assert.Contains("scene 1", screen);
        foreach (string shown in new[] { "HUD/Gold: 600", "HUD/Level: 1", "HUD/Exp: 0.00", "HUD/SmallTimer: 60", "HUD/BigTimer: 240s" })
            Assert.Contains(shown, screen);
    }

    [Fact]
    public void Continue_AfterARestart_BringsBackTheSavedGame()
    {
        Gun_Controller gun = NewGame();
        gun.playerlevel = 3;
        gun.exp = 700;
        gun.startmoney = 595;
        Play("wait 2", "press Back");
        Game.Start();
        string screen = Play("press Continue", "wait 0.1", "show");
        // Exp is 700 / (1000 + 200 × 3) = 0.4375, which shows as 0.44. The two seconds waited
        // before saving bring the timers from 60 and 240 down to 58 and 238, so the timers are
        // saved as well.
        foreach (string shown in new[] { "HUD/Gold: 595", "HUD/Level: 3", "HUD/Exp: 0.44", "HUD/SmallTimer: 58", "HUD/BigTimer: 238s" })
            Assert.Contains(shown, screen);
    }

    [Fact]
    public void Quit_EndsTheProgram()
    {
        Game.Start();
        // Game.Run returns false once the program should end.
        Assert.False(Game.Run("press Quite_Game"));
    }

    [Fact]
    public void FishSchools_OneTypeASecond_FishComeInAndSwim()
    {
        NewGame();
        string early = Play("wait 0.8", "show");
        // The second word of each "fish " line names the type. Two or three fish of a single type
        // after 0.8 s shows that one school spawns at a time.
        string[] fish = early.Split('\n').Where(line => line.StartsWith("fish ")).Select(line => line.Split(' ')[1]).ToArray();
        Assert.InRange(fish.Length, 2, 3);
        Assert.Single(fish.Distinct());
        Fish_ablity first = Object.FindObjectsOfType<Fish_ablity>()[0];
        Vector3 start = first.transform.position;
        Play("wait 0.5");
        // 0.4 units in 0.5 s rules out fish standing still without depending on any one speed.
        Assert.True((first.transform.position - start).magnitude > 0.4f);
    }

    [Fact]
    public void Fish_AtAWall_GoesBackToItsPoolWithItsBaseSortingOrder()
    {
        NewGame();
        // A fish at x = 10.2 is already past the wall, so one 0.04 s step is enough for it to be
        // returned.
        GameObject fish = PlaceFish(3, 10.2f, 0);
        fish.GetComponent<SpriteRenderer>().sortingOrder = 40;
        Play("wait 0.04");
        Assert.False(fish.activeSelf);
        // 16 is the base order for type 3. The 40 set above must not survive the return to the
        // pool.
        Assert.Equal(16, fish.GetComponent<SpriteRenderer>().sortingOrder);
        // Getting the same object back proves the fish went into the pool and was not destroyed.
        Assert.Same(fish, ObjectPool.Instance.Get(3));
    }

    [Fact]
    public void Aim_TurnsTheGunTowardTheMouse()
    {
        NewGame();
        // The gun sits at (0, -4.5), so the mouse at (4, -0.5) lies 4 right and 4 up, 45° to the
        // right of up. A turn to the right is a negative turn about z, so 360 − 45 = 315. The
        // mirrored point gives 45.
        Assert.Contains("gun Gun1 heading 315", Play("aim 4 -0.5", "show"));
        Assert.Contains("gun Gun1 heading 45", Play("aim -4 -0.5", "show"));
    }

    [Fact]
    public void ChangeGun_StepsTheCostAndWrapsAtBothEnds()
    {
        NewGame();
        string down = Play("wheel -4", "show");
        Assert.Contains("HUD/Cost: ￥40", down);
        Assert.Contains("gun Gun2", down);
        // Each wheel notch is one step and plays one ChangGun sound, so four notches give four
        // sounds.
        Assert.Equal(4, down.Split("sound: ChangGun").Length - 1);
        Assert.Contains("Ef_GunChange(Clone)", down);
        Assert.Contains("gun Gun1", Play("wheel 1", "show"));
        // Stepping the other way past the cheapest cost wraps to the dearest gun, ￥1000 with Gun5.
        // One notch back down from there wraps again to ￥5 with Gun1.
        string wrappedUp = Play("wheel 4", "show");
        Assert.Contains("HUD/Cost: ￥1000", wrappedUp);
        Assert.Contains("gun Gun5", wrappedUp);
        string wrappedDown = Play("wheel -1", "show");
        Assert.Contains("HUD/Cost: ￥5", wrappedDown);
        Assert.Contains("gun Gun1", wrappedDown);
    }

    [Fact]
    public void Fire_TakesTheCostAndShootsAlongTheGun()
    {
        NewGame();
        string shot = Play("wheel -1", "click 4 -0.5", "show");
        Assert.Contains("HUD/Gold: 590", shot);
        Assert.Contains("sound: Fire", shot);
        Assert.Contains("Ef_GunFire(Clone)", shot);
        Bullet_abity bullet = Object.FindObjectsOfType<Bullet_abity>().Single();
        Play("wait 0.2");
        Vector3 flown = bullet.transform.position - new Vector3(0, -4.5f, 0);
        // The shot aims from (0, -4.5) at (4, -0.5) on the 45° line, so the bullet's distance
        // flown in x and in y stays equal.
        Assert.InRange(flown.x - flown.y, -0.01f, 0.01f);
        Assert.Equal(0, bullet.Gunindex);
        // Returning the bullet by hand must deactivate it and hand the same object back on the
        // next GetBullet.
        ObjectPool.Instance.addBullet(0, bullet.gameObject, 1);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.Same(bullet.gameObject, ObjectPool.Instance.GetBullet(0, 1));
    }

    [Fact]
    public void Fire_WithTooLittleGoldOrOverAButton_TakesNothing()
    {
        NewGame().startmoney = 3;
        // 3 gold is less than the cost of a shot, so the click gives only the NotEnough sound and
        // no bullet.
        string poor = Play("click 0 2", "show");
        Assert.Contains("sound: NotEnough", poor);
        Assert.Contains("HUD/Gold: 3", poor);
        Assert.DoesNotContain("bullet at", poor);
        Gun_Controller.Instance.startmoney = 600;
        // The click that presses a button must not also fire a shot.
        string overButton = Play("press Set", "show");
        Assert.Contains("HUD/Gold: 600", overButton);
        Assert.DoesNotContain("bullet at", overButton);
    }

    [Fact]
    public void Catch_BulletWebFishCoin()
    {
        NewGame();
        // The fish sits straight above the gun, so a click at (0, 0) fires straight up through it.
        // HP 1 lets one hit kill it.
        GameObject fish = PlaceFish(15, 0, -2.5f);
        fish.GetComponent<Fish_ablity>().HP = 1;
        string hit = Play("click 0 0", "wait 0.15", "show");
        Assert.False(fish.activeSelf);
        // A fish of type 15 taken afresh from the pool has its full 400 HP again, not the 1 set
        // above.
        Assert.Equal(400, PlaceFish(15, 6, 4).GetComponent<Fish_ablity>().HP);
        Assert.Contains("web at", hit);
        Assert.Contains("coin at", hit);
        Assert.Contains("Ef_Coin(Clone)", hit);
        Assert.Contains("Ef_Stat(Clone)", hit);
        Assert.True(Gun_Controller.Instance.startmoney >= 995);
        Assert.Contains(Object.FindObjectsOfType<FishDie_abity>(), die => die.Fishindex == 15);
        // 3.5 s gives the coin time to fly home and pay, which plays the Gold sound. By then the
        // web, the coin effect and the dying fish are all cleared away.
        string later = Play("wait 3.5", "show");
        Assert.Contains("sound: Gold", later);
        Assert.DoesNotContain("web at", later);
        Assert.DoesNotContain("Ef_Coin(Clone)", later);
        Assert.DoesNotContain(Object.FindObjectsOfType<FishDie_abity>(), die => die.Fishindex == 15);
    }

    [Fact]
    public void Catch_CoinTypeByGold_AndTheBulletVanishesAtAWall()
    {
        NewGame();
        // Each pair gives a fish type, the coin index its death should give and the effect to look
        // for. The Ef_Coin effect must not appear for type 0, while Ef_Ice must appear for type
        // 16.
        foreach ((int type, int coin, string effect) in new[] { (0, 1, "Ef_Coin"), (16, 0, "Ef_Ice") })
        {
            GameObject fish = PlaceFish(type, 6, 4);
            GameObject web = ObjectPool.Instance.GetWeb(0);
            // A web set right on the fish with damage 1000 kills it in a single step, with no
            // bullet flight involved.
            web.GetComponent<Web_ablity>().demage = 1000;
            web.transform.position = fish.transform.position;
            string caught = Play("wait 0.04", "show");
            Assert.Equal(type == 16, caught.Contains(effect + "(Clone)"));
            Assert.Contains(Object.FindObjectsOfType<Ef_moveto>(), moving => moving.Coinindex == coin);
        }
        Play("click 0 2");
        // The bullet is moved to y = 7.4, past the top wall. It must vanish there without leaving
        // a web behind.
        Object.FindObjectsOfType<Bullet_abity>().Single().transform.position = new Vector3(0, 7.4f, 0);
        Play("wait 0.04");
        Assert.Empty(Object.FindObjectsOfType<Bullet_abity>());
        Assert.Empty(Object.FindObjectsOfType<Web_ablity>());
    }

    [Fact]
    public void BonusTimers_SmallPaysItselfBigWaitsForItsButton()
    {
        Gun_Controller gun = NewGame();
        // The Bonus button stays hidden until the big timer runs out, so pressing it fails at
        // first.
        Assert.Contains("no shown button Bonus", Play("press Bonus"));
        gun.slasttime = 1;
        gun.blasttime = 1;
        string ranOut = Play("wait 1.1", "show");
        // When the small timer runs out it pays itself, 600 + 100 = 700, and starts again at 60.
        // When the big timer runs out it only shows the button.
        Assert.Contains("HUD/Gold: 700", ranOut);
        Assert.Contains("HUD/SmallTimer: 60", ranOut);
        Assert.Contains("HUD/Bonus", ranOut);
        Assert.DoesNotContain("HUD/BigTimer", ranOut);
        string paid = Play("press Bonus", "show");
        // Pressing Bonus pays 1030 (700 to 1730) and restarts the big timer at 240 s.
        Assert.Contains("HUD/Gold: 1730", paid);
        Assert.Contains("HUD/BigTimer: 240s", paid);
        Assert.DoesNotContain("HUD/Bonus", paid);
    }

    [Fact]
    public void LevelUp_CarriesTheSurplusAndShowsTheTip()
    {
        Gun_Controller gun = NewGame();
        gun.exp = 1200;
        // An exp of exactly the level-1 threshold of 1200 does not level up. 1250 does, and the
        // surplus of 50 carries over.
        Assert.Contains("HUD/Level: 1", Play("wait 0.04", "show"));
        gun.exp = 1250;
        string up = Play("wait 0.04", "show");
        Assert.Contains("HUD/Level: 2", up);
        Assert.Equal(50, gun.exp);
        Assert.Contains("sound: LevelUp", up);
        Assert.Contains("LvTip/Level: 2", up);
        Assert.Equal(2, up.Split("Ef_LevelUp(Clone)").Length - 1);
        Assert.DoesNotContain("LvTip", Play("wait 1", "show"));
    }

    [Fact]
    public void LevelUp_EveryTwentyLevels_SeaWaveAndNextBackground()
    {
        Gun_Controller gun = NewGame();
        foreach ((int level, string background) in new[] { (20, "bg1"), (80, "bg0") })
        {
            gun.playerlevel = level - 1;
            // At playerlevel L − 1 the threshold is 1000 + 200 × (L − 1), so one point more
            // reaches level L. For level 20 that is 4800 + 1 = 4801.
            gun.exp = 1000 + 200 * (level - 1) + 1;
            string wave = Play("wait 0.04", "show");
            Assert.Contains("sound: SeaWave", wave);
            Assert.Contains("Ef_SeaWave(Clone)", wave);
            Assert.Contains("Canvas/Background: " + background, wave);
        }
        // No level-up in this step means no SeaWave.
        Assert.DoesNotContain("sound: SeaWave", Play("wait 0.04"));
    }

    [Fact]
    public void Hud_ShowsTheCurrentValues()
    {
        Gun_Controller gun = NewGame();
        gun.startmoney = 1234;
        gun.playerlevel = 47;
        gun.exp = 520;
        string screen = Play("wait 0.04", "show");
        // Exp is 520 / (1000 + 200 × 47) = 520 / 10400 = 0.05.
        foreach (string shown in new[] { "HUD/Gold: 1234", "HUD/Level: 47", "HUD/Levelname: 大亨", "HUD/Exp: 0.05" })
            Assert.Contains(shown, screen);
    }

    [Fact]
    public void SettingsPanel_OpensAndCloses()
    {
        NewGame();
        Assert.Contains("SetPanel/BackGame", Play("press Set", "show"));
        Assert.DoesNotContain("SetPanel", Play("press BackGame", "show"));
    }

    [Fact]
    public void Mute_SilencesAndResumes()
    {
        NewGame();
        // Once muted, the test shot still fires but prints no sound line, and the music pauses.
        // Pressing Mute again undoes both.
        string muted = Play("press Set", "press Mute", "click 0 2", "show");
        Assert.Contains("music: paused", muted);
        Assert.DoesNotContain("sound:", muted);
        string resumed = Play("press Mute", "click 0 2", "show");
        Assert.Contains("music: playing", resumed);
        Assert.Contains("sound: Fire", resumed);
    }

    [Fact]
    public void SaveAndBack_SavesAndOpensTheMenu()
    {
        Gun_Controller gun = NewGame();
        gun.playerlevel = 9;
        string menu = Play("press Back", "show");
        // Back saves and opens scene 0. Continue must then bring back the level set before.
        Assert.Contains("scene 0", menu);
        Assert.Contains("Bg/Continue", menu);
        Play("press Continue", "wait 0.1");
        Assert.Equal(9, Gun_Controller.Instance.playerlevel);
    }

    [Fact]
    public void Water_ShowsItsTexturesInTurn()
    {
        NewGame();
        string[] seen = Enumerable.Range(0, 4)
            .Select(_ => Play("wait 0.1", "show").Split('\n').Single(line => line.StartsWith("Water: ")))
            .ToArray();
        for (int i = 1; i < 4; i++)
            Assert.Equal((int.Parse(seen[i - 1][^1..]) + 1) % 3, int.Parse(seen[i][^1..]));
    }
}
