/*
 * Gives subclasses an App property that looks up the scene's MvcApplication on first use and
 * caches it.
 */
using UnityEngine;

public class MvcBehaviour : MonoBehaviour {

    private MvcApplication app;

    protected MvcApplication App {
        get {
            return app ?? (app = FindObjectOfType<MvcApplication>());
        }
    }
}
