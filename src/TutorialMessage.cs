/*
 * Keeps a tutorial message only while the "tutorial" preference is 1 (a missing key reads as 0);
 * closing it plays a tap and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMessage : MonoBehaviour {

    [SerializeField] private Button closeButton;

    void Awake() {
        if (PlayerPrefs.GetInt("tutorial") == 1) {
            closeButton.onClick.AddListener(() => { close(); });
        } else {
            Destroy(gameObject);
        }
    }

    public void close() {
        SoundManager.instance.tap();
        Destroy(gameObject);
    }
}
