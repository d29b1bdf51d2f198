// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): the scene is loaded at the end of the frame.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex)
    {
        Engine.loading = sceneBuildIndex;
    }
}
