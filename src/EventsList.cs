/*
 * Maps each EVENT value to the string name used as a key in MvcApplication's event dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventsList : MvcBehaviour {

    public static EventsList instance;
    public Dictionary<EVENT, string> dic;
    private void Awake() {
        // Only the first instance becomes the shared one; later copies build their own dictionary
        // but are not reachable through instance.
        if (instance == null) {
            instance = this;
        }

        dic = new Dictionary<EVENT, string> {
            { EVENT.NONE, "none"},
            { EVENT.TEST, "test"},
            { EVENT.HOME, "home"},
            { EVENT.SETTINGS, "settings"},
            { EVENT.UPDATE_SHOP, "updateShop"},
            { EVENT.SOUND_VALUE_CHANGED, "soundValueChanged"},
            { EVENT.MUSIC_VALUE_CHANGED, "musicValueChanged"},
            { EVENT.CLICKED, "clicked"}
        };
    }
}
