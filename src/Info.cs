public static class Info
{
    /// <summary>
    /// The save root, ending in a separator.
    /// </summary>
    public static string sciezkaPoczatek;
    public static string sciezkaGra;
    public static int mapaRodzaj;
    public static bool shadows;
    public static bool[] achievement;
    public static int scenaPorzednia;
    public static General general;
    public static LandStock stock;
    /// <summary>
    /// The fall speed gained each frame (negative).
    /// </summary>
    public static float gravityStrength = -1f;
}
