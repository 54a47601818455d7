/*
 * A persistent popup with a title, an image and a text for three outcomes: a level up, a win and a
 * loss. The first instance survives scene loads, starts hidden and is reached through instance.
 * Closing it plays the tap sound and clears the pause flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelUpMessage : MonoBehaviour
{
	public static LevelUpMessage instance;

    [SerializeField]
    Image img;

    [SerializeField]
    Text title;

    [SerializeField]
    Text text;

    [SerializeField]
    Button closeButton;

    string txt1 = "Congrats!\nYou survived level ";
    string txt2 = "\n";
    string txt3 = " more to go";

    int imgRangeMax = 8;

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

            close();
        }
    }

    public void show ()
    {
        title.text = "L E V E L   U P";
        img.sprite = FMSpriteManager.instance.getSprite(SheetType.LEVEL_UP, "Level Up");
        // Shows the level just finished and how many remain out of 20. For example, currentLevel 4
        // gives "You survived level 5" and "15 more to go".
        text.text = txt1+((DataManager.instance.data.currentLevel+1).ToString())+txt2+(20-(DataManager.instance.data.currentLevel+1)).ToString()+txt3;

        gameObject.SetActive(true);
        // Set after SetActive, because activation runs OnEnable, which clears the flag.
        DataManager.instance.data.uiData.pause = true;

        // The interstitial shows one second after the popup opens. Deactivating the object within
        // that second stops the coroutine, so closing first skips the ad.
        StartCoroutine(showAd()); 
    }

    public void win ()
    {
        title.text = "Y O U   W I N";
        img.sprite = FMSpriteManager.instance.getSprite(SheetType.LEVEL_UP, "win");
        text.text = "You are the new super miner\nGame Resetting...";
        // win and lost do not set pause, so the flag stays false after OnEnable.
        gameObject.SetActive(true);   
    }

    public void lost ()
    {
        title.text = "G A M E   O V E R";
        img.sprite = FMSpriteManager.instance.getSprite(SheetType.LEVEL_UP, "lost");
        text.text = "Its over\nGive it another try\nReplay...";
        gameObject.SetActive(true); 
    }

    IEnumerator showAd ()
    {
        yield return new WaitForSeconds(1);
        StubManager.instance.ads.showInterstitial();
    }

    public void close ()
    {
        StopCoroutine(showAd());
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
