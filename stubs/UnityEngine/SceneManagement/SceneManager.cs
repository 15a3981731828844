// A stand-in for the Unity engine, which isn't rebuilt here: with no scene files, it records the scene asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static int lastLoaded = -1;

    public static void LoadScene(int sceneBuildIndex) => lastLoaded = sceneBuildIndex;
}
