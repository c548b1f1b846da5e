// Stand-in for the Unity engine: values, screen, application, input, camera, sprites and sound.
// What the host would do (open a browser, quit, draw a cursor) is only recorded for it to read.
using System.Linq;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => default;

        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z);

    public record struct Color(float r, float g, float b, float a);

    public struct Bounds
    {
        public Vector3 extents;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        // The upper bound is left out.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// Screen size is fixed at 1920 by 1080 and can be written here, unlike Unity, where width
        /// and height are read-only and follow the real screen.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Application
    {
        public static string streamingAssetsPath => "StreamingAssets";
        public static string openedURL;
        public static bool quitRequested;

        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitRequested = true;
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static Texture2D current;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => current = texture;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>
        /// Camera.main gives the first Camera on any loaded object here, unlike Unity, which takes
        /// the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // Maps screen pixels to world units around the camera, as an orthographic camera does.
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            var centre = transform.position;
            return new((point.x / Screen.width * 2 - 1) * orthographicSize * Screen.width / Screen.height + centre.x,
                       (point.y / Screen.height * 2 - 1) * orthographicSize + centre.y,
                       point.z + centre.z);
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        public Vector2 size = new(1, 1);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;

        public Bounds bounds => new() { extents = sprite == null ? default : new Vector3(sprite.size.x / 2, sprite.size.y / 2, 0) };
    }

    public class Collider2D : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}
