/*
 * Appends the saved player name, lowercased and padded with two spaces on each side.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutData : MonoBehaviour
{
    [SerializeField]
    Text welcome1_name;

    void Start ()
    {
        welcome1_name.text += "  " + DataManager.instance.data.name.ToLower() + "  ";
    }
}
