/*
 * A persistent singleton panel that starts hidden, appears through show(), and is hidden again by
 * its close button, which then shows the Rate prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Layer : MvcBehaviour {

    public static _Layer instance;

    [SerializeField] private Text title;
    [SerializeField] private Button closeButton;

    private bool isVisible = false;

    private void Awake() {
        makeInstance();
    }

    private void makeInstance() {
        // Any later copy destroys itself, leaving the first instance, kept across scene loads, as
        // the singleton.
        if (instance != null) {
            Destroy(gameObject);
        } else {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    private void Start() {
        closeButton.onClick.AddListener(() => { close(); });
        refresh();
    }
    
    private void close() {
        SoundManager.instance.tap();
        isVisible = false;
        refresh();
        Rate.instance.show();
    }

    private void refresh() {
        // Each refresh, including the first one in Start, fires the update-shop event before
        // changing visibility.
        App.TriggerEvent(EventsList.instance.dic[EVENT.UPDATE_SHOP]);

        if (isVisible) {
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }
    
    public void show() {
        if (!isVisible) {
            isVisible = true;
            refresh(); 
        }
    }
}
