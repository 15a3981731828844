using UnityEngine;

public static class Vector2Extension
{
    /// <summary>
    /// The sum of the products of the components: the size along a move.
    /// </summary>
    public static float Sum(this Vector2 a, Vector2 b)
    {
        return a.x * b.x + a.y * b.y;
    }
}
