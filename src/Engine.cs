public static class Engine
{
    /// <summary>
    /// The fastest fall (negative): the floor that MyPhysics.Gravity keeps to.
    /// </summary>
    public static float gravityStrength = -20f;
}
