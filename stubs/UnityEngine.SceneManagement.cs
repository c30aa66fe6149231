// Stand-in for the Unity engine's scene manager and UI text.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };

        // Takes effect at the end of the frame.
        public static void LoadScene(string name) => Engine.loading = name;
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
