// Stand-in for the Unity engine (UnityEngine): Debug to standard output, LayerMask, Handheld (no device),
// Social (sign-in service stand-in), AndroidJavaObject and the namespaces src only names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public struct LayerMask
    {
        /// <summary>
        /// The index of a layer named through EngineHost.DefineLayer ("Default" is 0); -1 otherwise.
        /// </summary>
        public static int NameToLayer(string layerName) => EngineHost.Layers.TryGetValue(layerName, out var index) ? index : -1;
    }

    /// <summary>
    /// No device here: vibrating does nothing.
    /// </summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
        }
    }

    public static class Social
    {
        /// <summary>
        /// Every score reported, in order (leaderboard id, score), for the host to read.
        /// </summary>
        public static readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();

        /// <summary>
        /// No user is signed in to a leaderboard service, so a report fails.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            ReportedScores.Add(new KeyValuePair<string, long>(board, score));
            callback?.Invoke(false);
        }
    }

    /// <summary>
    /// Holds the raw Java object pointer it was made with.
    /// </summary>
    public class AndroidJavaObject
    {
        private readonly IntPtr _rawObject;

        public AndroidJavaObject(IntPtr jobject)
        {
            _rawObject = jobject;
        }

        public IntPtr GetRawObject() => _rawObject;
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// src only names this namespace.
    /// </summary>
    public interface ISocialPlatform
    {
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// src only names this namespace.
    /// </summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>
    /// src only names this namespace.
    /// </summary>
    public enum ShadowCastingMode
    {
    }
}
