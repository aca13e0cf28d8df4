// Stand-in for Unity: built-in components (camera, light, sound, physics), input, saved values and the
// engine services that print what they would do on a device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class TrailRenderer : Component
    {
        public Material material;
    }

    public class Animator : Behaviour { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    /// <summary>Each physics step moves its object by velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        /// <summary>The object that was hit.</summary>
        public GameObject gameObject { get; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>What the host hands in for the current frame only.</summary>
    public static class Input
    {
        internal static float scrollWheel;
        internal static Touch[] current = new Touch[0];

        public static Touch[] touches => current;

        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0f;
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key) => saved.TryGetValue(key, out object value) && value is int number ? number : 0;

        public static void SetInt(string key, int value) => saved[key] = value;

        public static void SetString(string key, string value) => saved[key] = value;

        public static void DeleteAll() => saved.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("[Application] open " + url);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[Handheld] vibrate");
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawCube(Vector3 center, Vector3 size) => Console.WriteLine("[Gizmos] cube " + size + " at " + center + " in " + color);
    }
}
