/*
 * Shared base for scene tests. xUnit creates a fresh instance for each test, and its constructor
 * resets Frames. Helpers build boxes, a level with General and Map, crate prefabs and spawned
 * copies. Set writes private fields by reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected const int Ground = 9;
    protected const int PlayerLayer = 10;

    protected SceneTest()
    {
        Frames.Reset();
    }

    protected static GameObject Box(Vector2 position, Vector2 size, int layer = Ground)
    {
        GameObject box = new GameObject("Box") { layer = layer };
        box.transform.position = position;
        box.AddComponent<BoxCollider2D>().size = size;
        return box;
    }

    protected static Map Level()
    {
        // The obstacle mask holds only the Ground layer bit: 1 << 9 = 512.
        new GameObject("General").AddComponent<General>().layerObstacle = 1 << Ground;
        Map map = new GameObject("Map").AddComponent<Map>();
        map.parent = new GameObject("Objects").transform;
        return map;
    }

    protected static GameObject CratePrefab(string name = "Crate")
    {
        GameObject prefab = new GameObject(name) { tag = "Crate", layer = 11 };
        Frames.Prefab(prefab);
        MyPhysics physics = prefab.AddComponent<MyPhysics>();
        physics.body = prefab.transform;
        physics.collider = prefab.AddComponent<BoxCollider2D>();
        Crate crate = prefab.AddComponent<Crate>();
        crate.physics = physics;
        // Mask of layers 9, 10 and 12: 512 | 1024 | 4096 = 5632. The << operator binds tighter
        // than |.
        crate.layer = 1 << Ground | 1 << PlayerLayer | 1 << 12;
        return prefab;
    }

    protected static GameObject Spawn(GameObject prefab, Vector2 position)
    {
        GameObject o = Object.Instantiate(prefab, null);
        o.transform.position = position;
        return o;
    }

    protected static void Set(object target, string field, object value)
    {
        // Without BindingFlags.Public, GetField returns null for a public or missing field, so a
        // wrong name fails here with a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
