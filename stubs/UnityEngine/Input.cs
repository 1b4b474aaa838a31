// Stand-in for the Unity engine (not available here): input, screen and time, all set by the host's part.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Space, UpArrow, DownArrow, LeftArrow, RightArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        /// <summary>Pixels from the screen's bottom-left corner, as a device reports them.</summary>
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>Names of the held keys: "space", "up", "down", "left", "right".</summary>
        public static readonly HashSet<string> keys = new();
        public static readonly Dictionary<string, float> axes = new();
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];

        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(key.ToString().Replace("Arrow", "").ToLowerInvariant());
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public static class Time
    {
        public static float timeScale = 1, unscaledDeltaTime = 0.02f;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
