/*
 * Waits four seconds, then picks a per-platform base folder in Info.sciezkaPoczatek and creates
 * the folder set there if Kampania is absent. It copies newly bundled TextAssets from the
 * Resources folder Kampania into files and records their count in the PlayerPrefs key
 * IloscKampania. Whether that key existed before the copy decides between first-run setup ending
 * in ScenaLadowanie(3) and ScenaLadowanie(1).
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;

public class Introduction : MonoBehaviour
{
    private IEnumerator Start()
    {
        yield return new WaitForSeconds(4f);     
        Application.targetFrameRate = 50;
        //检测安装方式     
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.LogError("包名是：" + Application.identifier);
            Info.sciezkaPoczatek = "/data/data/" + Application.identifier + "/files\\";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the base is an All subfolder of persistentDataPath, created when missing.
            Info.sciezkaPoczatek = Application.persistentDataPath + "/";
            if (!Directory.Exists(Info.sciezkaPoczatek + "All"))
            {
                Directory.CreateDirectory(Info.sciezkaPoczatek + "All");
            }
            Info.sciezkaPoczatek += "All/";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {         
            Info.sciezkaPoczatek = Application.dataPath + "/";        
        }        
        //tworzenie folderu
        if (!Directory.Exists(Info.sciezkaPoczatek + "Kampania"))
        {
            Directory.CreateDirectory(Info.sciezkaPoczatek + "Edytor");
            Directory.CreateDirectory(Info.sciezkaPoczatek + "Gotowe");
            Directory.CreateDirectory(Info.sciezkaPoczatek + "Kampania");
            Directory.CreateDirectory(Info.sciezkaPoczatek + "Online");
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                PlayerPrefs.SetInt("Opcje1", 2);//wykrycie na windows
            }
        }        
        //kampania import
        bool first = !PlayerPrefs.HasKey("IloscKampania");
        // first must be read before this call, because KampaniaImport always writes IloscKampania.
        KampaniaImport();

        //opcje
        Info.shadows = !SystemInfo.graphicsDeviceVersion.Contains("OpenGL ES 2.0");
        if (first)
        {
            //pierwsze uruchomienie gry 
            PlayerPrefs.SetInt("Zycie", 5);
            if (Application.platform != RuntimePlatform.WindowsPlayer)
            {
                PlayerPrefs.SetInt("Opcje1", 1);
            }            
            //zmienne
            Info.achievement = new bool[] { false, false, false, false, false, false };//potrzebne zmienne do osiagniecia         
            //wczytanie kampanii nr.1
            Silnik.MapaRodzaj(0);
            Silnik.SciezkaSrodek("Kampania");
            Silnik.SciezkaOkreslenie(0);
            Silnik.ScenaLadowanie(3);
            Info.scenaPorzednia = 2;
        }
        else
        {
            //wczytanie menu wybor
            Silnik.ScenaLadowanie(1);
        }
    }
    private void KampaniaImport()
    {
        TextAsset[] sceny = Resources.LoadAll("Kampania", typeof(TextAsset)).Cast<TextAsset>().ToArray();
        int iloscKampania = sceny.Length;
        Silnik.SciezkaSrodek("Kampania");
        // Starts at the count stored last launch (0 when absent), so only new assets are written:
        // with 3 stored and 5 found, indexes 3 and 4 are written and 5 stored.
        for (int i = PlayerPrefs.GetInt("IloscKampania"); i < iloscKampania; i++)
        {
            Silnik.SciezkaOkreslenie(i);
            // The file path is read from Info.sciezkaGra after SciezkaOkreslenie(i), so the two
            // calls must stay in this order.
            StreamWriter sw = File.CreateText(Info.sciezkaGra);
            sw.Write(sceny[i].text);
            sw.Close();
        }
        PlayerPrefs.SetInt("IloscKampania", iloscKampania);
    }     
}
