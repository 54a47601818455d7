/*
 * A persistent single popup that shows a message with a close button. While it is shown it sets
 * the shared pause flag in DataManager's data, and closing it clears the flag. The first instance
 * survives scene loads, and later copies destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomMessage : MonoBehaviour
{
	public static CustomMessage instance;

    [SerializeField]
    Text text;

    [SerializeField]
    Button closeButton;

    void Awake ()
    {
        makeInstance();   
    }

    void makeInstance ()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            text.text = string.Empty;

            closeButton.onClick.AddListener(() => { close(); });

            // Starts hidden. close also plays the tap sound, so SoundManager and DataManager must
            // already exist when this runs.
            close();
        }
    }

    public void show (string text)
    {
        this.text.text = text;
        gameObject.SetActive(true);
        // Set after SetActive, because activation runs OnEnable, which clears the flag.
        DataManager.instance.data.uiData.pause = true;
    }

    public void close ()
    {
        SoundManager.instance.tap(); 
        gameObject.SetActive(false);
        DataManager.instance.data.uiData.pause = false;
    }

    void OnEnable ()
    {
        DataManager.instance.data.uiData.pause = false;
    }

    void OnDisable ()
    {
        DataManager.instance.data.uiData.pause = false;
    }
}
