// Stand-in for the Unity engine (UnityEngine), which is not here: only the members that the game's
// scripts, the start and the tests call, and the engine's part (Awake, OnEnable, OnDisable, Start,
// Update, coroutines, Invoke and OnDrawGizmos), which the host side drives through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the whole hierarchy, components with their field values and the children; Awake and
        /// OnEnable run on the copy when it is active.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = source.Copy();
            copy.name += "(Clone)";
            if (copy.activeSelf)
            {
                copy.Switch(true);
            }
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so a copy shares its lists, arrays and
        /// dictionaries with the original; Unity's Instantiate gives serialized lists and arrays
        /// copies of their own.
        /// </summary>
        internal virtual Object Clone()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing enabled here runs neither OnEnable nor OnDisable, unlike Unity, which calls
        /// them when a script is switched on or off.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(routine);
            return new Coroutine { routine = routine };
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.waiting.RemoveAll(w => w.routine == routine.routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((Engine.time + time, this, methodName, -1f));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add((Engine.time + time, this, methodName, repeatRate));
        }

        // Calls a method of the script by name, private ones too, as the engine does.
        internal void Send(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(this, null);
        }

        // Awake once, then OnEnable when the script is on and its object active.
        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled && !live && gameObject.activeInHierarchy)
            {
                live = true;
                Send("OnEnable");
            }
        }

        internal void Sleep()
        {
            if (live)
            {
                live = false;
                Send("OnDisable");
            }
        }

        internal override Object Clone()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.live = copy.started = false;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour script)
            {
                script.Wake();
            }
            return component;
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy != wasActive)
            {
                Switch(value);
            }
        }

        // OnEnable (after Awake the first time) or OnDisable on the scripts here and on the active children.
        internal void Switch(bool on)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if (on)
                {
                    script.Wake();
                }
                else
                {
                    script.Sleep();
                }
            }
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Switch(on);
                }
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component component in components.Skip(1))
            {
                Component clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        /// <summary>
        /// A plain field: position is not relative to the parent, and children do not move with it,
        /// unlike Unity, where moving a parent moves its children.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            // Setting a parent here never runs OnEnable or OnDisable, even when activeInHierarchy
            // changes; Unity does when an object moves under an active or inactive parent.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 back => new Vector3(0, 0, -1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public record struct Color32(byte r, byte g, byte b, byte a)
    {
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    /// <summary>
    /// Keeps each draw with the colour it was drawn in.
    /// </summary>
    public static class Gizmos
    {
        public static Color color = Color.white;
        public static readonly List<(Vector3 center, Vector3 size, string icon, Color color)> drawn = new List<(Vector3, Vector3, string, Color)>();

        public static void DrawCube(Vector3 center, Vector3 size)
        {
            // Draws nothing, unlike Unity's Gizmos, which render in the Scene view; each call is
            // only added to drawn with the current colour.
            drawn.Add((center, size, null, color));
        }

        public static void DrawIcon(Vector3 center, string name, bool allowScaling)
        {
            drawn.Add((center, Vector3.zero, name, color));
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            // System.Random gives a different sequence for the same seed than Unity's own
            // generator, so seeded values do not match the engine's.
            random = new System.Random(seed);
        }

        // The upper bound is excluded; an empty range gives the lower bound.
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void Log(object message, Object context)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            // Values live only in memory for this process, unlike Unity's PlayerPrefs, which
            // persist between runs.
            saved[key] = value;
        }

        public static int GetInt(string key)
        {
            return saved.TryGetValue(key, out int value) ? value : 0;
        }
    }

    public enum SystemLanguage { English, French, Portuguese, Spanish, Unknown }

    public static class Application
    {
        // There is no browser: the address opened is kept.
        public static string openedURL;

        /// <summary>
        /// Read from the .NET UI culture, and this enum has only five languages; any other
        /// language, such as German, comes out as Unknown, while Unity's enum names many more.
        /// </summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
        {
            "en" => SystemLanguage.English,
            "es" => SystemLanguage.Spanish,
            "pt" => SystemLanguage.Portuguese,
            "fr" => SystemLanguage.French,
            _ => SystemLanguage.Unknown
        };

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode keyUp;

        public static bool GetKeyUp(KeyCode key)
        {
            return keyUp == key;
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying is set and never cleared, and no sound plays; in Unity it turns false once
            // the clip ends.
            isPlaying = true;
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        internal override Object Clone()
        {
            Animator copy = (Animator)base.Clone();
            copy.triggers = new List<string>();
            return copy;
        }
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>
    /// Keeps what was reported, then calls back with success.
    /// </summary>
    public static class Social
    {
        public static readonly List<(string id, double progress)> progressReported = new List<(string, double)>();
        public static readonly List<(long score, string board)> scoresReported = new List<(long, string)>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            progressReported.Add((achievementID, progress));
            // The callback always gets true, whereas Unity's Social passes on the platform's
            // result, which can be false.
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scoresReported.Add((score, board));
            callback(true);
        }
    }

    /// <summary>
    /// The host side: the engine's frame, the editor's gizmo call, and a clean slate for each run.
    /// </summary>
    public static class Engine
    {
        public static float time;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float time, MonoBehaviour script, string method, float repeatRate)> invokes = new List<(float, MonoBehaviour, string, float)>();
        internal static readonly List<(float time, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

        /// <summary>
        /// Start on the scripts not yet started, Update, then the clock moves on and the coroutines
        /// and Invoke calls that are due run. keyUp is the key released in this frame.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f, KeyCode keyUp = KeyCode.None)
        {
            Input.keyUp = keyUp;
            foreach (MonoBehaviour script in Running())
            {
                if (!script.started && script.live)
                {
                    script.started = true;
                    script.Send("Start");
                }
            }
            foreach (MonoBehaviour script in Running())
            {
                if (script.started && script.live)
                {
                    script.Send("Update");
                }
            }
            Input.keyUp = KeyCode.None;
            time += deltaTime;

            foreach (var wait in waiting.Where(w => w.time <= time).ToList())
            {
                waiting.Remove(wait);
                Resume(wait.routine);
            }
            foreach (var call in invokes.Where(i => i.time <= time).ToList())
            {
                invokes.Remove(call);
                if (call.repeatRate >= 0)
                {
                    invokes.Add((call.time + call.repeatRate, call.script, call.method, call.repeatRate));
                }
                call.script.Send(call.method);
            }
        }

        /// <summary>
        /// OnDrawGizmos on every active object, as the editor does.
        /// </summary>
        public static void DrawGizmos()
        {
            foreach (MonoBehaviour script in Running())
            {
                script.Send("OnDrawGizmos");
            }
        }

        /// <summary>
        /// Clears every stand-in: the objects, the clock, the saved preferences and what was kept.
        /// </summary>
        public static void Reset()
        {
            time = 0;
            objects.Clear();
            invokes.Clear();
            waiting.Clear();
            PlayerPrefs.saved.Clear();
            Gizmos.drawn.Clear();
            Social.progressReported.Clear();
            Social.scoresReported.Clear();
            Application.openedURL = null;
            Analytics.Analytics.events.Clear();
            SceneManagement.SceneManager.loadedScene = null;
            GooglePlayGames.PlayGamesPlatform.Instance = new GooglePlayGames.PlayGamesPlatform();
        }

        // Runs a coroutine to its next yield; WaitForSeconds holds it until its time is over.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Only WaitForSeconds delays a routine. Any other yielded value, a nested routine
                // or Coroutine included, resumes after the next clock step, whereas Unity waits
                // for a yielded coroutine to finish.
                waiting.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
            }
        }

        private static List<MonoBehaviour> Running()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }
    }
}
