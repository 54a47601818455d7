/*
 * Holds the name and emblem picked on the user setup screen, filled in by Name and EmblemUnit, and
 * commits them when the next button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserPrefs : MonoBehaviour
{
    public static UserPrefs instance;

    [HideInInspector]
    public string name;

    [HideInInspector]
    public string emblem;

    [SerializeField]
    Button nextButton;

	void Awake ()
	{
		if(instance == null)
        {
            instance = this;
        }
	}

    void Start ()
    {
        nextButton.onClick.AddListener(next);
        // Cleared here, so a name must be entered before next succeeds.
        name = null;
        emblem = "100";
    }

    public void next ()
    {
        SoundManager.instance.tap();

        // On success, the emblem goes to the user's team, both values are stored, the Tutorial
        // load starts and the data is saved. If both are missing, the second message replaces the
        // first.
        if(name != null && emblem != null)
        {
            DataManager.instance.data.teams[DataManager.instance.data.userIndex].emblem = emblem;
            DataManager.instance.data.updateUserPrefs(name, emblem);
            bl_SceneLoaderUtils.GetLoader.LoadLevel("Tutorial");
            DataManager.instance.data.userPrefs = true;
            DataManager.instance.Save();
        }
        else
        {
            if(name == null)
            {
                CustomMessage.instance.show("Invalid Name, Please try again");
            }

            if(emblem == null)
            {
                CustomMessage.instance.show("Please select an emblem");
            }
        }
    }
}
