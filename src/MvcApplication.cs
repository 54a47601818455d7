/*
 * Acts as a string-keyed event hub: listeners register under a name, and triggering that name
 * invokes every listener registered so far.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class MvcApplication : MonoBehaviour {

    public ControllerContainer controller;
    public ViewContainer view;
    
    private Dictionary<string, UnityEvent> eventDictionary = new Dictionary<string, UnityEvent>();

    public void AddEventListener(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent;
        // The first listener for a name creates its UnityEvent; later ones are appended to that
        // same event.
        if (eventDictionary.TryGetValue(eventName, out thisEvent)) {
            thisEvent.AddListener(listener);
        } else {
            thisEvent = new UnityEvent();
            thisEvent.AddListener(listener);
            eventDictionary.Add(eventName, thisEvent);
        }
    }
 
    public void RemoveEventListener(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent;
        if (eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener(listener);
        }
    }
 
    public void TriggerEvent(string eventName) {
        UnityEvent thisEvent;
        // A name with no registered listener is ignored here, as it is in RemoveEventListener.
        if (eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke();
        }
    }
}
