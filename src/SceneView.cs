/*
 * Drives the main screen's display: the level countdown text and slider, the coin total, the
 * income rate, the owned-unit count and the x2 bonus slider, plus the tap, pause, settings and
 * rewarded-video buttons. The level slider counts up from 0 to the current level's length in
 * seconds. SceneController calls _Update each frame and reads the slider itself to decide when the
 * level ends. Taps are passed on as a CLICKED event and not handled here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneView : MvcBehaviour
{
    [SerializeField]
    Text currentLevelText;
    float sliderUnit;
    [SerializeField]
    public Slider currentLevelSlider;
    [SerializeField]
    Text totalCoinsText;
    [SerializeField]
    Text coinsPerSecondText;
    [SerializeField]
    Button clickerButton;
    [SerializeField]
    Button pauseButton;
    [SerializeField]
    Button settingsButton;
    [SerializeField]
    Slider x2Slider;
    [SerializeField]
    Button x2RewardedVideoButton;
    [SerializeField]
    Text ownedUnitsText;
    [SerializeField]
    GameObject unitPanel;

    void Start()
    {
        // The level length is shown as "m : ss" above 60 seconds and as "n s" otherwise, so 125
        // becomes "2 : 05" and 60 becomes "60 s".
        if (DataManager.instance.data.levels[DataManager.instance.data.currentLevel] > 60)
        {
            if ((int)(DataManager.instance.data.levels[DataManager.instance.data.currentLevel] % 60) < 10)
            {
                currentLevelText.text = "" + (int)(DataManager.instance.data.levels[DataManager.instance.data.currentLevel] / 60) + " : 0" +
                    (int)(DataManager.instance.data.levels[DataManager.instance.data.currentLevel] % 60);
            }
            else
            {
                currentLevelText.text = "" + ((int)DataManager.instance.data.levels[DataManager.instance.data.currentLevel] / 60) + " : " +
                    (int)(DataManager.instance.data.levels[DataManager.instance.data.currentLevel] % 60);
            }
        }
        else
        {
            currentLevelText.text = "" + (int)DataManager.instance.data.levels[DataManager.instance.data.currentLevel] + " s";
        }
        resetSlider();
        resetX2Slider();
        totalCoinsText.text = "" + DataManager.instance.data.totalCoins;
        // Listeners are added only once, here in Start.
        clickerButton.gameObject.GetComponent<Button>().onClick.AddListener(() => clicked());
        pauseButton.gameObject.GetComponent<Button>().onClick.AddListener(() => pause());
        settingsButton.gameObject.GetComponent<Button>().onClick.AddListener(() => Settings.instance.show());
        x2RewardedVideoButton.gameObject.GetComponent<Button>().onClick.AddListener(() => StubManager.instance.ads.showRewardedVideo());
        unitPanel.gameObject.SetActive(true);
    }

    void clicked()
    {
        // Raised as an event so that every listener, such as SceneController and Shed, reacts to
        // the same tap.
        App.TriggerEvent(EventsList.instance.dic[EVENT.CLICKED]);
    }

    public void _Update()
    {
        if (DataManager.instance.data.uiData.pause)
        {
            return;
        }
        // The slider moves by the last frame's length each call, so it counts game time at any
        // frame rate; taps add extra calls.
        currentLevelSlider.value += Time.deltaTime;
        totalCoinsText.text = MyUtils.toString(DataManager.instance.data.totalCoins);
        // The remaining time is truncated, so 75.8 seconds left shows as "1 : 15".
        int time = (int)(currentLevelSlider.maxValue - currentLevelSlider.value);
        if (time > 60)
        {
            if (time % 60 < 10)
            {
                currentLevelText.text = "" + (time / 60) + " : 0" + (time % 60);
            }
            else
            {
                currentLevelText.text = "" + (time / 60) + " : " + (time % 60);
            }
        }
        else
        {
            currentLevelText.text = "" + time + " s";
        }
        coinsPerSecondText.text = MyUtils.toString(DataManager.instance.data.coinsPerSecond) + "/s";
        ownedUnitsText.text = "" + DataManager.instance.data.ownedGoldUnits;
    }

    /// <summary>
    /// Runs 300 steps of 0.2 s, 60 seconds in all. WaitForSeconds uses scaled time, so pausing with
    /// a time scale of 0 freezes the bonus.
    /// </summary>
    public IEnumerator x2Start()
    {
        // x2Alive is checked only once, when the coroutine starts.
        if (App.controller.sceneController.x2Alive)
        {
            int i = 0;
            while (i < 300)
            {
                yield return new WaitForSeconds(0.2f);
                x2Slider.value += 1;
                i++;
            }
            x2End();
        }
    }

    /// <summary>
    /// Resets the bonus slider to its 0 to 300 range, then lets the controller double the coins.
    /// </summary>
    public void x2End()
    {
        x2Slider.value = 0f;
        x2Slider.minValue = 0f;
        x2Slider.maxValue = 300f;
        App.controller.sceneController.x2End();
    }

    public void resetSlider()
    {
        currentLevelSlider.value = 0f;
        currentLevelSlider.minValue = 0f;
        currentLevelSlider.maxValue = (float)DataManager.instance.data.levels[DataManager.instance.data.currentLevel];
    }

    public void resetX2Slider()
    {
        x2Slider.value = 0f;
        x2Slider.minValue = 0f;
        x2Slider.maxValue = 300f;
    }

    void pause()
    {
        DataManager.instance.data.uiData.pause = !DataManager.instance.data.uiData.pause;
        if (DataManager.instance.data.uiData.pause)
        {
            pauseButton.gameObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.GENERIC, "play");
            // A time scale of 0 makes deltaTime 0 and stops the physics on falling coins, and the
            // pause flag makes the Update methods return early.
            Time.timeScale = 0;
        }
        else
        {
            pauseButton.gameObject.transform.Find("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.GENERIC, "pause");
            Time.timeScale = 1;
        }
    }
}
