using UnityEngine.SceneManagement;

public static class Silnik
{
    public static Music music;
    private static string sciezkaSrodek;

    public static void MapaRodzaj(int rodzaj)
    {
        Info.mapaRodzaj = rodzaj;
    }

    /// <summary>
    /// Sets the folder under the save root that level paths go through.
    /// </summary>
    public static void SciezkaSrodek(string folder)
    {
        sciezkaSrodek = folder;
    }

    public static void SciezkaOkreslenie(int n)
    {
        Info.sciezkaGra = Info.sciezkaPoczatek + sciezkaSrodek + "/" + n + ".txt";
    }

    public static void ScenaLadowanie(int scena)
    {
        SceneManager.LoadScene(scena);
    }
}
