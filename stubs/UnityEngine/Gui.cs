// Stand-in for the Unity engine (not available here): screen and sound. Nothing is rendered or played:
// GUI keeps what each frame drew as text, and a sound played is noted by its clip's name.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class GUISkin : Object { }

    public class GUIStyle
    {
        public string name;
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class GUITexture : Component { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Component
    {
        public float pitch = 1;
        public AudioClip clip;

        public void Play() => Host.sounds.Add(clip.name);
        public void PlayOneShot(AudioClip clip) => Host.sounds.Add(clip.name);
    }

    public static class GUI
    {
        public static Color color;
        public static GUISkin skin;
        /// <summary>Degrees that RotateAroundPivot turned the draws after it; each OnGUI call starts at 0.</summary>
        internal static float angle;
        /// <summary>A click waiting at a point, in GUI coordinates (origin top-left); the next frame's first Button that holds it takes it.</summary>
        public static Vector2? click;

        static void Draw(string kind, string what, Rect position) =>
            Host.drawn.Add($"{kind} {what} {position}" + (angle != 0 ? $" turned {angle:0.#}" : ""));

        public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", $"\"{text}\"", position);
        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", $"\"{text}\"", position);
        public static void DrawTexture(Rect position, Texture image) => Draw("Texture", image.name, position);
        public static bool Button(Rect position, string text) => Button(position, text, null);

        /// <summary>Drawn as its text, or its style's name when it has none.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", text != "" ? $"\"{text}\"" : style.name, position);
            if (click is not Vector2 point || !position.Contains(point))
                return false;
            click = null;
            return true;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
