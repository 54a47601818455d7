/*
 * Makes this button advance the tutorial, but only after 3 seconds, so clicks before then do
 * nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutScript : MonoBehaviour
{

	void Start ()
    {
        StartCoroutine(lateClickAbility());        
	}

    IEnumerator lateClickAbility ()
    {
        yield return new WaitForSeconds(3);

        gameObject.GetComponent<Button>().onClick.AddListener(() => { TutorialManager.instance.next();});
    }
}
