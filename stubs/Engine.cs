// Stand-in for the rest of the Unity engine that the scripts call (UnityEngine.dll): time, log,
// prefs, screen, application, input, animator, audio, camera and box physics. Unity itself cannot
// be had here; there is no renderer, sound device or physics engine behind these.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The seconds of this frame, already scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Int prefs kept as key=value lines in playerprefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FileName))
                    {
                        foreach (string[] pair in File.ReadAllLines(FileName).Select(l => l.Split('=')).Where(p => p.Length == 2))
                        {
                            values[pair[0]] = int.Parse(pair[1]);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>A new run reads the file again at first use.</summary>
        internal static void Forget()
        {
            values = null;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        /// <summary>No browser here: logs the address and keeps it.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            EngineHost.openedURL = url;
        }

        /// <summary>Ends the run; prefs are written, as Unity writes them on quit.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            EngineHost.quitRequested = true;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        /// <summary>True during the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && EngineHost.pressed == key;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out int value) ? value : 0;
        }

        public override string ToString()
        {
            return string.Join(" ", integers.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>No sound device: Play marks the source as playing.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The camera on the first active object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box at its object's position; the object's rotation does not turn it.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min { get { return transform.position + center - size / 2; } }
        internal Vector3 max { get { return transform.position + center + size / 2; } }

        internal bool Overlaps(BoxCollider other)
        {
            return min.x <= other.max.x && max.x >= other.min.x
                && min.y <= other.max.y && max.y >= other.min.y
                && min.z <= other.max.z && max.z >= other.min.z;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest box of an active object that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in EngineHost.ActiveColliders())
            {
                float near = float.NegativeInfinity;
                float far = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, box.min.x, box.max.x, ref near, ref far)
                    || !Slab(origin.y, d.y, box.min.y, box.max.y, ref near, ref far)
                    || !Slab(origin.z, d.z, box.min.z, box.max.z, ref near, ref far))
                {
                    continue;
                }
                // A box that holds the origin, or lies behind it, is not hit.
                if (near > far || near < 0 || near > maxDistance || (hitInfo.collider != null && near >= hitInfo.distance))
                {
                    continue;
                }
                hitInfo = new RaycastHit { collider = box, point = origin + d * near, distance = near };
            }
            return hitInfo.collider != null;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (MathF.Abs(direction) < 1e-8f)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction;
            float t2 = (max - origin) / direction;
            near = MathF.Max(near, MathF.Min(t1, t2));
            far = MathF.Min(far, MathF.Max(t1, t2));
            return true;
        }
    }
}
