/*
 * Checks the rules the scenarios rest on. Damage, health and price formulas on NumberHelper,
 * prefix rounding on SIPrefix and the gold check on CurrencyTracker are tested with fixed numbers.
 * Boss choice, the monster counter, magic points and purchases are tested inside a running Game.
 */
using Assets.Utilities;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Levels 1 to 9 rise from 1 to 4.9. Level 10 then jumps to 10.9, and level 30 reaches 65.8, up
    /// from 31.8 at level 29.
    /// </summary>
    [Theory]
    [InlineData(1, 1f)]
    [InlineData(9, 4.9f)]
    [InlineData(10, 10.9f)]
    [InlineData(11, 12f)]
    [InlineData(29, 31.8f)]
    [InlineData(30, 65.8f)]
    public void TapDamageDoublesAtTenAndThirty(int level, float damage)
    {
        Assert.Equal(damage, NumberHelper.GetDamage(level), 3);
    }

    [Fact]
    public void HealthStepsAtTenAndBossesKeepTheirRatios()
    {
        // Health 27 at level 9 jumps to 158.76 at level 10. Mini-boss health equals mob health at
        // 9 but is 270.3 at 11. At level 42, semi-boss health is 2.3 times mini-boss health and
        // super-boss health is 11 times semi-boss health.
        Assert.Equal(27f, NumberHelper.GetMobLive(9));
        Assert.Equal(158.76f, NumberHelper.GetMobLive(10), 2);
        Assert.Equal(222.264f, NumberHelper.GetMobLive(20), 2);
        Assert.Equal(27f, NumberHelper.GetMiniBossLive(9));
        Assert.Equal(270.3f, NumberHelper.GetMiniBossLive(11), 2);
        Assert.Equal(NumberHelper.GetMiniBossLive(42) * 2.3f, NumberHelper.GetSemiBossLive(42), 1);
        Assert.Equal(NumberHelper.GetSemiBossLive(42) * 11f, NumberHelper.GetSuperBossLive(42), 1);
    }

    [Fact]
    public void HelperAndWeaponPrices()
    {
        Assert.Equal(100f, NumberHelper.GetHelperPrice(1, 1));
        Assert.Equal(600f, NumberHelper.GetHelperPrice(3, 1));
        // Helper 1 at level 2 costs (100 + 43 × 1.1) × 2 = 294.6.
        Assert.Equal((100 + 43 * 1.1f) * 2, NumberHelper.GetHelperPrice(1, 2), 2);
        Assert.Equal(6000f, NumberHelper.GetMinigunPrice(1, 1));
        Assert.Equal(13950f, NumberHelper.GetMinigunPrice(1, 2));
        Assert.Equal(85000f, NumberHelper.GetMortairPrice(2, 1));
        Assert.Equal(4500000f, NumberHelper.GetPrice(500000, 2));
    }

    [Theory]
    [InlineData(999f, "999", 999f)]
    [InlineData(12.345f, "12.35", 12.35f)]
    [InlineData(1500f, "1.5k", 1500f)]
    [InlineData(1234567f, "1.23M", 1230000f)]
    [InlineData(999999f, "1M", 1000000f)]
    public void PricesShowRoundedWithPrefix(float amount, string shown, float charged)
    {
        SIPrefixInfo info = SIPrefix.GetInfo(amount);
        Assert.Equal(shown, info.AmountWithPrefix);
        Assert.Equal(charged, info.ToFloat(), 2);
    }

    [Theory]
    [InlineData(998.5f, 999f, false)]
    [InlineData(999f, 999f, true)]
    [InlineData(1504f, 1500f, true)]
    [InlineData(1494f, 1500f, false)]
    public void GoldIsCheckedAsShownAbove1000(float gold, float price, bool enough)
    {
        CurrencyTracker.currentGold = gold;
        Assert.Equal(enough, CurrencyTracker.CheckGold(price));
    }

    [Theory]
    [InlineData(5, false, false, false)]
    [InlineData(19, true, false, false)]
    [InlineData(99, false, true, true)]
    [InlineData(199, false, true, false)]
    public void BossIsPickedByLevel(int level, bool semi, bool super, bool first)
    {
        using var game = new Game();
        PlayerPrefsManager.SetLevel("monster", level);
        game.Frames(1);
        Spawner.instance.SpawnBosses();
        Assert.Equal(!semi && !super, Game.Monster.isMiniBoss);
        Assert.Equal(semi, Game.Monster.isSemiBoss);
        Assert.Equal(super, Game.Monster.isSuperBoss);
        Assert.Equal(first, Game.Monster.isFirst);
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(5, 4)]
    public void MonsterRemovedUnkilledStepsTheCounterBackWithinOneToTen(int counter, int after)
    {
        using var game = new Game();
        PlayerPrefsManager.SetMonsterCounter(counter);
        Object.Destroy(Spawner.currentMonster);
        game.Frames(1);
        Assert.Equal(after, PlayerPrefsManager.GetMonsterCounter());
    }

    [Fact]
    public void MagicPointsStopAtTheEconomyLevel()
    {
        using var game = new Game();
        // At the default economy level, 30 taps leave the points at 1. The default of 1 in GetInt
        // covers a key that was never set.
        game.Tap(30);
        Assert.Equal(1, PlayerPrefs.GetInt("MagicCurrent", 1));
    }

    [Theory]
    [InlineData("small.diamond.pack", 200)]
    [InlineData("medium.diamond.pack", 650)]
    [InlineData("big.diamond.pack", 1200)]
    [InlineData("gold.pack", 0)]
    public void OnlyAPaidPurchasePaysItsPack(string id, int diamonds)
    {
        using var game = new Game();
        game.Click("Currency");
        // Clicking Small Pack alone pays nothing. Only ProcessPurchase pays, keyed by product id,
        // and gold.pack pays no diamonds.
        game.Click("Small Pack");
        Assert.Equal(0, PlayerPrefsManager.GetCurrencyAmount("diamonds"));
        var product = new Product { definition = new ProductDefinition { id = id } };
        Object.FindObjectOfType<Purchaser>().ProcessPurchase(new PurchaseEventArgs(product));
        Assert.Equal(diamonds, PlayerPrefsManager.GetCurrencyAmount("diamonds"));
    }
}
