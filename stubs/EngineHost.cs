// Stand-in for the Unity player loop: the stand-in's own class (not a Unity name) for the host's
// part. The host registers scenes, steps frames and presses keys; each frame applies a pending
// scene load, then Start, Update, due Invokes, trigger contacts and the end-of-frame destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static int pendingScene = -1;
        static bool copying;
        internal static Scene activeScene;
        internal static double time;
        internal static KeyCode pressed;

        /// <summary>Set by Application.Quit: the run is over.</summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>The last address Application.OpenURL was given.</summary>
        public static string openedURL { get; internal set; }

        /// <summary>The objects that live now, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>What SceneManager.LoadScene builds for a build index and a name.</summary>
        public static void AddScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = (name, build);
        }

        /// <summary>A new run: no scenes, objects or pending calls, and prefs read again from their file.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList())
            {
                Remove(o);
            }
            scenes.Clear();
            invokes.Clear();
            doomed.Clear();
            touching.Clear();
            pendingScene = -1;
            activeScene = default(Scene);
            time = 0;
            Time.timeScale = 1;
            pressed = KeyCode.None;
            quitRequested = false;
            openedURL = null;
            PlayerPrefs.Forget();
        }

        /// <summary>The key counts as pressed during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        /// <summary>Runs one frame of the given seconds (scaled by Time.timeScale).</summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            if (pendingScene >= 0)
            {
                LoadNow();
            }
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Send("Update");
                }
            }
            RunInvokes();
            Touch();
            foreach (GameObject o in doomed.ToList())
            {
                Remove(o);
            }
            doomed.Clear();
            pressed = KeyCode.None;
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled).ToList();
        }

        internal static void Schedule(MonoBehaviour target, string method, float seconds)
        {
            invokes.Add((target, method, time + seconds));
        }

        internal static void Unschedule(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(call => call.target == target && call.method == method);
        }

        static void RunInvokes()
        {
            while (true)
            {
                int next = -1;
                for (int i = 0; i < invokes.Count; i++)
                {
                    if (invokes[i].due <= time && (next < 0 || invokes[i].due < invokes[next].due))
                    {
                        next = i;
                    }
                }
                if (next < 0)
                {
                    return;
                }
                var call = invokes[next];
                invokes.RemoveAt(next);
                if (!call.target.destroyed)
                {
                    call.target.Send(call.method);
                }
            }
        }

        /// <summary>OnTriggerEnter to both sides when two active colliders, one a trigger, begin to overlap.</summary>
        static void Touch()
        {
            // Only BoxColliders take part and no Rigidbody is needed here, whereas Unity sends
            // trigger messages only when one of the two colliders has a Rigidbody.
            List<BoxCollider> boxes = ActiveColliders();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i];
                    BoxCollider b = boxes[j];
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Tell(a.gameObject, b);
                            Tell(b.gameObject, a);
                        }
                    }
                }
            }
            touching = now;
        }

        static void Tell(GameObject receiver, Collider other)
        {
            foreach (MonoBehaviour behaviour in receiver.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send("OnTriggerEnter", other);
            }
        }

        internal static List<BoxCollider> ActiveColliders()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken && !copying && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
        }

        /// <summary>Awake for the behaviours of an object and its children that are now active.</summary>
        internal static void Wake(GameObject go)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                Awake(behaviour);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// Sends neither OnDisable nor OnDestroy, which Unity sends to the behaviours of an active
        /// object it destroys.
        /// </summary>
        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
            }
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        internal static void Load(int buildIndex)
        {
            pendingScene = buildIndex;
        }

        internal static int IndexOf(string sceneName)
        {
            return scenes.First(s => s.Value.name == sceneName).Key;
        }

        static void LoadNow()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                Remove(o);
            }
            activeScene = new Scene(scenes[index].name, index);
            scenes[index].build();
        }

        /// <summary>Instantiate: copies the tree, maps references inside it to the copies, then wakes it.</summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            copying = true;
            GameObject root = CopyTree(original, null, map);
            copying = false;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            root.name = original.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            Wake(root);
            return root;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            if (to is Behaviour behaviour)
            {
                behaviour.enabled = ((Behaviour)from).enabled;
            }
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                // Every instance field is copied, private ones too, whereas Unity's Instantiate
                // carries over only serialized fields (public or marked SerializeField) and leaves
                // the rest at their defaults.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is Array array)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            copy.SetValue(Mapped(copy.GetValue(i), map), i);
                        }
                        field.SetValue(to, copy);
                    }
                    else if (value == null || value is Object || value is string || value.GetType().IsValueType)
                    {
                        field.SetValue(to, Mapped(value, map));
                    }
                }
            }
        }

        static object Mapped(object value, Dictionary<Object, Object> map)
        {
            return value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
        }
    }
}
