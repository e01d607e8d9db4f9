// Stand-in for the Unity engine's scene handling: the scenes the host registers, the objects of
// the loaded scene, and the frame (scene load, Start, Update, physics step, LateUpdate, destroys).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<GameObject> destroys = new List<GameObject>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        static int? pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static int loadedLevel { get; private set; } = -1;
        public static IReadOnlyList<GameObject> sceneObjects => objects;

        public static void Register(int index, Action build) => builders[index] = build;
        public static void LoadScene(int index) => pending = index;

        internal static void Add(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        // Takes the object and its children out of the scene: an asset, such as a prefab.
        public static void Prefab(GameObject go) => TakeOut(go, false);

        internal static void Destroy(GameObject go) => destroys.Add(go);

        static void Remove(GameObject go) => TakeOut(go, true);

        static void TakeOut(GameObject go, bool destroy)
        {
            go.inScene = false;
            go.destroyed = destroy;
            objects.Remove(go);
            foreach (var child in go.transform.children) TakeOut(child.gameObject, destroy);
        }

        // One frame: a scene load asked for last frame is made first.
        public static void Frame()
        {
            if (pending is int index) Open(index);
            // Each frame lasts a fixed sixtieth of a second times the time scale, where Unity
            // measures the real time between frames.
            Time.deltaTime = Time.timeScale / 60f;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in behaviours)
                if (b.started && Runs(b)) Send(b, "Update");
            if (Time.deltaTime > 0) Physics();
            foreach (var b in behaviours)
                if (b.started && Runs(b)) Send(b, "LateUpdate");
            Input.EndFrame();

            foreach (var go in destroys)
                if (go.inScene)
                {
                    go.transform.parent?.children.Remove(go.transform);
                    Remove(go);
                }
            destroys.Clear();
        }

        // Swaps the scene at once: every object of the old scene goes, then the new one is built.
        public static void Open(int index)
        {
            pending = null;
            foreach (var go in objects.ToList()) Remove(go);
            touching.Clear();
            loadedLevel = index;
            builders[index]();
        }

        static bool Runs(Behaviour b) => b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        static void Send(Component target, string message, object argument = null)
        {
            var type = target.GetType();
            if (!messages.TryGetValue((type, message), out var method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
        }

        // Enter messages for the pairs of colliders that began to overlap this step.
        static void Physics()
        {
            // Only enabled BoxColliders are tested, once a frame. A pair gets messages with no
            // Rigidbody on either, where Unity needs one, and no Stay or Exit message is ever
            // sent.
            var colliders = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(int, int)>();
            var entered = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    if (!a.Overlaps(b)) continue;
                    var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    now.Add(key);
                    if (!touching.Contains(key)) entered.Add((a, b));
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                Notify(a, b);
                Notify(b, a);
            }
        }

        static void Notify(Collider self, Collider other)
        {
            foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (self.isTrigger || other.isTrigger) Send(b, "OnTriggerEnter", other);
                else Send(b, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
        }

        // A deep copy in the scene; references inside the copied hierarchy point at the copies.
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(c);
                        if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                        else if (value is Object[] items)
                        {
                            var array = Array.CreateInstance(items.GetType().GetElementType(), items.Length);
                            for (int i = 0; i < items.Length; i++)
                                array.SetValue(items[i] != null && map.TryGetValue(items[i], out var m) ? m : items[i], i);
                            f.SetValue(c, array);
                        }
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, where Unity appends "(Clone)".
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // Every field of each component is carried over, private and unserialized ones
                // too, where Unity's Instantiate copies only serialized fields. No Awake reaches
                // the copies.
                var k = (Component)c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour mb) mb.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
