/*
 * Plays one-shot effects from five fixed clips through the AudioSource on its own object, skipping
 * every sound while the saved sound flag is off. As with Settings, the first instance to wake
 * survives scene loads and later copies destroy themselves.
 */
using UnityEngine;

/// <summary>
/// Persistent singleton that plays the game's sounds while the sound setting is on.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    [SerializeField]
    AudioClip tapClip;
    [SerializeField]
    AudioClip coinsClip;
    [SerializeField]
    AudioClip levelUpClip;
    [SerializeField]
    AudioClip levelUp2Clip;
    [SerializeField]
    AudioClip buyClip;

    AudioSource source;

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
            source = GetComponent<AudioSource>();
        }
    }

    void play(AudioClip clip)
    {
        if (DataManager.instance.data.uiData.soundFlag)
        {
            // PlayOneShot lets clips overlap rather than cutting one another off.
            source.PlayOneShot(clip);
        }
    }

    public void tap() { play(tapClip); }

    public void coins() { play(coinsClip); }

    public void levelUp() { play(levelUpClip); }

    public void levelUp2() { play(levelUp2Clip); }

    public void buy() { play(buyClip); }
}
