// Stand-in for the Unity engine (UnityEngine), part 4: time, input set by the host as a device
// would, screen, cameras, PlayerPrefs in memory, quality, application, the log, and plain holders
// for audio, lights, renderers and text. No sound or picture is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static int frameCount;
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        public static float time => frameCount * 0.02f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the device reports; the host sets it.</summary>
    public static class Input
    {
        public static Vector3 acceleration = new Vector3(0, -1, 0);
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 1;

        float HalfHeight(float depth) => orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        /// <summary>Pixels from the bottom left, and the depth in front of the camera as z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = transform.InverseTransformPoint(position);
            float h = HalfHeight(l.z), aspect = (float)Screen.width / Screen.height;
            return new Vector3((l.x / (h * aspect) + 1) * Screen.width / 2, (l.y / h + 1) * Screen.height / 2, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z), aspect = (float)Screen.width / Screen.height;
            return transform.TransformPoint(new Vector3((position.x / Screen.width * 2 - 1) * h * aspect, (position.y / Screen.height * 2 - 1) * h, position.z));
        }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
        public static int GetInt(string key) => saved.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static string GetString(string key) => saved.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => saved[key] = value;
        public static void DeleteAll() => saved.Clear();
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
        public static int GetQualityLevel() => level;
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel;
        /// <summary>The host's scene builder: makes the objects of the scene with that index.</summary>
        public static Action<int> levelBuilder;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            PlayerLoop.Load(() => levelBuilder(index));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public float volume = 1;
        public float time;
        public bool isPlaying;

        public void Play(ulong delay = 0) => isPlaying = true;

        /// <summary>As Unity: a "One shot audio" object plays the clip there and is removed after it.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Destroy(go, clip != null ? clip.length : 0);
        }
    }

    public class AudioListener : Behaviour { }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Behaviour
    {
        public Material sharedMaterial = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Texture : Object { }
}

// Unity's uGUI namespace: the mission scripts import it but use none of its types.
namespace UnityEngine.UI { }
