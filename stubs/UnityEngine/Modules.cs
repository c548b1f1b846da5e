// Stand-in for the Unity engine's UI, scene and video modules and for TextMeshPro.
// Nothing is drawn and no video is decoded: a playing video only counts its frames.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public int fontSize;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color;
    }

    public class RawImage : Component
    {
        public Texture texture;
    }

    public class InputField : Component
    {
        public string text = "";
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        static string activeScene;

        public static Scene GetActiveScene() => new(activeScene);

        // Records the scene asked for and unloads the current one; the host builds the next.
        public static void LoadScene(string sceneName)
        {
            Engine.Unload();
            activeScene = sceneName;
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public ulong frameCount;
    }

    public class VideoPlayer : Behaviour
    {
        public string url;
        public VideoClip clip;
        public long frame;

        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public Texture texture { get; } = new();
        public ulong frameCount => clip?.frameCount ?? 0;

        public void Prepare() => isPrepared = true;

        public void Play()
        {
            isPrepared = isPlaying = true;
            isPaused = false;
        }

        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }

        public void Stop()
        {
            isPlaying = isPaused = false;
            frame = 0;
        }

        // One video frame a frame while playing; playback ends at the clip's last frame where known.
        void Update()
        {
            if (!isPlaying) return;
            frame++;
            if (frameCount > 0 && frame >= (long)frameCount - 1) isPlaying = false;
        }
    }
}
