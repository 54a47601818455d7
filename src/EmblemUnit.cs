/*
 * An emblem toggle that joins the nearest parent ToggleGroup, so only one emblem is on at a time.
 * When switched on, it stores its Image's sprite name as UserPrefs.emblem.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmblemUnit : MonoBehaviour
{

	void Start ()
    {
        gameObject.GetComponent<Toggle>().group = gameObject.transform.GetComponentInParent<ToggleGroup>();
        gameObject.GetComponent<Toggle>().onValueChanged.AddListener(toggle);
	}

    void toggle (bool result)
    {
        if(result)
        {
            UserPrefs.instance.emblem = gameObject.transform.GetComponent<Image>().sprite.name;
            Debug.Log("Selected Emblem " + UserPrefs.instance.emblem);
        }
    }
}
