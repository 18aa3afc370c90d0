// A plain stand-in for the Unity engine's statics, resources, GUI and player prefs, not the engine.
// The host sets the clock, the screen, the touches and the click; the screen and the saves are
// written to standard output as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
        public static float timeSinceLevelLoad;
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static int loadedLevel;
    }

    public static class Resources
    {
        // Finds Resources/<name>.png, .wav or .ttf beside the program; null where there is none.
        public static Object Load(string name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", name);
            Object asset = File.Exists(path + ".png") ? new Texture2D()
                : File.Exists(path + ".wav") ? new AudioClip()
                : File.Exists(path + ".ttf") ? new Font() : null;
            if (asset != null)
                asset.name = name;
            return asset;
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        // The host's click for this frame, in GUI coordinates (origin top left); null for none.
        public static Vector2? click;
        static Vector2 groupOffset;

        public static void BeginGroup(Rect position)
        {
            groupOffset = new Vector2(position.x, position.y);
        }

        public static void EndGroup()
        {
            groupOffset = new Vector2(0, 0);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Console.WriteLine("draw " + image.name + " " + Text(Offset(position)));
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect onScreen = Offset(position);
            Console.WriteLine("button " + style.normal.background.name + " " + Text(onScreen));
            return click.HasValue && onScreen.Contains(click.Value);
        }

        static Rect Offset(Rect r)
        {
            return new Rect(r.x + groupOffset.x, r.y + groupOffset.y, r.width, r.height);
        }

        static string Text(Rect r)
        {
            return FormattableString.Invariant($"{r.x} {r.y} {r.width} {r.height}");
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            values.TryGetValue(key, out int value);
            return value;
        }

        public static void Save()
        {
            Console.WriteLine("saved" + string.Concat(values.Select(each => " " + each.Key + "=" + each.Value)));
        }
    }
}
