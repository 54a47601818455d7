/*
 * A rating prompt panel kept as a single object across scenes. It starts hidden and appears only
 * when the game is not paused and the player has not rated yet. Pressing rate records isRated,
 * saves, opens this app's store page and hides the panel. Close only hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rate : MonoBehaviour
{
    public static Rate instance;
    bool isVisible;

    [SerializeField] Button rateButton;
    [SerializeField] Button closeButton;
    
    void Awake()
    {
        makeInstance();
    }

    void makeInstance()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);

            // Hiding at startup goes through close, which plays a tap, so SoundManager.instance
            // must already exist when this Awake runs.
            close();
        }
    }

    void Start()
    {
        rateButton.onClick.AddListener(() => { rate(); });
        closeButton.onClick.AddListener(() => { close(); });
    }

    public void rate()
    {
        // The flag is saved at once, so show stays inert in later sessions as well.
        DataManager.instance.data.isRated = true;
        DataManager.instance.Save();

        SoundManager.instance.tap();

        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.identifier);
        close();
    }

    public void close()
    {
        isVisible = false;
        refresh();

        SoundManager.instance.tap();
    }

    void refresh()
    {
        if (isVisible)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
    
    public void show()
    {
        // While paused, show returns silently and the request is dropped, not queued.
        if (DataManager.instance.data.uiData.pause)
            return;

        // The isVisible check keeps repeated show calls from reactivating an open panel.
        if (!DataManager.instance.data.isRated && !isVisible)
        {
            isVisible = true;
            refresh();
        }
    }
}
