// Stand-in for the Unity engine (UnityEngine): the host side that Unity's player loop would be. The example
// and the tests call it to build the scene, run frames, feed input, name layers and keep PlayerPrefs in a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class EngineHost
    {
        private class Finger
        {
            public int Id;
            public Vector2 Position, Last;
            public bool Reported, Ended, Gone;
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> PendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, int> Layers = new Dictionary<string, int> { { "Default", 0 } };
        internal static bool Loading;

        private static readonly Dictionary<(Type, string, bool), MethodInfo> Methods = new Dictionary<(Type, string, bool), MethodInfo>();
        private static readonly List<Finger> Fingers = new List<Finger>();
        private static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();
        private static double _time, _fixedTime, _fixedAccumulator;
        private static string _prefsPath;

        private const float DeltaTime = 1f / 60f;

        /// <summary>
        /// Runs build (which creates and wires the scene's objects) with Awake/OnEnable held back, then
        /// wakes every active object in creation order, as Unity does when it loads a scene.
        /// </summary>
        public static void LoadScene(Action build)
        {
            Loading = true;
            try
            {
                build();
            }
            finally
            {
                Loading = false;
            }

            foreach (var go in Objects.ToArray())
            {
                foreach (var component in go.Components.ToArray())
                {
                    if (go.activeInHierarchy && !component._awoken && component) Wake(component);
                }
            }
        }

        /// <summary>
        /// An object that is an asset, not part of the scene: no life cycle, not found by Find; Instantiate copies it.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name) { IsAsset = true };
        }

        /// <summary>
        /// Returns the index of the named layer, defining it (from 8 up) when it is new.
        /// </summary>
        public static int DefineLayer(string name)
        {
            if (!Layers.TryGetValue(name, out var index)) Layers[name] = index = Math.Max(7, Layers.Values.Max()) + 1;
            return index;
        }

        public static void Step(int frames)
        {
            for (var i = 0; i < frames; i++) Step();
        }

        /// <summary>
        /// One frame: time, input, Start, fixed steps (FixedUpdate, then physics and triggers), Update,
        /// coroutines, then the objects destroyed during the frame.
        /// </summary>
        public static void Step()
        {
            Time.frameCount++;
            _time += DeltaTime;
            Time.deltaTime = DeltaTime;
            Time.time = (float)_time;
            ReadInput();
            RunStarts();
            _fixedAccumulator += DeltaTime;
            while (_fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                _fixedAccumulator -= Time.fixedDeltaTime;
                _fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Time.time = (float)_fixedTime;
                Broadcast("FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
            }

            Time.deltaTime = DeltaTime;
            Time.time = (float)_time;
            RunStarts();
            Broadcast("Update");

            RunCoroutines();
            while (PendingDestroy.Count > 0)
            {
                var destroyed = PendingDestroy.ToArray();
                PendingDestroy.Clear();
                foreach (var obj in destroyed) DestroyNow(obj);
            }
        }

        /// <summary>
        /// A finger touches the screen (pixels, origin bottom left): phase Began in the next frame, then
        /// Stationary or Moved. Returns its fingerId. The first touch also drives mouse button 0.
        /// </summary>
        public static int BeginTouch(Vector2 screenPosition)
        {
            var id = 0;
            while (Fingers.Any(f => f.Id == id)) id++;
            Fingers.Add(new Finger { Id = id, Position = screenPosition, Last = screenPosition });
            return id;
        }

        public static void MoveTouch(int fingerId, Vector2 screenPosition) => Fingers.First(f => f.Id == fingerId).Position = screenPosition;

        /// <summary>
        /// The finger lifts: phase Ended in the next frame, then the touch is gone.
        /// </summary>
        public static void EndTouch(int fingerId) => Fingers.First(f => f.Id == fingerId).Ended = true;

        /// <summary>
        /// GetKeyDown and GetKey are true in the next frame, GetKeyUp in the one after (pressing again
        /// each frame holds the key).
        /// </summary>
        public static void PressKey(KeyCode key) => Pressed.Add(key);

        /// <summary>
        /// Reads PlayerPrefs from the file if it exists; PlayerPrefs.Save and Quit write them there, a line
        /// each: "int" or "string", key and value, tab-separated, with \\, \t, \n and \r escaped.
        /// </summary>
        public static void UsePrefsFile(string path)
        {
            _prefsPath = path;
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3) continue;
                var value = Regex.Unescape(parts[2]);
                PlayerPrefs.Values[Regex.Unescape(parts[1])] = parts[0] == "int" ? int.Parse(value, CultureInfo.InvariantCulture) : (object)value;
            }
        }

        /// <summary>
        /// The application quits: PlayerPrefs are saved.
        /// </summary>
        public static void Quit() => PlayerPrefs.Save();

        internal static void SavePrefs()
        {
            if (_prefsPath == null) return;
            File.WriteAllLines(_prefsPath, PlayerPrefs.Values.Select(p => (p.Value is int ? "int" : "string") + "\t" +
                Escape(p.Key) + "\t" + Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        private static string Escape(string text) =>
            text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        /// <summary>
        /// Destroys every object now, with OnDisable and OnDestroy.
        /// </summary>
        public static void DestroyAllObjects()
        {
            foreach (var go in Objects.Where(go => go.transform.parent == null).ToArray()) DestroyNow(go);
            PendingDestroy.Clear();
            Coroutines.Clear();
            Physics2D.Touching.Clear();
        }

        /// <summary>
        /// DestroyAllObjects, then clears time, input, PlayerPrefs (and the prefs file setting), layers,
        /// ignored layer pairs, loaded assets and reported scores.
        /// </summary>
        public static void Reset()
        {
            DestroyAllObjects();
            _time = _fixedTime = _fixedAccumulator = 0;
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
            Time.fixedDeltaTime = 0.02f;
            Fingers.Clear();
            Pressed.Clear();
            Input.Held.Clear();
            ReadInput();
            PlayerPrefs.Values.Clear();
            _prefsPath = null;
            Layers.Clear();
            Layers["Default"] = 0;
            Physics2D.IgnoredLayers.Clear();
            Physics2D.gravity = new Vector2(0, -9.81f);
            Resources.Loaded.Clear();
            Social.ReportedScores.Clear();
        }

        private static void ReadInput()
        {
            Fingers.RemoveAll(f => f.Gone);
            var touches = new List<Touch>();
            foreach (var finger in Fingers)
            {
                var phase = !finger.Reported ? TouchPhase.Began
                    : finger.Ended ? TouchPhase.Ended
                    : finger.Position != finger.Last ? TouchPhase.Moved : TouchPhase.Stationary;
                touches.Add(new Touch { phase = phase, position = finger.Position });
                finger.Last = finger.Position;
                finger.Reported = true;
                finger.Gone = phase == TouchPhase.Ended;
            }

            Input.Touches = touches.ToArray();
            Input.MouseDown = touches.Count > 0 && touches[0].phase == TouchPhase.Began;
            Input.MouseUp = touches.Count > 0 && touches[0].phase == TouchPhase.Ended;
            Input.MouseHeld = touches.Count > 0 && !Input.MouseUp;
            if (touches.Count > 0) Input.mousePosition = touches[0].position;

            Input.Up.Clear();
            Input.Up.UnionWith(Input.Held.Except(Pressed));
            Input.Down.Clear();
            Input.Down.UnionWith(Pressed.Except(Input.Held));
            Input.Held.Clear();
            Input.Held.UnionWith(Pressed);
            Pressed.Clear();
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects.ToArray().SelectMany(go => go.Components.ToArray()).OfType<MonoBehaviour>()
                .Where(behaviour => behaviour && behaviour._awoken && behaviour.isActiveAndEnabled);
        }

        private static void RunStarts()
        {
            foreach (var behaviour in Behaviours().Where(b => !b._started))
            {
                behaviour._started = true;
                Call(behaviour, "Start");
            }
        }

        private static void Broadcast(string method)
        {
            foreach (var behaviour in Behaviours().Where(b => b._started)) Call(behaviour, method);
        }

        internal static void Wake(Component component)
        {
            component._awoken = true;
            Call(component, "Awake");
            if (component && IsEnabled(component) && component.gameObject.activeInHierarchy) Call(component, "OnEnable");
        }

        private static bool IsEnabled(Component component) => !(component is Behaviour behaviour) || behaviour.enabled;

        /// <summary>
        /// The object became active (Awake where not yet run, OnEnable) or inactive (OnDisable, its
        /// coroutines stop), with its children that are active themselves.
        /// </summary>
        internal static void SetTreeActive(GameObject go, bool active)
        {
            if (Loading) return;
            foreach (var component in go.Components.ToArray())
            {
                if (active && !component._awoken) Wake(component);
                else if (component._awoken && IsEnabled(component)) Call(component, active ? "OnEnable" : "OnDisable");
                if (!active) StopCoroutines(component);
            }

            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf) SetTreeActive(child.gameObject, active);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) SetTreeActive(go, false);
                DestroyTree(go);
                if (go.transform._parent != null) go.transform._parent._children.Remove(go.transform);
            }
            else if (!(obj is Component component))
            {
                obj._destroyed = true;
            }
            else if (!(obj is Transform))
            {
                if (component._awoken && IsEnabled(component) && component.gameObject.activeInHierarchy) Call(component, "OnDisable");
                if (component._awoken) Call(component, "OnDestroy");
                StopCoroutines(component);
                component._destroyed = true;
                component.gameObject.Components.Remove(component);
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform) DestroyTree(child.gameObject);
            foreach (var component in go.Components.ToArray())
            {
                if (component._awoken && !component._destroyed) Call(component, "OnDestroy");
                StopCoroutines(component);
                component._destroyed = true;
            }

            go._destroyed = true;
            Objects.Remove(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("No coroutine on the inactive object " + owner.name);
                return null;
            }

            var coroutine = new Coroutine { Owner = owner, Routine = routine };
            Coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(Component owner)
        {
            foreach (var coroutine in Coroutines.Where(c => ReferenceEquals(c.Owner, owner))) coroutine.Done = true;
        }

        private static void Advance(Coroutine coroutine)
        {
            coroutine.Frame = Time.frameCount;
            coroutine.Awaited = null;
            coroutine.ResumeAt = 0;
            if (!coroutine.Routine.MoveNext())
            {
                coroutine.Done = true;
                return;
            }

            var yielded = coroutine.Routine.Current;
            if (yielded is WaitForSeconds wait) coroutine.ResumeAt = _time + wait.Seconds;
            else if (yielded is Coroutine awaited) coroutine.Awaited = awaited;
            else if (yielded is IEnumerator nested) coroutine.Awaited = coroutine.Owner.StartCoroutine(nested);
        }

        private static void RunCoroutines()
        {
            // Newest first, so a coroutine waiting on a nested one resumes in the frame the nested one ends.
            foreach (var coroutine in Coroutines.ToArray().Reverse())
            {
                if (coroutine.Done || coroutine.Frame == Time.frameCount) continue;
                if (coroutine.Awaited != null && !coroutine.Awaited.Done) continue;
                if (coroutine.ResumeAt > _time + 1e-6) continue;
                Advance(coroutine);
            }

            Coroutines.RemoveAll(c => c.Done);
        }

        /// <summary>
        /// Calls the target's method of that name (public or private, declared on its class or a base
        /// class) with the value when it takes one parameter. Returns false when there is no such method.
        /// A returned IEnumerator (e.g. an IEnumerator Start) runs as a coroutine.
        /// </summary>
        internal static bool Call(Object target, string name, object value = null)
        {
            var method = FindMethod(target.GetType(), name, value != null);
            if (method == null) return false;
            var parameters = method.GetParameters();
            object[] args = null;
            if (parameters.Length == 1)
            {
                var type = parameters[0].ParameterType;
                args = new[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
            }

            var result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            if (result is IEnumerator routine && target is MonoBehaviour behaviour) behaviour.StartCoroutine(routine);
            return true;
        }

        private static MethodInfo FindMethod(Type type, string name, bool withValue)
        {
            if (Methods.TryGetValue((type, name, withValue), out var found)) return found;
            for (var t = type; t != typeof(Object) && found == null; t = t.BaseType)
            {
                var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
                found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? candidates.FirstOrDefault();
            }

            return Methods[(type, name, withValue)] = found;
        }
    }
}
