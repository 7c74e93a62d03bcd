//Stand-in for the Unity engine's UI, video and scene modules (not Unity's code),
//with only the members that the game's scripts and the example call.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new(1f, 1f, 1f);
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = new(1f, 1f, 1f);
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
    }

    public class VideoPlayer : MonoBehaviour
    {
        public VideoClip clip { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        //the example keeps its objects: loading a scene only makes it the active one
        public static void LoadScene(string sceneName)
        {
            activeScene = new Scene { name = sceneName };
        }
    }
}
