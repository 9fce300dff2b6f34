// Stand-in for the Unity engine (no engine can be had here): objects, components, the frame loop
// and coroutines, written from what the game's scripts and the host program call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            var map = new Dictionary<object, object>();
            var copy = Copy(original, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (var type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && map.TryGetValue(value, out var mapped) ? mapped : value);
                    }
            foreach (var script in copy.GetComponentsInChildren<MonoBehaviour>()) script.started = false;
            copy.name = original.name + "(Clone)";
            copy.transform.parent = parent;
            // The rotation argument is ignored here; Unity gives the copy that rotation.
            copy.transform.position = position;
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.local = original.transform.local;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.angle = original.transform.angle;
            foreach (var component in original.components)
                map[component] = copy.Add((Component)Activator.CreateInstance(component.GetType()));
            foreach (var child in original.transform.children)
                Copy(child.gameObject, map).transform.Attach(copy.transform);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject can be passed here, as a component fails the cast, while Unity's
            // Destroy also removes a single component; removal waits for Engine.Flush.
            Engine.doomed.Add((GameObject)obj);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable runs and coroutines go on, while
        /// Unity calls those and stops the object's coroutines.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public static GameObject Find(string name)
        {
            // Only whole names match here; Unity's GameObject.Find also takes a path with / to a
            // child.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Public arrays and strings start empty, as the engine's serializer leaves them.</summary>
        public T AddComponent<T>() where T : Component
        {
            // No Awake or OnEnable is called here, while Unity calls them inside AddComponent;
            // Start waits for the next Engine.Frame.
            var component = Activator.CreateInstance<T>();
            foreach (var field in typeof(T).GetFields())
                if (field.GetValue(component) == null && field.FieldType == typeof(string)) field.SetValue(component, "");
                else if (field.GetValue(component) == null && field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            return Add(component);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var script in GetComponents<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) continue;
                received = true;
                var parameters = method.GetParameters();
                object[] args = parameters.Length == 0 ? null : new[] { value is IConvertible && parameters[0].ParameterType != typeof(object) ? Convert.ChangeType(value, parameters[0].ParameterType) : value };
                Engine.Call(() => method.Invoke(script, args));
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Console.WriteLine($"SendMessage {methodName} has no receiver on {name}!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal float angle;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // The parent's rotation and scale are ignored here, while Unity applies both to the
            // local offset.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 eulerAngles => new Vector3(0, 0, angle);

        /// <summary>
        /// Only the z angle turns, and % 360 leaves a negative angle negative; Unity rotates about
        /// all three axes and reports eulerAngles from 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers) { angle = (angle + eulers.z) % 360; }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public int childCount => children.Count;

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Keeps the world position; an object put under a prefab leaves the scene.</summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            Attach(newParent);
            position = world;
            if (newParent != null && !newParent.gameObject.inScene) Engine.Leave(gameObject);
        }

        internal void Attach(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Nothing is returned and there is no StopCoroutine here; in Unity this gives a Coroutine
        /// handle that StopCoroutine can end.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Engine.Coroutine { owner = this, steps = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>What the host program calls to do the engine's part: scenes, prefabs and frames.</summary>
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double until;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        internal static double clock;

        /// <summary>Empties the scene list and the scene, and starts time again at 0.</summary>
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            coroutines.Clear();
            SceneManager.scenes.Clear();
            Advertisements.Advertisement.gameId = null;
            clock = 0;
            Time.timeScale = 1;
        }

        public static void AddScene(string name, Action build) { SceneManager.scenes.Add((name, build)); }

        /// <summary>The active objects of the scene, in the order they were made.</summary>
        public static List<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

        /// <summary>A GameObject kept outside the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            Leave(prefab);
            return prefab;
        }

        internal static void Leave(GameObject gameObject)
        {
            gameObject.inScene = false;
            objects.Remove(gameObject);
            coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
            foreach (var child in gameObject.transform.children) Leave(child.gameObject);
        }

        static List<MonoBehaviour> Scripts() =>
            Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();

        /// <summary>One frame of dt seconds of real time.</summary>
        public static void Frame(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(s => !s.started).ToList()).Count > 0)
                foreach (var script in fresh)
                {
                    script.started = true;
                    Invoke(script, "Start");
                }
            foreach (var body in Objects.SelectMany(o => o.GetComponents<Rigidbody2D>()).ToList())
                body.Step(Time.deltaTime);
            // Only Start and Update run here; Unity's Awake, FixedUpdate and LateUpdate are never
            // called.
            foreach (var script in Scripts())
                if (script.started && script.gameObject.inScene) Invoke(script, "Update");
            foreach (var coroutine in coroutines.ToList())
                if (coroutine.frame < frame && clock >= coroutine.until - 1e-6)
                    Step(coroutine);
            Flush();
        }

        /// <summary>Carries out the removals and the scene load asked for since the last call.</summary>
        public static void Flush()
        {
            foreach (var gameObject in doomed.ToList())
            {
                gameObject.transform.Attach(null);
                Leave(gameObject);
            }
            doomed.Clear();
            SceneManager.LoadPending();
        }

        internal static void Step(Coroutine coroutine)
        {
            coroutine.frame = frame;
            bool more = false;
            if (!Call(() => more = coroutine.steps.MoveNext()) || !more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.until = coroutine.steps.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
        }

        static void Invoke(MonoBehaviour script, string methodName)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) Call(() => method.Invoke(script, null));
        }

        /// <summary>Runs a script's code; an exception is printed, as on the engine's console.</summary>
        internal static bool Call(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                var error = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine($"{error.GetType().Name}: {error.Message}");
                return false;
            }
        }
    }
}
