// Replacement for the bl_SceneLoader asset (not the asset itself): no loading screen, it hands the
// load on to the engine's SceneManager.
using UnityEngine.SceneManagement;

public class bl_SceneLoader
{
    public void LoadLevel(string level) => SceneManager.LoadScene(level);
}

public static class bl_SceneLoaderUtils
{
    public static bl_SceneLoader GetLoader { get; } = new bl_SceneLoader();
}
