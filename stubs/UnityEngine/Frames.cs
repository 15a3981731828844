// A stand-in for the Unity engine, which isn't rebuilt here: its frame loop, for the example and tests.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Frames
{
    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public float until;
    }

    internal static List<GameObject> objects = new List<GameObject>();
    private static List<Routine> routines = new List<Routine>();

    /// <summary>
    /// The object stays out of the scene: no Awake or Update, not found, not hit by casts.
    /// Object.Instantiate makes live copies of it.
    /// </summary>
    public static void Prefab(GameObject gameObject) => gameObject.prefab = true;

    /// <summary>
    /// Each frame: Start for behaviours not started yet, then Update, the coroutines and
    /// LateUpdate, for enabled behaviours of live objects.
    /// </summary>
    public static void Run(int frames = 1)
    {
        for (int n = 0; n < frames; n++)
        {
            Time.time += Time.deltaTime;
            Each(b =>
            {
                if (!b.started)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            });
            Each(b => Call(b, "Update"));
            foreach (Routine r in routines.ToList().Where(r => r.owner && Time.time > r.until))
            {
                Next(r);
            }
            Each(b => Call(b, "LateUpdate"));
            Input.heldLastFrame = new HashSet<string>(Input.buttons);
        }
    }

    /// <summary>
    /// Empties the scene and sets time, input and the scene asked for back to their start.
    /// </summary>
    public static void Reset()
    {
        objects.Clear();
        routines.Clear();
        Time.time = 0f;
        Input.axes.Clear();
        Input.buttons.Clear();
        Input.heldLastFrame.Clear();
        SceneManager.lastLoaded = -1;
    }

    private static void Each(System.Action<MonoBehaviour> action)
    {
        foreach (MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
        {
            if (b && b.enabled && b.gameObject.Live)
            {
                action(b);
            }
        }
    }

    internal static void Next(Routine r)
    {
        routines.Remove(r);
        if (r.body.MoveNext())
        {
            r.until = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0f);
            routines.Add(r);
        }
    }

    internal static object Call(MonoBehaviour b, string method) =>
        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);

    internal static IEnumerable<FieldInfo> Fields(Component c)
    {
        for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                yield return f;
            }
        }
    }
}
