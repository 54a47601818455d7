/*
 * Checks game rules with xUnit tests: coin number formatting, team scoring and ordering, the named
 * event hub, flag sprite fallback, the coin spawn rate and the coin limit reset. Tests that need a
 * running game call InGame, advance time with Do("wait ..."), then read data or the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// From 1000 up, values print with one decimal and a K, M or B suffix. Below 1000 the fraction
    /// is dropped, so 80.5 prints as 80.
    /// </summary>
    [Theory]
    [InlineData(80.5, "80")]
    [InlineData(1000, "1.0K")]
    [InlineData(2300000, "2.3M")]
    [InlineData(9.9e9, "9.9B")]
    public void CoinsPrintInRanges(double value, string text) => Assert.Equal(text, MyUtils.toString(value));

    [Fact]
    public void TeamPointsWeighTheKindsAndTiesGoToBiggerMachinesThenRank()
    {
        var team = new Team("a", 4, 0, 2, 0, 0, 0, 0);
        team.calculatePoints();
        Assert.Equal(14, team.points);
        // reset clears the unit counts, so recalculating gives 0.
        team.reset();
        team.calculatePoints();
        Assert.Equal(0, team.points);

        Assert.True(new Team { points = 1 }.CompareTo(new Team { points = 2 }) < 0);
        // With equal points, one unit of a later kind beats thirteen of the first. With equal
        // units, rank 1 beats the default rank. Any team compares above null.
        var workers = new Team("b", 13, 0, 0, 0, 0, 0, 0) { points = 13 };
        var mine = new Team("c", 0, 0, 0, 0, 0, 0, 1) { points = 13 };
        Assert.True(workers.CompareTo(mine) < 0);
        var same = new Team("d", 13, 0, 0, 0, 0, 0, 0) { points = 13, rank = 1 };
        Assert.True(workers.CompareTo(same) < 0);
        Assert.True(workers.CompareTo(null) > 0);
    }

    [Fact]
    public void EventHubAddsRemovesAndTriggersByName()
    {
        var app = new GameObject("app").AddComponent<MvcApplication>();
        int calls = 0;
        UnityEngine.Events.UnityAction listener = () => calls++;
        app.AddEventListener("clicked", listener);
        // A listener added twice fires twice per trigger, so the first trigger gives 2 calls. The
        // unknown name does nothing, and one removal leaves one copy, which makes 3 in all.
        app.AddEventListener("clicked", listener);
        app.TriggerEvent("clicked");
        app.TriggerEvent("nobody");
        app.RemoveEventListener("clicked", listener);
        app.TriggerEvent("clicked");
        Assert.Equal(3, calls);
    }

    [Fact]
    public void MissingFlagsFallBackToTheSixthSprite()
    {
        Do("wait 2.5");
        Assert.Equal("105", FMSpriteManager.instance.getSprite(SheetType.USER_FLAGS, "star").name);
        Assert.Equal("f", FMSpriteManager.instance.getSprite(SheetType.ENEMY_FLAGS, "star").name);
        Assert.Equal("b", FMSpriteManager.instance.getSprite(SheetType.ENEMY_FLAGS, "b").name);
    }

    /// <summary>
    /// Roots without a Spawner child add 0.
    /// </summary>
    static int Coins() => Engine.Roots().Sum(g => g.transform.Find("Spawner")?.childCount ?? 0);

    [Fact]
    public void CoinsRainOnePairPerCoinASecondAtMostFiveASecond()
    {
        InGame();
        data.coinsPerSecond = 2;
        Do("wait 0.5");
        int before = Coins();
        Do("wait 4");
        // At 2 coins a second, 4 seconds give 8 coins, or 16 objects. The range allows one coin
        // either way.
        Assert.InRange(Coins() - before, 2 * 7, 2 * 9);
        data.coinsPerSecond = 50;
        Do("wait 0.5");
        before = Coins();
        Do("wait 4");
        // A rate of 50 is capped at 5 a second, giving 20 coins and 40 objects, plus or minus one
        // coin.
        Assert.InRange(Coins() - before, 2 * 19, 2 * 21);
    }

    [Fact]
    public void CoinsAtTheLimitResetTheGame()
    {
        InGame();
        data.goldUnits[0].own = 3;
        data.totalCoins = 9.9e9;
        Do("wait 0.1");
        Assert.Equal((0d, 0), (data.totalCoins, data.goldUnits[0].own));
        Do("wait 2.5");
        Assert.True(Shows("Play"));
    }
}
