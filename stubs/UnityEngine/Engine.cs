// A plain stand-in for the Unity engine: the frame loop, levels, time, input, the log and the
// output that stands in for drawing and sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// The host's side of the engine: it registers the levels, loads the first and runs the frames.
    /// </summary>
    public static class Engine {
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool loading;
        internal static int levelToLoad = -1;

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.active); } }

        /// <summary>
        /// An object held outside the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name) {
            var prefab = new GameObject(name) { inScene = false };
            objects.Remove(prefab);
            return prefab;
        }

        public static void Print(string line) {
            Console.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + line);
        }

        /// <summary>
        /// Replaces every scene object by the level's, whose behaviours wake once it is built.
        /// </summary>
        public static void Load(int level) {
            Print("load level " + level);
            objects.ForEach(Object.Destroy);
            DestroyDoomed();
            loading = true;
            levels[level]();
            loading = false;
            foreach (var o in objects.ToArray())
                if (o.active) o.Wake();
        }

        public static void Frame() {
            Time.frame++;
            Input.NextFrame();
            foreach (var behaviour in Live())
                if (!behaviour.started) {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            foreach (var behaviour in Live()) behaviour.Send("FixedUpdate");
            Physics.Step();
            foreach (var behaviour in Live()) behaviour.Send("Update");
            foreach (var call in invokes.Where(c => c.time <= Time.time + 0.001f).OrderBy(c => c.time).ToArray()) {
                invokes.Remove(call);
                if (call.target) call.target.Send(call.method);
            }
            DestroyDoomed();
            if (levelToLoad < 0) return;
            var level = levelToLoad;
            levelToLoad = -1;
            Load(level);
        }

        static IEnumerable<Behaviour> Live() {
            foreach (var o in objects.ToArray())
                foreach (var behaviour in o.Behaviours())
                    if (o.active && behaviour.enabled && behaviour.awoken && !o.destroyed) yield return behaviour;
        }

        static void DestroyDoomed() {
            while (doomed.Count > 0) {
                var o = doomed[0];
                doomed.RemoveAt(0);
                if (o.destroyed) continue;
                if (o.active) o.Sleep();
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
                doomed.AddRange(o.transform.children.Select(c => c.gameObject));
                o.transform.parent = null;
            }
        }
    }

    public static class Time {
        internal static int frame;
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get { return frame * deltaTime; } }
    }

    public static class Input {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var value) ? value : 0; }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }

        /// <summary>
        /// The host holds the axis at value until it sets it again.
        /// </summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        /// <summary>
        /// The button is down in the next frame only.
        /// </summary>
        public static void Press(string buttonName) { pressed.Add(buttonName); }

        internal static void NextFrame() {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }
    }

    public static class Debug {
        public static void Log(object message) { Engine.Print("log " + message); }
    }

    public static class Application {
        /// <summary>
        /// The level is loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index) { Engine.levelToLoad = index; }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Component {
        public AudioClip clip;

        public void Play() { PlayClipAtPoint(clip, transform.position); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
            if (clip) Engine.Print("sound " + clip.name);
        }
    }

    public class Material {
        public Color color = Color.white;
    }

    public class GUIText : Component {
        public Material material = new Material();
        string shown = "";

        public string text {
            get { return shown; }
            set {
                if (value != shown) Engine.Print(gameObject.name + " text \"" + (value ?? "").Replace("\n", "\\n") + "\"");
                shown = value;
            }
        }
    }

    /// <summary>
    /// While emit is set, it bursts minEmission particles each time it is enabled.
    /// </summary>
    public class ParticleEmitter : Behaviour {
        public bool emit = true;
        public float minEmission = 50;

        public void Emit(int count) { Engine.Print(gameObject.name + " emits " + count + " particles"); }

        void OnEnable() {
            if (emit) Emit((int)minEmission);
        }
    }
}
