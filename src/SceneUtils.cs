/*
 * Loads scenes by name and reports the name of the scene at index 0 of the loaded scenes.
 */
using UnityEngine.SceneManagement;

public static class SceneUtils {
    public static void LoadScene(string name) {
        SceneManager.LoadScene(name);
    }

    public static string SceneName { get { return SceneManager.GetSceneAt(0).name; } }
}
