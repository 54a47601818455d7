/*
 * Its button loads the "Scene" scene through bl_SceneLoaderUtils.GetLoader.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResumeController : MvcBehaviour
{
    [SerializeField]
    Button resumeButton;

    void Start()
    {
        resumeButton.onClick.AddListener(() => bl_SceneLoaderUtils.GetLoader.LoadLevel("Scene"));
    }
}
