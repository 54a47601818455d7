/*
 * Fades a set of UI texts from transparent to white one after another. Awake makes them all
 * invisible, and Start launches a coroutine that starts a separate fade for each text, staggered
 * in time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeIn : MonoBehaviour
{
    [SerializeField]
    Text[] texts;

    ArrayList arr;

    void Awake ()
    {
        arr = new ArrayList();
        arr.AddRange(texts);
        for (int i = 0; i < arr.Count; i++)
        {
            texts[i].gameObject.GetComponent<Text>().color = new Color(1,1,1,0);
        }
    }

    void Start ()
    {
        StartCoroutine(go());   
    }

    IEnumerator go ()
    {
        for (int i = 0; i < arr.Count; i++)
        {
            if(i > 0 )
            {
                // Delays accumulate: text i waits 0.05·i seconds after text i−1 started, so text 2
                // starts 0.05 + 0.10 = 0.15 s after text 0.
                yield return new WaitForSeconds(0.05f * i);
            }

            StartCoroutine(fadeIn(texts[i]));
        }
    }

    IEnumerator fadeIn (Text txt)
    {
        for (float f = 0f; f <= 1; f += Time.deltaTime)
        {
            txt.gameObject.GetComponent<Text>().color = new Color(1,1,1, f);
            yield return null;
        }
    }
}
