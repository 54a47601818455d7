/*
 * Boot scene script that creates each persistent manager in a fixed order, one every 0.25 seconds,
 * then loads the Main scene. A manager is created only when its static instance is null, so
 * entering this scene again does not duplicate them. StaticData.firstTime is recorded first, as
 * whether no ES2 save exists under key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour
{
    public GameObject stubManager;
    public GameObject dataManager;
    public GameObject settings;
    public GameObject spriteManager;
    public GameObject customMessage;
    public GameObject levelUpMessage;
    public GameObject soundManager;
    public GameObject rateManager;
    public const string key = "data goldmc";

    int totalLoad = 8;
    float loadTimePerManager = 0.25f;

    void Awake()
    {
        StaticData.firstTime = !ES2.Exists(key);

        StartCoroutine (loadManagers ());
    }

    IEnumerator loadManagers ()
    {
        // Order matters: DataManager and SoundManager come first because CustomMessage and
        // LevelUpMessage call close() when created, and close uses both.
        yield return new WaitForSeconds(loadTimePerManager);
        if(DataManager.instance == null)
        {
            Instantiate(dataManager);
        }
        totalLoad--;

        yield return new WaitForSeconds(loadTimePerManager);
        if(SoundManager.instance == null)
        {
            Instantiate(soundManager);
        }
        totalLoad--;

        yield return new WaitForSeconds(loadTimePerManager);
        if(FMSpriteManager.instance == null)
        {
            Instantiate(spriteManager);
        }
        totalLoad--;

        yield return new WaitForSeconds(loadTimePerManager);
        if(StubManager.instance == null)
        {
            Instantiate(stubManager);
        }
        totalLoad--;

        yield return new WaitForSeconds(loadTimePerManager);
        if(Settings.instance == null)
        {
            Instantiate(settings);
        }
        totalLoad--;

        yield return new WaitForSeconds(loadTimePerManager);
        if(CustomMessage.instance == null)
        {
            Instantiate(customMessage);
        }
        totalLoad--;

        yield return new WaitForSeconds(loadTimePerManager);
        if(Rate.instance == null)
        {
            Instantiate(rateManager);
        }
        totalLoad--;

        yield return new WaitForSeconds(loadTimePerManager);
        if(LevelUpMessage.instance == null)
        {
            Instantiate(levelUpMessage);
        }
        totalLoad--;

        // Runs after all managers exist and frees loaded assets that nothing references any more.
        Resources.UnloadUnusedAssets();

        // Nine waits of 0.25 s put the Main scene about 2.25 s after Awake.
        yield return new WaitForSeconds(loadTimePerManager);
        SceneManager.LoadScene("Main");
    }
}
