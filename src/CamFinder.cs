/*
 * Rebinds this object's Canvas to the main camera whenever its world camera goes missing, checked
 * every physics step.
 */
using UnityEngine;

public class CamFinder : MonoBehaviour {

    private void Start() {

    }

    void FixedUpdate() {
        if (gameObject.activeInHierarchy) {
            if (gameObject.GetComponent<Canvas>().worldCamera == null) {
                refresh();
            }
        }
    }

    private void refresh() {
        Canvas can = gameObject.GetComponent<Canvas>();
        can.renderMode = RenderMode.ScreenSpaceCamera;
        // Camera.main is null when no camera is tagged MainCamera, so the next step retries.
        can.worldCamera = Camera.main;
    }
}
