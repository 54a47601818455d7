/*
 * Holds inspector-assigned references to the scene, machine and resume controllers.
 */
using UnityEngine;

public class ControllerContainer : MvcBehaviour {

    public SceneController sceneController;
    public MachineController machine;
    public ResumeController resume;
}
