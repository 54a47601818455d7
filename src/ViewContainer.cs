/*
 * Holds inspector-assigned references to the scene view, machine view and table.
 */
using UnityEngine;

public class ViewContainer : MvcBehaviour {

    public SceneView sceneView;
    public MachineView machine;
    public Table table;
}
