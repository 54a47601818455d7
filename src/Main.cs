/*
 * Title screen script that plays its AudioSource at the stored music volume and sends the play
 * button to a scene chosen from the save state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour
{
    [SerializeField]
    Button play;

    void Awake ()
    {
        AudioSource source = gameObject.GetComponent<AudioSource>();

        // On a first run the volume is set to full and stored under "LMusicVol" for later runs.
        if(StaticData.firstTime)
        {
            source.volume = 1;
            PlayerPrefs.SetFloat("LMusicVol", 1.0f);
        }
        else
        {
            source.volume = PlayerPrefs.GetFloat("LMusicVol");
        }

        source.Play();

        play.onClick.AddListener(() => 
        {
            _play();
        });
    }

    void _play()
    {
        // A first run goes to name entry with the tutorial flag set. Otherwise a saved level above
        // 0 goes to Resume, and anything else goes to Scene.
        if(StaticData.firstTime)
        {
            bl_SceneLoaderUtils.GetLoader.LoadLevel("Username");
            PlayerPrefs.SetInt("tutorial", 1); 
        }
        else
        {
            if(DataManager.instance.data.currentLevel > 0)
            {
               bl_SceneLoaderUtils.GetLoader.LoadLevel("Resume"); 
            }
            else
            {
                bl_SceneLoaderUtils.GetLoader.LoadLevel("Scene");
            }
            PlayerPrefs.SetInt("tutorial", 0);
        }
    }
}
