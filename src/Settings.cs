/*
 * Settings panel kept across scenes: the first copy to wake becomes instance, survives scene
 * loads, wires its controls and hides itself, while later copies destroy themselves. show pauses
 * the game and sets the toggles from the saved flags; close plays a tap and unpauses. Each toggle
 * change is written to the data and saved at once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent settings panel with the sound and music switches; hidden until show().
/// </summary>
public class Settings : MonoBehaviour
{
    public static Settings instance;

    [SerializeField]
    Toggle soundToggle;

    [SerializeField]
    Toggle musicToggle;

    [SerializeField]
    Button closeButton;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            soundToggle.onValueChanged.AddListener(sound);
            musicToggle.onValueChanged.AddListener(music);
            closeButton.onClick.AddListener(close);
            gameObject.SetActive(false);
        }
    }

    public void show()
    {
        gameObject.SetActive(true);
        DataManager.instance.data.uiData.pause = true;
        // If the toggle raises onValueChanged on a change, as Unity's does, this calls sound or
        // music, which save the value just read.
        soundToggle.isOn = DataManager.instance.data.uiData.soundFlag;
        musicToggle.isOn = DataManager.instance.data.uiData.musicFlag;
    }

    void sound(bool on)
    {
        DataManager.instance.data.uiData.soundFlag = on;
        DataManager.instance.Save();
    }

    /// <summary>
    /// Main reads LMusicVol for the menu music on later runs.
    /// </summary>
    void music(bool on)
    {
        DataManager.instance.data.uiData.musicFlag = on;
        // The volume is only ever 1 or 0.
        PlayerPrefs.SetFloat("LMusicVol", on ? 1f : 0f);
        DataManager.instance.Save();
    }

    public void close()
    {
        SoundManager.instance.tap();
        gameObject.SetActive(false);
        DataManager.instance.data.uiData.pause = false;
    }
}
