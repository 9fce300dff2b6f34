// Stand-in for the Unity engine (no engine can be had here): plain values, time, chance, the log,
// the application, player prefs and JSON, written from what the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color blue => new Color(0, 0, 1);
        public static Color black => new Color(0, 0, 0);
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.clock;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only prints the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
        /// <summary>
        /// Only raises quitting; Unity's Quit also ends the running player, while this process goes
        /// on.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }
    }

    /// <summary>Kept in PlayerPrefs.json in the working directory, read back at the next start.</summary>
    public static class PlayerPrefs
    {
        class Stored
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        const string file = "PlayerPrefs.json";
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        static Stored stored = File.Exists(file) ? JsonSerializer.Deserialize<Stored>(File.ReadAllText(file), options) : new Stored();

        public static int GetInt(string key) => stored.ints.TryGetValue(key, out var value) ? value : 0;
        public static string GetString(string key) => stored.strings.TryGetValue(key, out var value) ? value : "";
        public static void SetInt(string key, int value) { stored.ints[key] = value; }
        public static void SetString(string key, string value) { stored.strings[key] = value; }
        public static void DeleteAll() { stored = new Stored(); }
        public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(stored, options)); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// Public properties are written too, unlike Unity's JsonUtility, which writes only
        /// serializable fields.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
