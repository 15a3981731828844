// A stand-in for the Unity engine, which isn't rebuilt here: box colliders and axis-aligned box casts.
using System;
using System.Linq;

namespace UnityEngine;

public abstract class Collider2D : Behaviour
{
    public abstract Bounds bounds { get; }
}

/// <summary>
/// A box of size centred on its transform.
/// </summary>
public class BoxCollider2D : Collider2D
{
    public Vector2 size = Vector2.one;

    public override Bounds bounds => new Bounds { center = transform.position, extents = size * 0.5f };
}

/// <summary>
/// False when nothing was hit.
/// </summary>
public struct RaycastHit2D
{
    public Transform transform;
    public float distance;

    public static implicit operator bool(RaycastHit2D hit) => hit.transform;
}

public static class Physics2D
{
    /// <summary>
    /// Sweeps a box of size from origin along direction for distance against each enabled
    /// BoxCollider2D of a live object whose layer is in layerMask. A hit's distance is how far the
    /// box travels before it touches, 0 where they overlap at the start.
    /// </summary>
    public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
    {
        return Frames.objects.Where(o => o.Live && (layerMask & 1 << o.layer) != 0)
            .SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled)
            .Select(c => Sweep(c, origin, size * 0.5f, direction, distance)).Where(h => h).ToArray();
    }

    public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask) =>
        BoxCastAll(origin, size, angle, direction, distance, layerMask).OrderBy(h => h.distance).FirstOrDefault();

    private static RaycastHit2D Sweep(BoxCollider2D c, Vector2 origin, Vector2 half, Vector2 direction, float distance)
    {
        Bounds b = c.bounds;
        (float enter, float exit) x = Slab(origin.x, direction.x, b.center.x, b.extents.x + half.x);
        (float enter, float exit) y = Slab(origin.y, direction.y, b.center.y, b.extents.y + half.y);
        float enter = Math.Max(x.enter, y.enter);
        float exit = Math.Min(x.exit, y.exit);
        return enter > exit || exit <= 0f || enter > distance ? default : new RaycastHit2D { transform = c.transform, distance = Math.Max(enter, 0f) };
    }

    /// <summary>
    /// When a point moving from origin along direction is inside centre ± half on one axis.
    /// </summary>
    private static (float, float) Slab(float origin, float direction, float centre, float half)
    {
        if (direction == 0f)
        {
            return Math.Abs(origin - centre) < half ? (float.NegativeInfinity, float.PositiveInfinity) : (1f, 0f);
        }
        float t1 = (centre - half - origin) / direction;
        float t2 = (centre + half - origin) / direction;
        return (Math.Min(t1, t2), Math.Max(t1, t2));
    }
}
