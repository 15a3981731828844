/*
 * Publishes itself as Info.stock on Awake so other code, such as Map comparing against pusta, can
 * reach these prefab tables.
 */
using System;
using UnityEngine;

public class LandStock : MonoBehaviour
{

    [SerializeField]
    public GameObjectArray[] land;
    /// <summary>
    /// The "Empty" prefab.
    /// </summary>
    public GameObject pusta;

    private void Awake()
    {
        Info.stock = this;
    }

    [Serializable]
    public class GameObjectArray
    {

        public GameObject[] array;
        public GameObject ground;

        public GameObjectArray(GameObject[] array)
        {
            this.array = array;
        }
    }
}
