// A stand-in for the Unity engine, which isn't rebuilt here: a scene's objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    public static implicit operator bool(Object o) => o is not null && !o.destroyed;

    internal Object Clone() => (Object)MemberwiseClone();

    /// <summary>
    /// At once: a GameObject with its children and components.
    /// </summary>
    public static void Destroy(Object o)
    {
        if (!o)
        {
            return;
        }
        o.destroyed = true;
        if (o is GameObject g)
        {
            g.components.ForEach(c => c.destroyed = true);
            foreach (Transform t in g.transform)
            {
                Destroy(t.gameObject);
            }
            g.transform.parent = null;
            Frames.objects.Remove(g);
        }
        else if (o is Component c)
        {
            c.gameObject.components.Remove(c);
        }
    }

    /// <summary>
    /// References to the original's own parts point at the copy's.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
        GameObject copy = Copy(original, copies);
        copy.transform.parent = parent;
        foreach (Component c in copies.Values.OfType<Component>())
        {
            foreach (FieldInfo f in Frames.Fields(c))
            {
                if (f.GetValue(c) is Object v && copies.TryGetValue(v, out Object n))
                {
                    f.SetValue(c, n);
                }
            }
        }
        foreach (MonoBehaviour b in copies.Values.OfType<MonoBehaviour>().Where(b => b.gameObject.Live))
        {
            Frames.Call(b, "Awake");
        }
        return copy;
    }

    private static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
    {
        GameObject g = (GameObject)original.Clone();
        copies[original] = g;
        g.prefab = false;
        // Each component is a member-wise copy, so a List field is the same list in original and
        // copy, whereas Unity's Instantiate gives the copy its own serialized lists.
        g.components = original.components.Select(c => (Component)(copies[c] = c.Clone())).ToList();
        g.transform = (Transform)copies[original.transform];
        g.transform.children = new List<Transform>();
        foreach (Transform t in original.transform)
        {
            Copy(t.gameObject, copies).transform.parent = g.transform;
        }
        Frames.objects.Add(g);
        return g;
    }

    public static T FindObjectOfType<T>() where T : Object => Frames.objects.Where(o => o.Live).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    internal bool prefab;
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Frames.objects.Add(this);
    }

    internal bool Live => activeSelf && !prefab && !destroyed && (transform.parent is null || transform.parent.gameObject.Live);

    /// <summary>
    /// Only sets the flag: unlike Unity, activating an object runs no Awake it skipped while
    /// inactive and no OnEnable, and deactivating runs no OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Fills the List fields that Unity serializes with empty lists, as its serializer does.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        foreach (FieldInfo f in Frames.Fields(c))
        {
            if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
            {
                f.SetValue(c, System.Activator.CreateInstance(f.FieldType));
            }
        }
        components.Add(c);
        if (c is MonoBehaviour b && Live)
        {
            Frames.Call(b, "Awake");
        }
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    public override string name { get => gameObject.name; set => gameObject.name = value; }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    /// <summary>
    /// Runs to the first yield at once, then in Frames.Run.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Frames.Next(new Frames.Routine { owner = this, body = routine });
}

/// <summary>
/// No rotation or scale.
/// </summary>
public class Transform : Component, IEnumerable
{
    internal List<Transform> children = new List<Transform>();
    private Transform parentTransform;
    public Vector3 localPosition;
    public Quaternion rotation;

    public Vector3 position
    {
        get => parent ? parent.position + localPosition : localPosition;
        set => localPosition = parent ? value - parent.position : value;
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation.eulerAngles = value;
    }

    public Transform parent
    {
        get => parentTransform;
        // Keeps localPosition, so the world position moves with the new parent, unlike Unity's
        // parent setter, which keeps the world position.
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
}
