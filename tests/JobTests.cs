/*
 * Drives the game end to end through a Game harness, one scenario per test. It clicks named
 * objects, taps, waits and steps frames, then checks saved prefs, scene objects and the text in
 * game.Screen and game.Output. Most tests skip ahead by writing levels, currencies, counters or
 * unlock times straight through PlayerPrefsManager, then step a frame so scripts pick up the new
 * values before the next click. Each test builds its own Game in a using declaration. The Kill and
 * SpawnBoss helpers chain so that boss tests reuse the kill path.
 */
using System;
using System.IO;
using System.Linq;
using Assets.Utilities;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, driven as the start drives it.</summary>
public class JobTests
{
    /// <summary>
    /// Zeroes the current monster's health and waits 1.5 seconds. Callers check gold, level and the
    /// next monster right after this call, so they depend on the death being handled within that
    /// wait.
    /// </summary>
    static void Kill(Game game)
    {
        Game.Monster.health = 0;
        game.Wait(1.5f);
    }

    /// <summary>
    /// Sets the monster level, puts the counter at 9, kills the current monster and then clicks
    /// Barrel(Clone). Callers then treat Game.Monster as the boss: in BossCycle, level 0 gives a
    /// mini-boss and level 99 gives a Phantom.
    /// </summary>
    static void SpawnBoss(Game game, int level)
    {
        PlayerPrefsManager.SetLevel("monster", level);
        PlayerPrefsManager.SetMonsterCounter(9);
        Kill(game);
        game.Click("Barrel(Clone)");
    }

    [Fact]
    public void StartAndSave()
    {
        // closeDaily false keeps the daily bonus window open, which this test needs so it can
        // click Day 1 and later see Daily again after a reset.
        using var game = new Game(closeDaily: false);
        Assert.Equal(1, PlayerPrefs.GetInt("started"));
        Assert.Contains("[Day 1]\n", game.Screen);
        Assert.Contains("Tips menuText: Menu\n", game.Screen);
        Assert.True(Spawner.currentMonster);
        game.Click("Day 1");
        game.Click("Close Miscellaneous");
        game.Click("Skip Help");
        game.Click("Help");
        Assert.True(GameObject.Find("Help Image"));
        // Raising the monster level to 50 and calling Start again checks that a restart builds the
        // monster from the saved level, with health GetMobLive(50). It also checks that the
        // restart keeps the 100 gold from Day 1 and leaves both windows closed.
        PlayerPrefsManager.SetLevel("monster", 50);
        game.Frames(1);
        game.Start();
        Assert.Equal(NumberHelper.GetMobLive(50), Game.Monster.health);
        Assert.Equal(100, Game.Gold);
        Assert.False(GameObject.Find("Miscellaneous Window"));
        Assert.False(GameObject.Find("Help Image"));
        game.Click("Menu");
        // After Reset and another Start, gold is back to 0 and Daily shows again, so Reset clears
        // the saved progress that Start reads.
        game.Click("Reset");
        game.Start();
        Assert.Equal(0, Game.Gold);
        Assert.True(GameObject.Find("Daily"));
    }

    [Fact]
    public void TapAttack()
    {
        using var game = new Game(closeDaily: false);
        // At power level 5, one tap takes 1.35 off the monster, fires the isAttacked trigger, adds
        // one child under Damage Dealer and leaves magic0 at 24.
        PlayerPrefsManager.SetLevel("power", 5);
        game.Click("Close Miscellaneous");
        float health = Game.Monster.health;
        game.Tap();
        Assert.Equal(health - 1.35f, Game.Monster.health, 3);
        Assert.Equal("isAttacked", Spawner.currentMonster.GetComponent<Animator>().lastTrigger);
        Assert.Equal(1, GameObject.Find("Damage Dealer").transform.childCount);
        Assert.Equal(24, PlayerPrefs.GetInt("magic0"));
        // With Triple Salvo at level 2 and active for 10 more seconds, each of the 2 taps deals 3
        // × 1.35 × 1.5 = 6.075. The total loss from the start health is therefore 1.35 + 12.15 =
        // 13.5.
        PlayerPrefsManager.SetLevel("Triple Salvo", 2);
        PlayerPrefsManager.SetUnlockTime("Triple Salvo Active", DateTime.Now.AddSeconds(10));
        game.Frames(1);
        game.Tap(2);
        Assert.Equal(health - 1.35f - 2 * 3 * 1.35f * 1.5f, Game.Monster.health, 3);
        // A counter of 9 plus a kill reaches the same state SpawnBoss starts from, and a tap there
        // is refused and logged as "tap refused".
        PlayerPrefsManager.SetMonsterCounter(9);
        Kill(game);
        game.Tap();
        Assert.Contains("tap refused", game.Output);
    }

    [Fact]
    public void KillAndLoot()
    {
        using var game = new Game();
        // A fresh game shows 0 gold, 0 diamonds, counter 1/10 and level 1, and the first monster
        // has one of three names.
        Assert.Matches("Gold: 0\nDiamonds: 0\n(.|\n)*Counter: 1/10\n(.|\n)*Level: 1\n", game.Screen);
        Assert.Matches("Monster Name: (Crab|Pirate|Seagull)\n", game.Screen);
        GameObject first = Spawner.currentMonster;
        // 54 taps at base damage destroy the first monster object. Gold arrives only after the 1.5
        // second wait, as 1, with the counter at 2/10 and a full health bar on the new monster.
        game.Tap(54);
        Assert.False(first);
        game.Wait(1.5f);
        Assert.Equal(1, Game.Gold);
        Assert.True(Spawner.currentMonster);
        Assert.Contains("Counter: 2/10\n", game.Screen);
        Assert.Contains("Health Bar: fill 1.00\n", game.Screen);
        // Gold set to 1500 shows as 1.5k after one frame, the same prefix format that
        // PricesShowRoundedWithPrefix checks.
        PlayerPrefsManager.SetCurrencyAmount("gold", 1500);
        game.Frames(1);
        Assert.Contains("Gold: 1.5k\n", game.Screen);
    }

    [Fact]
    public void BossCycle()
    {
        using var game = new Game();
        // The level 0 boss is a mini-boss. Its kill moves the level to 2, pays 4 gold on top of
        // the 1 gold from the ordinary kill inside SpawnBoss, and plays the win clip.
        SpawnBoss(game, 0);
        Assert.True(Game.Monster.isMiniBoss);
        Kill(game);
        Assert.Contains("Level: 2\n", game.Screen);
        Assert.Equal(1 + 4, Game.Gold);
        Assert.StartsWith("Spawner engWinClip", GameObject.Find("Spawner audioSource").GetComponent<AudioSource>().lastClip.name);

        // With boss level 5 and chest and background at 99, the level 99 boss is a Phantom. Its
        // kill moves to level 101, pays 1 diamond, resets the boss level to 0, spawns a chest and
        // a bonus, and switches the background to Storm. It also records Phantom in winBoss, and
        // Phantom stays in the spawner's monster array.
        PlayerPrefsManager.SetLevel("boss", 5);
        PlayerPrefsManager.SetLevel("chest", 99);
        PlayerPrefsManager.SetLevel("background", 99);
        SpawnBoss(game, 99);
        Assert.Equal("Phantom(Clone)", Spawner.currentMonster.name);
        Kill(game);
        Assert.Contains("Level: 101\n", game.Screen);
        Assert.Equal(1, PlayerPrefsManager.GetCurrencyAmount("diamonds"));
        Assert.Equal(0, PlayerPrefsManager.GetLevel("boss"));
        Assert.True(GameObject.Find("Chest(Clone)"));
        Assert.True(GameObject.Find("Bonus(Clone)"));
        Assert.Contains("Background: shows Storm\n", game.Screen);
        Assert.Equal(new[] { "Phantom" }, PlayerPrefsX.GetStringArray("winBoss"));
        Assert.Contains(Spawner.instance.monsterArray, m => m.name == "Phantom");

        // Rody and minigun1 are marked bought two frames before the level 199 boss. Moving the
        // boss unlock time one second into the past then resets the counter to 1 at level 200, and
        // at least one of the two must carry a future unlock time.
        PlayerPrefsManager.SetBoughtState("rody", 1);
        PlayerPrefsManager.SetBoughtState("minigun1", 1);
        game.Frames(2);
        SpawnBoss(game, 199);
        PlayerPrefsManager.SetUnlockTime("boss", DateTime.Now.AddSeconds(-1));
        game.Frames(1);
        Assert.Equal(1, PlayerPrefsManager.GetMonsterCounter());
        Assert.Contains("Level: 200\n", game.Screen);
        Assert.True(PlayerPrefsManager.GetUnlockTime("rody") > DateTime.Now || PlayerPrefsManager.GetUnlockTime("minigun1") > DateTime.Now);
    }

    [Fact]
    public void Chest()
    {
        using var game = new Game();
        // Places a chest at (6.2, -1) and waits half a second before clicking. Two clicks open it
        // with the open sprite and chest clip, and 2 seconds later it has paid 2000 gold and
        // removed itself.
        UnityEngine.Object.Instantiate(Spawner.instance.chest, new Vector3(6.2f, -1), Quaternion.identity);
        game.Wait(0.5f);
        game.Click("Chest(Clone)");
        game.Click("Chest(Clone)");
        Assert.StartsWith("Chest engAudioClips", GameObject.Find("Chest(Clone)").GetComponent<AudioSource>().lastClip.name);
        Assert.Equal("Chest openSprite", GameObject.Find("Chest(Clone)").GetComponent<SpriteRenderer>().sprite.name);
        game.Wait(2);
        Assert.Equal(2000, Game.Gold);
        Assert.False(GameObject.Find("Chest(Clone)"));
    }

    [Fact]
    public void Helpers()
    {
        using var game = new Game();
        // With 150 gold, rody costs 100 and hugh's gold buy button is disabled. Buying rody leaves
        // 50 gold and level 1.
        PlayerPrefsManager.SetCurrencyAmount("gold", 150);
        game.Click("Miscellaneous");
        game.Click("Helpers Tab");
        Assert.Contains("rody goldPriceText: 100\n", game.Screen);
        Assert.DoesNotContain("rody panelText", game.Screen);
        Assert.Contains("[hugh buy] can't be clicked\n", game.Screen);
        game.Click("rody buy");
        Assert.Equal(50, Game.Gold);
        Assert.Contains("rody levelText: Level 1\n", game.Screen);
        game.Click("Close Miscellaneous");
        // Health is pinned at 100 so that, after 1.1 seconds, the loss equals exactly one helper
        // hit, GetHelperDamage(1, 1).
        Game.Monster.health = 100;
        game.Wait(1.1f);
        Assert.Equal(100 - NumberHelper.GetHelperDamage(1, 1), Game.Monster.health, 3);
        // A dead helper is gone after 3 seconds, replaced by the rody object and an R.I.P panel.
        // It returns two frames after its unlock time is set one second into the past.
        GameObject.Find("Rody(Clone)").GetComponent<Helper>().Die();
        game.Wait(3);
        Assert.False(GameObject.Find("Rody(Clone)"));
        Assert.True(GameObject.Find("rody"));
        game.Click("Miscellaneous");
        Assert.Contains("rody panelText: R.I.P\n", game.Screen);
        game.Click("Close Miscellaneous");
        PlayerPrefsManager.SetUnlockTime("rody", DateTime.Now.AddSeconds(-1));
        game.Frames(2);
        Assert.True(GameObject.Find("Rody(Clone)"));
        Assert.False(GameObject.Find("rody"));
        // 19 diamonds is not enough for hugh. With 40, two clicks leave 20 diamonds and level 1,
        // so the second click does not buy again.
        PlayerPrefsManager.SetLevel("power", 5);
        PlayerPrefsManager.SetCurrencyAmount("diamonds", 19);
        game.Click("Miscellaneous");
        Assert.Contains("[hugh buy for diamonds] can't be clicked\n", game.Screen);
        PlayerPrefsManager.SetCurrencyAmount("diamonds", 40);
        game.Click("hugh buy for diamonds");
        game.Click("hugh buy for diamonds");
        Assert.Equal(20, PlayerPrefsManager.GetCurrencyAmount("diamonds"));
        Assert.Equal(1, PlayerPrefsManager.GetLevel("hugh"));
    }

    [Fact]
    public void Weapons()
    {
        using var game = new Game();
        // At power 15, minigun1 shows a 9k price, so 10000 gold drops to 1000, while minigun2
        // cannot be bought yet.
        PlayerPrefsManager.SetLevel("power", 15);
        PlayerPrefsManager.SetCurrencyAmount("gold", 10000);
        game.Click("Ship");
        game.Click("Cannons Tab");
        Assert.Contains("minigun1 priceText: 9k\n", game.Screen);
        Assert.Contains("[minigun2 buy] can't be clicked\n", game.Screen);
        game.Click("minigun1 buy");
        Assert.Equal(1000, Game.Gold);
        game.Click("Close Ship");
        // Health set to 1000 is checked after 1.1 seconds against one minigun hit,
        // GetMinigunDamage(1, 1), to two decimals.
        Game.Monster.health = 1000;
        game.Wait(1.1f);
        Assert.Equal(1000 - NumberHelper.GetMinigunDamage(1, 1), Game.Monster.health, 2);
        // A dying minigun plays its English clip through the spawner audio and is removed within
        // two frames. Moving its unlock time into the past brings it back after one frame.
        GameObject.Find("Minigun1(Clone)").GetComponent<Cannon>().Die();
        game.Frames(2);
        Assert.Contains("Spawner audioSource played minigun1 englishClip", game.Screen);
        Assert.False(GameObject.Find("Minigun1(Clone)"));
        PlayerPrefsManager.SetUnlockTime("minigun1", DateTime.Now.AddSeconds(-1));
        game.Frames(1);
        Assert.True(GameObject.Find("Minigun1(Clone)"));
    }

    [Fact]
    public void ShipCannons()
    {
        using var game = new Game();
        PlayerPrefsManager.SetLevel("power", 60);
        // Each cannons purchase costs 15 diamonds, so two purchases take 40 down to 10. After the
        // second, the panel reports that the next one is available after level 90, at power 60.
        PlayerPrefsManager.SetCurrencyAmount("diamonds", 40);
        game.Click("Ship");
        game.Click("Cannons Tab");
        game.Click("cannons buy");
        game.Click("Close Ship");
        // Three frames let the bought cannon spawn before the objects tagged Cannon are counted.
        game.Frames(3);
        Assert.Single(GameObject.FindGameObjectsWithTag("Cannon"));
        game.Click("Ship");
        game.Click("cannons buy");
        Assert.Equal(10, PlayerPrefsManager.GetCurrencyAmount("diamonds"));
        Assert.Contains("cannons panelText: Available after 90 level\n", game.Screen);
        game.Click("Close Ship");
        game.Frames(3);
        Assert.Equal(new[] { "MainCannon1(Clone)", "MainCannon2(Clone)" }, GameObject.FindGameObjectsWithTag("Cannon").Select(c => c.name));
        // The two main cannons take 1000 health down to 840 within 1.1 seconds, 160 in all.
        Game.Monster.health = 1000;
        game.Wait(1.1f);
        Assert.Equal(840, Game.Monster.health);
        // A counter of 10 followed by Start checks that a restart with cannons owned runs 1.1
        // seconds without logging anything to PlayerLoop.errors.
        PlayerPrefsManager.SetMonsterCounter(10);
        game.Frames(1);
        game.Start();
        game.Click("Close Miscellaneous");
        game.Wait(1.1f);
        Assert.Empty(PlayerLoop.errors);
        // Language 1 makes the dying cannon play its Russian clip, leaving one cannon plus the
        // cannon1 object.
        PlayerPrefsManager.SetLanguage(1);
        GameObject.Find("MainCannon1(Clone)").GetComponent<MainCannon>().Die();
        game.Frames(2);
        Assert.Contains("Spawner audioSource played cannon1 russianClip", game.Screen);
        Assert.True(GameObject.Find("cannon1"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Cannon"));
        // At cannons level 5, power 180 and 15 diamonds, the cannons buy button is disabled.
        PlayerPrefsManager.SetLevel("cannons", 5);
        PlayerPrefsManager.SetLevel("power", 180);
        PlayerPrefsManager.SetCurrencyAmount("diamonds", 15);
        game.Click("Ship");
        game.Click("Cannons Tab");
        Assert.Contains("[cannons buy] can't be clicked\n", game.Screen);
    }

    [Fact]
    public void SkillShop()
    {
        using var game = new Game();
        // Salvo Fire's first price takes all 250000 gold, and its price text appears only once it
        // is bought. The upgrade to level 2 costs 750k, again all of the gold.
        PlayerPrefsManager.SetLevel("power", 70);
        PlayerPrefsManager.SetCurrencyAmount("gold", 250000);
        game.Click("Miscellaneous");
        game.Click("Skills Tab");
        Assert.Contains("[Triple Salvo buy] can't be clicked\n", game.Screen);
        Assert.DoesNotContain("Salvo Fire priceText", game.Screen);
        game.Click("Salvo Fire buy");
        Assert.True(PlayerPrefsManager.IsBought("Salvo Fire"));
        Assert.Equal(0, Game.Gold);
        PlayerPrefsManager.SetCurrencyAmount("gold", 750000);
        game.Frames(1);
        Assert.Contains("Salvo Fire priceText: 750k\n", game.Screen);
        game.Click("Salvo Fire upgrade");
        Assert.Equal(2, PlayerPrefsManager.GetLevel("Salvo Fire"));
        Assert.Equal(0, Game.Gold);
    }

    [Fact]
    public void Skills()
    {
        using var game = new Game();
        // Marks four skills bought at level 1. The following frame lets the skill buttons read
        // this.
        foreach (string skill in new[] { "Salvo Fire", "Triple Salvo", "Double Income", "navalRam" })
        {
            PlayerPrefsManager.SetBoughtState(skill, 1);
            PlayerPrefsManager.SetLevel(skill, 1);
        }
        game.Frames(1);
        float health = Game.Monster.health;
        // Salvo Fire deals 2.5 at once, then locks its button behind a full mask. Naval Ram brings
        // the total loss to 7.5 after 1.1 seconds.
        game.Click("Salvo Fire");
        Assert.Equal(health - 2.5f, Game.Monster.health);
        Assert.Contains("[Salvo Fire] can't be clicked\n", game.Screen);
        Assert.Contains("Skills salvoFireButtonMask: fill 1.00\n", game.Screen);
        game.Click("Triple Salvo");
        Assert.True(PlayerPrefsManager.GetUnlockTime("Triple Salvo Active") > DateTime.Now);
        game.Click("Naval Ram");
        game.Wait(1.1f);
        Assert.Equal(health - 7.5f, Game.Monster.health);
        // While Double Income is active, a kill pays 2 gold. Once its Active time is in the past,
        // the next kill pays 1, for 3 in all.
        game.Click("Double Income");
        Kill(game);
        Assert.Equal(2, Game.Gold);
        PlayerPrefsManager.SetUnlockTime("Double Income Active", DateTime.Now.AddSeconds(-1));
        Kill(game);
        Assert.Equal(3, Game.Gold);
    }

    [Fact]
    public void Magic()
    {
        using var game = new Game();
        // Economy level 20 with 9 magic points is too low for spell 0, which fires lowCoin. 30
        // taps then bring the points to 10.
        PlayerPrefsManager.SetLevel("economy", 20);
        PlayerPrefs.SetInt("MagicCurrent", 9);
        game.Click("Magic 0");
        Assert.Equal("lowCoin", GameObject.Find("Magic").GetComponent<Animator>().lastTrigger);
        game.Tap(30);
        Assert.Equal(10, PlayerPrefs.GetInt("MagicCurrent"));
        float health = Game.Monster.health;
        // At 10 points, spell 0 deals 0.5 × 2.5 × 1.5 = 1.875, spends all the points and leaves
        // spell 1 disabled.
        game.Click("Magic 0");
        Assert.Equal(health - 0.5f * 2.5f * 1.5f, Game.Monster.health);
        Assert.Equal(0, PlayerPrefs.GetInt("MagicCurrent"));
        Assert.Contains("[Magic 1] can't be clicked\n", game.Screen);
    }

    [Fact]
    public void Levels()
    {
        using var game = new Game();
        // With 10 gold, the power and economy upgrades each cost 3.15 at level 1, so buying both
        // leaves 10 - 6.3 = 3.7. The economy row is titled Magic.
        PlayerPrefsManager.SetCurrencyAmount("gold", 10);
        game.Click("Ship");
        Assert.Contains("power priceText: 3.15\n", game.Screen);
        Assert.Contains("economy nameText: Magic\n", game.Screen);
        game.Click("power upgrade");
        game.Click("economy upgrade");
        Assert.Equal(2, PlayerPrefsManager.GetLevel("power"));
        Assert.Equal(2, PlayerPrefsManager.GetLevel("economy"));
        Assert.Equal(10 - 2 * 3.15f, Game.Gold, 3);
        Assert.Contains("power levelText: Level 2\n", game.Screen);
    }

    [Fact]
    public void DailyBonus()
    {
        using var game = new Game(closeDaily: false);
        // Day 1 pays 100 gold and locks Day 2 until the daily unlock time passes. At daily level
        // 19 the claimable day is Day 21, which pays 15 diamonds, and the next unlock starts again
        // at Day 1.
        game.Click("Day 1");
        Assert.Equal(100, Game.Gold);
        Assert.Contains("[Day 2] can't be clicked\n", game.Screen);
        PlayerPrefsManager.SetUnlockTime("daily", DateTime.Now.AddSeconds(-1));
        PlayerPrefsManager.SetLevel("daily", 19);
        game.Frames(1);
        game.Click("Day 21");
        Assert.Equal(15, PlayerPrefsManager.GetCurrencyAmount("diamonds"));
        PlayerPrefsManager.SetUnlockTime("daily", DateTime.Now.AddSeconds(-1));
        game.Frames(1);
        Assert.Contains("[Day 1]\n", game.Screen);
    }

    [Fact]
    public void Settings()
    {
        using var game = new Game();
        game.Click("Menu");
        // Turning sound off and switching language gives click volume 0, the Russian menu text and
        // flag sprite 1, and both settings survive Start.
        game.Click("Sound Toggle");
        game.Click("Language Toggle");
        game.Click("Sound Click");
        Assert.Contains("Buttons played click at volume 0\n", game.Screen);
        Assert.Contains("Tips menuText: Меню\n", game.Screen);
        Assert.Contains("Settings flag: fill 1.00 Settings flagSprite 1\n", game.Screen);
        game.Start();
        game.Click("Close Miscellaneous");
        game.Click("Menu");
        Assert.Contains("Sound Toggle: off\n", game.Screen);
        Assert.Contains("Tips menuText: Меню\n", game.Screen);
    }

    [Fact]
    public void Currency()
    {
        using var game = new Game();
        // With 1 diamond, Exchange Diamonds starts disabled and Exchange Gold gives 1000 gold.
        // Exchange Diamonds then takes 500 gold, and the diamond count ends at 1, where Big Pack
        // and Restore leave it.
        PlayerPrefsManager.SetCurrencyAmount("diamonds", 1);
        game.Click("Currency");
        Assert.Contains("[Exchange Diamonds] can't be clicked\n", game.Screen);
        game.Click("Exchange Gold");
        Assert.Equal(1000, Game.Gold);
        game.Click("Exchange Diamonds");
        Assert.Equal(500, Game.Gold);
        Assert.Equal(1, PlayerPrefsManager.GetCurrencyAmount("diamonds"));
        game.Click("Big Pack");
        game.Click("Restore");
        Assert.Equal(1, PlayerPrefsManager.GetCurrencyAmount("diamonds"));
    }

    [Fact]
    public void Windows()
    {
        using var game = new Game();
        // Opening a window hides the spawner and background, and opening another window hides the
        // first. Closing brings back the player and the Sea background.
        game.Click("Ship");
        Assert.False(GameObject.Find("Spawner"));
        Assert.False(GameObject.Find("Background"));
        game.Click("Currency");
        Assert.False(GameObject.Find("Ship Window"));
        game.Click("Close Currency");
        Assert.True(GameObject.Find("Player"));
        Assert.Contains("Background: shows Sea\n", game.Screen);
        // Console output is captured because OpenURL is written there. stdout is put back before
        // the assertions, so a failing assert cannot leave it redirected.
        TextWriter stdout = Console.Out, console = new StringWriter();
        Console.SetOut(console);
        // One of the Rate clicks finds no active Rate object, and the test expects that message in
        // game.Output, while clicks still play at volume 1.
        game.Click("Menu");
        game.Click("Rate");
        game.Wait(1);
        game.Click("Rate");
        game.Click("More");
        game.Wait(1);
        game.Click("Rate");
        Console.SetOut(stdout);
        Assert.Contains("OpenURL https://play.google.com/", console.ToString());
        Assert.Contains("no active Rate", game.Output);
        Assert.Contains("Buttons played click at volume 1\n", game.Screen);
    }

    [Fact]
    public void Music()
    {
        using var game = new Game();
        Assert.Contains("Music played Sea Shanty at volume 1\n", game.Screen);
        // Shortens the first track to 1 second so a 1 second wait reaches the next track, Battle
        // Drums, which plays at volume 0 after Music Toggle.
        GameObject.Find("Music").GetComponent<MusicManager>().audioClipArray[0].length = 1;
        game.Click("Menu");
        game.Click("Music Toggle");
        game.Wait(1);
        Assert.Contains("Music played Battle Drums at volume 0\n", game.Screen);
    }
}
