//Stand-in for the Unity engine (not Unity's code): values, art, input, time, logging, saving
//and the attributes, with only the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector2Int
    {
        public int x, y;

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
        public Texture texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new() { texture = texture };
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int Clamp(int value, int min, int max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Time
    {
        //seconds the last frame took: the example sets it before each frame
        public static float deltaTime { get; set; }
    }

    public enum KeyCode
    {
        LeftShift,
        LeftControl
    }

    public static class Input
    {
        //the keys the example holds down
        public static readonly HashSet<KeyCode> heldKeys = new();

        public static bool GetKey(KeyCode key) => heldKeys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class Application
    {
        static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "UltimateTicTacToe");

        //the folder for saved files, made when missing
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(path).FullName; }
            set { path = value; }
        }
    }

    //serializes as Unity does: the fields, public and private, of [Serializable] types
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings fields = new() { ContractResolver = new DefaultContractResolver { IgnoreSerializableAttribute = false } };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, fields);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, fields);
    }

    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenu : Attribute
    {
    }
}
