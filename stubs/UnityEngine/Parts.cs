// Stand-in for the Unity engine (no engine can be had here): physics, sound, drawing, UI, scenes and
// the ad service, each holding plain state, written from what the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        /// <summary>Gravity and motion on the free axes; contacts are delivered by the host.</summary>
        internal void Step(float dt)
        {
            var moved = transform.position;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) == 0)
            {
                velocity.y -= 9.81f * gravityScale * dt;
                moved.y += velocity.y * dt;
            }
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) == 0) moved.x += velocity.x * dt;
            // No collider stops the body here, so it passes through the ground, unlike in Unity's
            // physics.
            transform.position = moved;
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class Animator : Behaviour
    {
        ImmutableDictionary<string, bool> flags = ImmutableDictionary<string, bool>.Empty;
        /// <summary>
        /// Any name is stored here, while Unity keeps only the controller's defined parameters and
        /// warns about others.
        /// </summary>
        public void SetBool(string name, bool value) { flags = flags.SetItem(name, value); }
        public bool GetBool(string name) => flags.TryGetValue(name, out var value) && value;
        /// <summary>The flags that are set, for the host's screen.</summary>
        public IEnumerable<string> setFlags => flags.Where(f => f.Value).Select(f => f.Key).OrderBy(f => f);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool paused { get; private set; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        /// <summary>
        /// Stop does nothing here; Unity stops the clip that is playing.
        /// </summary>
        public void Stop() { }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            Console.WriteLine($"sound {clip?.name} at volume {(paused ? 0 : volume * volumeScale)}");
        }
    }

    public class Material
    {
        readonly Renderer renderer;
        internal Material(Renderer renderer) { this.renderer = renderer; }
        public Color color { get => renderer.color; set => renderer.color = value; }
    }

    public class Renderer : Component
    {
        public Color color = Color.white;
        public Material material => new Material(this);
    }

    public class SpriteRenderer : Renderer { }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour { }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Scene active;
        static int? pending;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) { LoadScene(scenes.FindIndex(s => s.name == sceneName), sceneName); }

        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, "#" + sceneBuildIndex); }

        static void LoadScene(int index, string asked)
        {
            if (index < 0 || index >= scenes.Count)
                Console.WriteLine($"Scene '{asked}' couldn't be loaded because it has not been added to the build settings");
            else
                pending = index;
        }

        /// <summary>Replaces the scene's objects with a fresh build of the scene asked for.</summary>
        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (var gameObject in Engine.objects.ToArray()) Engine.Leave(gameObject);
            active = new Scene { name = scenes[index].name, buildIndex = index };
            scenes[index].build();
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Stand-in for the ad service: no ads are fetched; it says what it would show.</summary>
    public static class Advertisement
    {
        internal static string gameId;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Console.WriteLine($"ads initialized for {gameId}{(testMode ? " in test mode" : "")}");
        }

        /// <summary>
        /// Here any placement is ready once Initialize has run; the real service reports it only
        /// after its ad has loaded.
        /// </summary>
        public static bool IsReady(string placementId) => gameId != null;

        public static void Show(string placementId) { Console.WriteLine("ad shown: " + placementId); }
    }
}
