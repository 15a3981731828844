using UnityEngine;

public static class ExtDebug
{
    /// <summary>
    /// Draws the cast's box where it starts and where it ends; the angle is not drawn.
    /// </summary>
    public static void DrawBoxCast2D(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, Color color)
    {
        DrawBox(origin, size, color);
        DrawBox(origin + direction * distance, size, color);
    }

    private static void DrawBox(Vector2 center, Vector2 size, Color color)
    {
        Vector2 a = center - size * 0.5f;
        Vector2 b = center + size * 0.5f;
        Debug.DrawLine(a, new Vector2(a.x, b.y), color);
        Debug.DrawLine(new Vector2(a.x, b.y), b, color);
        Debug.DrawLine(b, new Vector2(b.x, a.y), color);
        Debug.DrawLine(new Vector2(b.x, a.y), a, color);
    }
}
