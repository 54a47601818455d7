/*
 * Copies the name field into UserPrefs.name when editing ends and plays a tap sound. An empty
 * field stores null, which UserPrefs.next rejects with a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class Name : MonoBehaviour
{
    InputField inputField;

    void Start ()
    {
        inputField = gameObject.GetComponent<InputField>();
        gameObject.GetComponent<InputField>().onEndEdit.AddListener((string a) => { lockInput(inputField); });   
    }

    void lockInput (InputField input)
    {
        SoundManager.instance.tap();

        if (input.text.Length > 0)
        {
            UserPrefs.instance.name = input.text;
        }
        else if (input.text.Length == 0)
        {
            UserPrefs.instance.name = null;
        }
    }
}
