// Does the engine's part: creates the first scene's object and runs frames until a scene is asked for.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

string folder = Directory.CreateDirectory(args[0]).FullName;
Application.dataPath = folder;
Application.persistentDataPath = folder;
Application.platform = RuntimePlatform.WindowsPlayer;
new GameObject("Introduction").AddComponent<Introduction>();
while (SceneManager.lastLoaded < 0)
{
    Frames.Run();
}
Console.WriteLine("scene " + SceneManager.lastLoaded);
Console.WriteLine("level file: " + Info.sciezkaGra);
