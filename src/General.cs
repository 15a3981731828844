using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's common settings.
/// </summary>
public class General : MonoBehaviour
{
    /// <summary>
    /// What the player stands on and bumps into, without the player's own layer.
    /// </summary>
    public LayerMask layerObstacle;

    [Serializable]
    public class NonstandardInfo
    {
        public GameObject gameObject;
        public string info;
    }

    private void Awake()
    {
        Info.general = this;
    }

    /// <summary>
    /// Info "1" is the mark that Map.SwitchObjects leaves on a "pusta" object: it is deactivated
    /// again, so a switch made before a checkpoint holds after the reload.
    /// </summary>
    public void ApplyNonstandardInfo(List<NonstandardInfo> list)
    {
        foreach (NonstandardInfo e in list)
        {
            if (e.info == "1")
            {
                FindObjectOfType<Map>().GameObjectDesactive(e.gameObject);
            }
        }
    }
}
