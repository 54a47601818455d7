/*
 * Runs the core loop: it adds passive income each frame and one coin per tap, moves the level
 * timer forward through SceneView, and handles level-up, game over, the reset at 9.9e9 coins and
 * the x2 bonus. Taps arrive through the CLICKED event registered in Start. Both taps and Update go
 * through SubUpdate, which also checks whether the level slider has run out. State lives in
 * DataManager.instance.data, and reset keeps only the ads purchase, the name and the emblem before
 * loading the Loader scene.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneController : MvcBehaviour
{
    /// <summary>
    /// True while the x2 coroutine is running, which stops a second one from starting.
    /// </summary>
    public bool x2Alive;
    /// <summary>
    /// The income for the last Update frame, which each tap adds once more through SubUpdate.
    /// </summary>
    public double coinsPerFrame;

    private void Awake()
    {
        // Income per frame below follows the frame's real length, so it matches real income at any
        // frame rate.
        Application.targetFrameRate = 30;
        // While vSync is on, Unity ignores targetFrameRate, and a count of 2 presents every second
        // vertical blank, for example 30 fps on a 60 Hz display.
        QualitySettings.vSyncCount = 2;
    }

    void Start()
    {
        x2Alive = false;
        coinsPerFrame = 0;
        App.AddEventListener(EventsList.instance.dic[EVENT.CLICKED], clicked);
        CustomMessage.instance.show("Start mining by tapping the\n'Mine' button below");
    }

    void clicked()
    {
        if (DataManager.instance.data.uiData.pause)
        {
            return;
        }
        DataManager.instance.data.totalCoins += 1;
        // A tap also adds one extra frame's income, using coinsPerFrame from the last Update.
        SubUpdate();
        SoundManager.instance.coins();
        // Tutorial messages appear only when the tutorial PlayerPrefs value is 1. The total is
        // truncated before comparing, so 10.7 counts as 10, and the owned-unit count picks which
        // stage applies.
        if (PlayerPrefs.GetInt("tutorial") == 1)
        {
            if ((int)DataManager.instance.data.totalCoins == 10 && DataManager.instance.data.ownedGoldUnits == 0)
            {
                CustomMessage.instance.show("Good\nEarn 70 to get your first worker");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 35 && DataManager.instance.data.ownedGoldUnits == 0)
            {
                CustomMessage.instance.show("Keep going\nYou are half way there");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 70 && DataManager.instance.data.ownedGoldUnits == 0)
            {
                CustomMessage.instance.show("Fantastic\nNow you can hire your first worker");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 81 && DataManager.instance.data.ownedGoldUnits == 1)
            {
                CustomMessage.instance.show("Great\nTime to get another worker");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 100 && DataManager.instance.data.ownedGoldUnits == 1)
            {
                CustomMessage.instance.show("Keep earning\n keep buying new games. \n Expand your setup");
                SoundManager.instance.levelUp();
            }
            if ((int)DataManager.instance.data.totalCoins == 250 && DataManager.instance.data.ownedGoldUnits == 1)
            {
                CustomMessage.instance.show("Superb\nBuy new equipment, sell older ones to gain supremacy");
                SoundManager.instance.levelUp();
            }
        }
    }

    void Update()
    {
        if (DataManager.instance.data.uiData.pause)
        {
            return;
        }
        // Once the total reaches 9.9e9, the whole game resets instead of counting further.
        if (DataManager.instance.data.totalCoins >= 9.9e9)
        {
            reset();
            return;
        }
        coinsPerFrame = (float)(DataManager.instance.data.coinsPerSecond * Time.deltaTime);
        SubUpdate();
    }

    private void SubUpdate()
    {
        // The cap is checked again here because taps call SubUpdate directly, without going
        // through Update.
        if (DataManager.instance.data.totalCoins < 9.9e9)
        {
            DataManager.instance.data.totalCoins += coinsPerFrame;
            // The remaining time is truncated, so with a maximum of 60 and a value of 59.4 it
            // gives 0, and the level ends once less than one second is left.
            int secondsLeft = (int)(App.view.sceneView.currentLevelSlider.maxValue - App.view.sceneView.currentLevelSlider.value);
            if (secondsLeft > 0)
            {
                App.view.sceneView._Update();
            }
            else
            {
                // Whether the level ends in levelUp or in gameover depends only on userIndex.
                if (DataManager.instance.data.userIndex < 4)
                {
                    levelUp();
                }
                else
                {
                    gameover();
                }
            }
        }
    }

    public void gameover()
    {
        // Does nothing unless userIndex is at least 4, the same test SubUpdate uses to choose this
        // path.
        if (DataManager.instance.data.userIndex >= 4)
        {
            LevelUpMessage.instance.lost();
            reset();
        }
    }

    public void reset()
    {
        // These three values are read before DataManager.reset and written back afterwards, so
        // they survive the reset and are saved before the scene reloads.
        bool adsBought = DataManager.instance.data.iapData.adsBought;
        string name = DataManager.instance.data.name;
        string emblem = DataManager.instance.data.emblem;
        SoundManager.instance.tap();
        DataManager.instance.reset();
        DataManager.instance.data.iapData.adsBought = adsBought;
        DataManager.instance.data.name = name;
        DataManager.instance.data.emblem = emblem;
        DataManager.instance.Save();
        SceneManager.LoadScene("Loader");
    }

    public void levelUp()
    {
        StubManager.instance.ads.showInterstitial();
        // With 5 levels and currentLevel at 4, 4 + 1 >= 5 holds, so the player wins and the game
        // resets instead of moving up a level.
        if (DataManager.instance.data.currentLevel + 1 >= DataManager.instance.data.levels.Count)
        {
            LevelUpMessage.instance.win();
            reset();
            return;
        }
        LevelUpMessage.instance.show();
        // The level number goes up before resetSlider, so the slider takes the new level's length.
        DataManager.instance.data.currentLevel++;
        SoundManager.instance.levelUp2();
        App.view.sceneView.resetSlider();
        EnemyOwn.instance.Distribute();
        // The rate prompt appears on levels 3, 6, 9 and so on.
        if (DataManager.instance.data.currentLevel != 0 && DataManager.instance.data.currentLevel >= 1 && DataManager.instance.data.currentLevel % 3 == 0)
        {
            Rate.instance.show();
        }
        // Clears the locked flag on the first locked unit only, then moves the boundary forward by
        // two and clamps it to the unit count; with 10 units an index of 9 becomes 11 and then 10.
        if (DataManager.instance.data.lockedEquipmentIndex < DataManager.instance.data.goldUnits.Count)
        {
            DataManager.instance.data.goldUnits[DataManager.instance.data.lockedEquipmentIndex].locked = false;
            DataManager.instance.data.lockedEquipmentIndex += 2;
            if (DataManager.instance.data.lockedEquipmentIndex > DataManager.instance.data.goldUnits.Count)
            {
                DataManager.instance.data.lockedEquipmentIndex = DataManager.instance.data.goldUnits.Count;
            }
            DataManager.instance.Save();
            // Redraws the cards so the new lock boundary shows at once.
            App.view.machine.populate();
            SoundManager.instance.tap();
        }
    }

    public void x2Start()
    {
        if (!x2Alive)
        {
            x2Alive = true;
            // The coroutine runs on this controller, so it stops if this object is disabled.
            StartCoroutine(App.view.sceneView.x2Start());
        }
    }

    public void x2End()
    {
        x2Alive = false;
        // The bonus doubles the whole balance once at the end, not the income earned while it ran.
        DataManager.instance.data.totalCoins *= 2;
        DataManager.instance.Save();
        SoundManager.instance.buy();
    }

    void OnDisable()
    {
        DataManager.instance.Save();
    }
}
