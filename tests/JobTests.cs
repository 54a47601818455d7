/*
 * Plays the game through the host's text commands and checks the listed screen, the printed output
 * and the shared Data. Each test starts on a fresh save folder. Most tests first reach a known
 * screen with InGame or NewPlayer, and many then set data fields directly and wait or click for
 * the game to react. Restart reruns the host on the same folder, so checks after it see only what
 * was saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, played through the host's scenes and commands.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void BootSpawnsEachManagerOnceAndOpensMain()
    {
        Do("wait 2.5");
        // Each manager type must sit on exactly one root object; a duplicate or a missing one
        // fails Assert.Single.
        foreach (System.Type manager in new[] { typeof(DataManager), typeof(SoundManager), typeof(FMSpriteManager), typeof(StubManager),
            typeof(Settings), typeof(CustomMessage), typeof(Rate), typeof(LevelUpMessage) })
            Assert.Single(Engine.Roots(), g => g.GetComponents<Component>().Any(manager.IsInstanceOfType));
        Assert.True(Shows("Play"));
        Assert.True(ES2.Exists(Loader.key));
    }

    [Fact]
    public void FirstRunTakesANameAndAnEmblem()
    {
        // Next with no name typed is refused with a message.
        Do("wait 2.5", "click Play", "wait 0.1", "click Next", "wait 0.1");
        Assert.Contains("Invalid Name, Please try again", Host.Look());
        Do("click MessageClose", "type Name Ana", "toggle Emblem103", "click Next", "wait 0.1");
        Assert.True(Shows("Page1"));
        Data saved = ES2.Load<Data>(Loader.key);
        Assert.Equal(("Ana", "103"), (saved.name, saved.teams[saved.userIndex].emblem));
    }

    [Fact]
    public void TutorialPagesWaitThreeSecondsThenTheGameOpens()
    {
        Do("wait 2.5", "click Play", "wait 0.1", "type Name Ana", "click Next", "wait 0.1", "wait 2.5", "click Next");
        // A Next click about 2.6 s into Page1 is ignored; one at about 3.2 s moves on.
        Assert.True(Shows("Page1"));
        Do("wait 0.6", "click Next");
        Assert.True(Shows("Page2"));
        Do("wait 3.1", "click Next", "wait 3.1", "click Next", "wait 4.9");
        // The game scene appears between 4.9 and 5.1 seconds after the last page.
        Assert.False(Shows("Mine"));
        Do("wait 0.2");
        Assert.True(Shows("Mine"));
    }

    [Fact]
    public void MiningTapsEarnCoinsAndTheTutorialHints()
    {
        NewPlayer();
        Do("wait 5.1", "click MessageClose", "click TutorialClose");
        for (int i = 0; i < 9; i++) Do("click Mine");
        // One coin a tap: nine taps give 9, and the tenth brings the first-worker hint.
        Assert.Equal(9, data.totalCoins);
        Do("click Mine");
        Assert.Contains("Earn 70 to get your first worker", Host.Look());
    }

    [Fact]
    public void ShopBuysRefusesAndSells()
    {
        InGame();
        data.totalCoins = 70;
        Do("click Buy");
        MachineUnit worker = data.goldUnits[0];
        // The first worker costs all 70 coins; afterwards its price is 81 and income is 1 a
        // second.
        Assert.Equal((0d, 81d, 1d, 1), (data.totalCoins, worker.price, data.coinsPerSecond, worker.own));
        Do("click Buy 3");
        Assert.Contains("is locked", Host.Look());
        Do("click MessageClose", "click Buy");
        Assert.Contains("Not enough coins", Host.Look());
        Do("click MessageClose", "click Sell");
        // Selling gives 40.5, half the current 81 price, and takes away the worker and its income.
        Assert.Equal((40.5, 0, 0d), (data.totalCoins, worker.own, data.coinsPerSecond));
    }

    [Fact]
    public void TwoWorkersWinLevelZeroAndRivalsGrow()
    {
        InGame();
        // 151 = 70 + 81 pays for exactly two workers; each buy lowers the player's team index, 4
        // then 3.
        data.totalCoins = 151;
        Do("click Buy");
        Assert.Equal(4, data.userIndex);
        Do("click Buy");
        Assert.Equal(3, data.userIndex);
        Do("wait 80");
        Assert.Equal((1, 5), (data.currentLevel, data.lockedEquipmentIndex));
        Assert.Contains("L E V E L   U P", Host.Look());
        Assert.Equal(new[] { 15, 7, 3, 2, 2 }, data.teams.Select(t => t.points));
    }

    [Fact]
    public void NoPurchaseEndsInGameOverAndAResetThatKeepsTheName()
    {
        InGame(() => (data.name, data.emblem) = ("Ana", "103"));
        Do("wait 80");
        Assert.Contains("G A M E   O V E R", Host.Look());
        // Eighty seconds without buying ends the game; the reset clears level and coins but keeps
        // name and emblem.
        Assert.Equal((0, 0d, "Ana", "103"), (data.currentLevel, data.totalCoins, data.name, data.emblem));
        Do("wait 2.5");
        Assert.True(Shows("Play"));
    }

    [Fact]
    public void WinningTheLastLevelResetsTheGame()
    {
        InGame(() =>
        {
            data.currentLevel = 19;
            data.levels[19] = 2;
            data.teams[data.userIndex].mine13 = 5;
        });
        // The arranged save starts on level 19; two seconds in, the win message shows and the
        // level is back at 0.
        Do("wait 2");
        Assert.Contains("Y O U   W I N", Host.Look());
        Assert.Equal(0, data.currentLevel);
    }

    [Fact]
    public void RewardedVideoDoublesTheCoinsAMinuteLater()
    {
        InGame();
        data.totalCoins = 50;
        // With no workers the 50 coins hold until the doubling lands between 59.9 and 60.1
        // seconds.
        Do("click X2", "wait 59.9");
        Assert.Equal(50, data.totalCoins);
        Do("wait 0.2");
        Assert.Equal(100, data.totalCoins);
    }

    [Fact]
    public void PauseStopsTheTimerAndIncome()
    {
        InGame();
        data.coinsPerSecond = 3;
        Do("click Pause", "wait 5");
        // While paused, neither the coins nor the level slider move.
        Assert.Equal((0d, 0f), (data.totalCoins, App().view.sceneView.currentLevelSlider.value));
        Assert.Contains("image play", Host.Look());
        Do("click Pause", "wait 1");
        // One unpaused second at 3 a second gives 3, checked to one decimal place.
        Assert.Equal(3, data.totalCoins, 1);
        Application.targetFrameRate = 60;
        Do("wait 1");
        // After another second the coins reach 6 and the slider 2, one slider step per unpaused
        // second.
        Assert.Equal((6d, 2d), (System.Math.Round(data.totalCoins, 1), System.Math.Round(App().view.sceneView.currentLevelSlider.value, 1)));
    }

    static MvcApplication App() => Object.FindObjectOfType<MvcApplication>();

    [Fact]
    public void SettingsSwitchSoundAndMusic()
    {
        InGame();
        Do("click Settings", "toggle Sound", "toggle Music", "click SettingsClose");
        // Clears what the settings printed, so the check below sees only the tap.
        Output();
        Do("click Mine");
        Assert.DoesNotContain("[sound]", Output());
        Assert.Equal(0, PlayerPrefs.GetFloat("LMusicVol"));
        Restart();
        Do("wait 2.5");
        Assert.Contains("[music] menu music at volume 0", Output());
    }

    [Fact]
    public void ClosingTheLayerAsksForARating()
    {
        InGame();
        Do("click Layer", "click LayerClose", "wait 0.1");
        Assert.True(Shows("RateClose"));
        Do("click Rate");
        Assert.True(ES2.Load<Data>(Loader.key).isRated);
        Assert.Contains("[open] http://play.google.com/store/apps/details?id=", Output());
        Assert.False(Shows("RateClose"));
    }

    [Fact]
    public void ResumeGoesBackIntoTheSavedLevel()
    {
        Do("wait 2.5");
        data.currentLevel = 2;
        DataManager.instance.Save();
        Restart();
        Do("wait 2.5", "click Play", "wait 0.1");
        Assert.True(Shows("Resume"));
        Do("click Resume", "wait 0.1");
        // Resume reopens level 2, whose slider tops out at 100.
        Assert.Equal(100, App().view.sceneView.currentLevelSlider.maxValue);
    }

    [Fact]
    public void ASecondStartReadsTheSavedGame()
    {
        InGame();
        data.totalCoins = 70;
        Do("click Buy");
        // No Save call precedes this Restart, so the purchase itself must have reached the save.
        Restart();
        Do("wait 2.5");
        Assert.Equal((1, 81d, 1d), (data.goldUnits[0].own, data.goldUnits[0].price, data.coinsPerSecond));
    }
}
