// Stand-in for the Unity engine (UnityEngine): Input (touches, keys and mouse, fed by EngineHost), Time and Screen.
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Input
    {
        internal static Touch[] Touches = new Touch[0];
        internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> Up = new HashSet<KeyCode>();
        internal static bool MouseDown;
        internal static bool MouseHeld;
        internal static bool MouseUp;

        public static int touchCount => Touches.Length;
        public static Touch GetTouch(int index) => Touches[index];

        public static bool GetKey(KeyCode key) => Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Up.Contains(key);

        /// <summary>
        /// The first touch acts as mouse button 0.
        /// </summary>
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button) => button == 0 && MouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && MouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && MouseUp;
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        UpArrow, Space, J, K, L
    }

    /// <summary>
    /// Advanced by EngineHost.Step; in FixedUpdate deltaTime is fixedDeltaTime and time the fixed time.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        /// <summary>
        /// Real (wall clock) seconds since the program started.
        /// </summary>
        public static float realtimeSinceStartup => (float)Clock.Elapsed.TotalSeconds;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }
}
