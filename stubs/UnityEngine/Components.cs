// Stand-in for the Unity engine (not Unity itself): the built-in components and services the
// scripts call. Nothing is drawn or played: art and sound are named placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { public float length = 1f; }
    public class TextAsset : Object { public string text; }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(string shader) { name = "Material"; }
        public Material(Material source) { name = source.name; color = source.color; }
        public bool SetPass(int pass) { return true; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>The box around transform.position that contacts and raycasts use.</summary>
        public Vector3 size = Vector3.one;
        internal Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    internal struct Bounds
    {
        public Vector3 min, max;
        public Bounds(Vector3 center, Vector3 size) { min = center - size / 2; max = center + size / 2; }
        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        }
    }

    public class Collision
    {
        public Collider collider;
        public Collision(Collider other) { collider = other; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The ray runs along +z; the nearest collider box that it crosses is hit. Triggers are not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled || c.isTrigger) continue;
                Bounds b = c.bounds;
                if (ray.origin.x < b.min.x || ray.origin.x > b.max.x || ray.origin.y < b.min.y || ray.origin.y > b.max.y || b.max.z < ray.origin.z) continue;
                if (b.min.z < best) { best = b.min.z; hit.collider = c; }
            }
            return hit.collider != null;
        }
    }

    /// <summary>A plain orthographic camera: pixelsPerUnit screen pixels for one world unit, centred on its position.</summary>
    public class Camera : Behaviour
    {
        public float pixelsPerUnit = 100f;
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null) return c;
                }
                return null;
            }
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * pixelsPerUnit + Screen.width / 2f, (p.y - c.y) * pixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3((s.x - Screen.width / 2f) / pixelsPerUnit + c.x, (s.y - Screen.height / 2f) / pixelsPerUnit + c.y, c.z), Vector3.forward);
        }
    }

    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

    public class AnimationState
    {
        public string name;
        public float time, length = 1f, speed = 1f;
        public WrapMode wrapMode;
    }

    /// <summary>States are made on first use from blank placeholder clips one second long.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState playing;
        public WrapMode wrapMode;
        public AnimationState this[string clip]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState { name = clip };
                return s;
            }
        }
        public bool isPlaying { get { return playing != null; } }
        public string playingClip { get { return playing == null ? null : playing.name; } }
        public bool Play(string clip) { playing = this[clip]; playing.time = 0; return true; }
        /// <summary>The default clip's name, that Play() plays.</summary>
        public string clip = "default";
        public bool Play() { return Play(clip); }
        public void CrossFade(string clip) { CrossFade(clip, 0.3f); }
        public void CrossFade(string clip, float fade) { if (playing != this[clip]) Play(clip); }
        public void Stop() { playing = null; }
        /// <summary>Host side: the clip's time moves on while it plays; a non-looping clip stops at its end.</summary>
        public void Advance(float dt)
        {
            if (playing == null || !enabled) return;
            playing.time += dt * playing.speed;
            WrapMode w = playing.wrapMode == WrapMode.Default ? wrapMode : playing.wrapMode;
            if (playing.time >= playing.length && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever) playing = null;
        }
        internal override void OnCloned() { states = new Dictionary<string, AnimationState>(); playing = null; }
    }

    public class Animator : Behaviour
    {
        public void StopPlayback() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public List<string> played = new List<string>();
        public void Play() { played.Add(clip == null ? null : clip.name); }
        public void PlayOneShot(AudioClip c) { played.Add(c == null ? null : c.name); }
        internal override void OnCloned() { played = new List<string>(); }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 1);
        public Rect pixelInset;
        public Rect GetScreenRect() { return GetScreenRect(null); }
        public Rect GetScreenRect(Camera cam)
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
        public bool HitTest(Vector3 screenPosition) { return HitTest(screenPosition, null); }
        public bool HitTest(Vector3 screenPosition, Camera cam) { return enabled && GetScreenRect(cam).Contains(screenPosition); }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>
    /// Immediate-mode GUI, in screen pixels from the top left: labels and buttons of the last pass
    /// are kept for the host to read; a button answers a mouse press inside it, a text field the
    /// host's typed text.
    /// </summary>
    public static class GUI
    {
        public static readonly List<string> labels = new List<string>();
        public static readonly Dictionary<string, Rect> buttons = new Dictionary<string, Rect>();
        public static void Label(Rect r, string text, GUIStyle style) { labels.Add(text); }
        public static bool Button(Rect r, string text)
        {
            buttons[text] = r;
            return Engine.mouseDown && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
        public static string TextField(Rect r, string text)
        {
            foreach (char c in Input.inputString) text = c == '\b' ? text.Substring(0, Math.Max(0, text.Length - 1)) : text + c;
            return text;
        }
    }

    /// <summary>Line drawing is not rendered: the calls are accepted and ignored.</summary>
    public static class GL
    {
        public const int LINES = 1;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex(Vector3 v) { }
    }

    public static class Resources
    {
        /// <summary>Every file under the build output's Resources/path, as a TextAsset named after the file.</summary>
        public static Object[] LoadAll(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            List<Object> list = new List<Object>();
            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string f in files) list.Add(new TextAsset { name = Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) });
            }
            return list.ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.log(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.log("ERROR: " + message); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { None, Space, Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        public static bool GetMouseButton(int b) { return b == 0 && Engine.mouseHeld; }
        public static bool GetMouseButtonDown(int b) { return b == 0 && Engine.mouseDown; }
        public static bool GetMouseButtonUp(int b) { return b == 0 && Engine.mouseUp; }
        public static bool GetKeyDown(KeyCode k) { return Engine.keysDown.Contains(k); }
        public static int touchCount { get { return Engine.touches.Count; } }
        public static Touch GetTouch(int i) { return Engine.touches[i]; }
        public static string inputString { get { return Engine.inputString; } }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static bool quitRequested;
        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name)); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void Quit() { quitRequested = true; }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); } }
    }
}
