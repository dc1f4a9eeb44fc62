// Stand-in for the Unity engine (UnityEngine): Resources with blank placeholder assets (no art or sound
// ships), sprites, audio without sound, the orthographic camera and PlayerPrefs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        /// <summary>
        /// A blank Sprite or AudioClip named after the path (the same one for the same path); null for
        /// other types.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var key = typeof(T).Name + ":" + path;
            if (!Loaded.TryGetValue(key, out var asset))
            {
                asset = typeof(T) == typeof(Sprite) ? new Sprite() : typeof(T) == typeof(AudioClip) ? new AudioClip() : (Object)null;
                if (asset == null) return null;
                asset.name = path;
                Loaded[key] = asset;
            }

            return (T)asset;
        }

        /// <summary>
        /// A sprite sheet gives SheetFrames blank frames named path_0, path_1, ...
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Enumerable.Range(0, SheetFrames).Select(i => Load<T>(path + "_" + i)).Where(asset => asset != null).ToArray();
        }

        internal const int SheetFrames = 4;
    }

    /// <summary>
    /// A blank 100 x 100 pixel sprite.
    /// </summary>
    public sealed class Sprite : Object
    {
        public Rect rect => new Rect { width = 100, height = 100 };
    }

    /// <summary>
    /// A silent clip; every clip lasts one second.
    /// </summary>
    public sealed class AudioClip : Object
    {
        public float length => 1f;
    }

    /// <summary>
    /// Plays nothing, but a playing clip lasts its length: isPlaying turns false when a non-looping clip ends.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        private bool _playing;
        private float _end;

        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool mute;

        public bool isPlaying => _playing && (loop || Time.time < _end);

        public void Play()
        {
            _playing = clip != null;
            _end = Time.time + (clip != null ? clip.length : 0);
        }

        public void Stop()
        {
            _playing = false;
        }

        private void OnDisable()
        {
            _playing = false;
        }
    }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public string sortingLayerName = "Default";
    }

    /// <summary>
    /// An orthographic camera looking along z; the screen spans 2 * orthographicSize world units high.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The enabled camera of the first active object tagged "MainCamera".
        /// </summary>
        public static Camera main => EngineHost.Objects
            .Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null && camera.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize, halfWidth = halfHeight * Screen.width / Screen.height;
            var origin = transform.position;
            return new Vector3(origin.x + (position.x / Screen.width * 2f - 1f) * halfWidth,
                origin.y + (position.y / Screen.height * 2f - 1f) * halfHeight, origin.z + position.z);
        }

    }

    /// <summary>
    /// In memory; Save writes them to the file the host gave (EngineHost.UsePrefsFile).
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void Save() => EngineHost.SavePrefs();
    }
}
