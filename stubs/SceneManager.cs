// Stand-in for Unity's scene loading: Engine.Frame calls build, which the start sets, with the name.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static System.Action<string> build;
    public static string activeScene;
    internal static string next;
    public static void LoadScene(string name) => next = name;
}
