/*
 * Steps through the tutorial pages in gos, with one active at a time, then loads the game scene.
 * load hides every page and shows the first, so gos must not be empty. index starts at 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TutorialManager : MonoBehaviour
{
    public static TutorialManager instance;

    [SerializeField]
    GameObject[] gos;

    ArrayList arr;
    int index;

	void Awake ()
	{
        makeInstance();
	}

    void makeInstance ()
    {
        if (instance == null)
        {
            instance = this;   
            load();
        }
    }

    void load ()
    {
        arr = new ArrayList();
        arr.AddRange(gos);
        for (int i = 0; i < arr.Count; i++)
        {
            gos[i].gameObject.SetActive(false);
        }

        gos[0].gameObject.SetActive(true);
    }

    public void next ()
    {
        // With three pages, calls at index 0 and 1 show pages 1 and 2. The third call hides page
        // 2, and after 5 seconds it plays the level-up sound and loads Scene.
        if(index + 1 < arr.Count)
        {
            gos[index].gameObject.SetActive(false);
            gos[++index].gameObject.SetActive(true);
            SoundManager.instance.tap();
        }
        else
        {
            gos[index].gameObject.SetActive(false);
            StartCoroutine(loadScene());
        }
    }

    IEnumerator loadScene ()
    {
        yield return new WaitForSeconds(5);
        SoundManager.instance.levelUp();
        SceneManager.LoadScene("Scene");
    }

    void OnDisable ()
    {
        StopCoroutine(loadScene());
    }
}
