/*
 * Keeps a level's objects by slot index in parallel arrays: objectsInfo holds each slot's saved
 * prefab, position and extra data, objectsInfoTemp the prefab the slot holds now, and
 * createdObjects the live instances, named by slot number. Load rebuilds the scene from
 * objectsInfo and resets objectsInfoTemp to match; play-time changes go to objectsInfoTemp and
 * reach objectsInfo only through ApplyCheckpoint. Objects outside the slots sit in roll and are
 * destroyed on the next Load unless ApplyCheckpoint cleared the list first.
 */
using System.Collections.Generic;
using UnityEngine;

public class Map : MonoBehaviour
{

    public class ObjectInfo
    {
        public GameObject prefab;
        public Vector2 position;
        public General.NonstandardInfo nonstandardInfo;

        public ObjectInfo(GameObject prefab, Vector2 position, General.NonstandardInfo nonstandardInfo)
        {
            this.prefab = prefab;
            this.position = position;
            this.nonstandardInfo = nonstandardInfo;
        }

        public ObjectInfo(GameObject prefab, ObjectInfo info)
        {
            this.prefab = prefab;
            position = info.position;
            nonstandardInfo = info.nonstandardInfo;
        }
    }

    [Header("State")]
    public GameObject[] createdObjects;
    public ObjectInfo[] objectsInfo;
    public GameObject[] objectsInfoTemp;
    [SerializeField]
    private List<GameObject> roll;

    [Header("Requirement")]
    public Transform parent;

    public void ApplyCheckpoint()
    {
        // objectsInfo must be at least as long as objectsInfoTemp. A null temp prefab means the
        // object was destroyed, so the slot is cleared and stays empty after the next Load; a
        // changed prefab replaces the saved one and drops its nonstandardInfo.
        for (int i = 0; i < objectsInfoTemp.Length; i++)
        {
            GameObject prefab = objectsInfoTemp[i];
            ObjectInfo objectInfo = objectsInfo[i];
            if (!prefab)
            {
                objectsInfo[i] = null;
                continue;
            }
            if (objectInfo == null)
            {
                // A slot with a temp prefab but no saved info ends the method at once, leaving
                // later slots and roll untouched.
                return;
            }
            if (objectInfo.prefab != prefab)
            {
                objectInfo.prefab = prefab;
                objectInfo.nonstandardInfo = null;
            }
        }
        roll.Clear();
    }

    public void Destruction(GameObject gameObject)
    {
        // LoadObject names slot instances by index, so a numeric name marks a slot object and any
        // other name a roll object.
        if (int.TryParse(gameObject.name, out int id))
        {
            objectsInfoTemp[id] = null;
        }
        else
        {
            RemoveFromRoll(gameObject);
        }
        Destroy(gameObject);
    }

    public void Load()
    {
        Main.DestroyAllChildren(parent);
        roll.ForEach(o => Destroy(o));

        List<General.NonstandardInfo> infoList = new List<General.NonstandardInfo>();
        int i = -1;
        createdObjects = new GameObject[objectsInfo.Length];
        foreach (ObjectInfo e in objectsInfo)
        {
            // i advances before the null check so it always equals the slot index; null slots stay
            // null in createdObjects.
            i++;
            if (e == null)
            {
                continue;
            }
            GameObject o = LoadObject(i, e);
            if (e.nonstandardInfo != null)
            {             
                // Each record gets its new instance before all are passed together to
                // ApplyNonstandardInfo.
                e.nonstandardInfo.gameObject = o;
                infoList.Add(e.nonstandardInfo);
            }
        }
        Info.general.ApplyNonstandardInfo(infoList);

        CopyObjectInfoTemp();
    }

    private GameObject LoadObject(int i, ObjectInfo info)
    {
        GameObject go = Instantiate(info.prefab, parent);
        go.transform.position = info.position;
        go.name = i.ToString();

        createdObjects[i] = go;

        return go;
    }

    public void AddToRoll(GameObject gameObject)
    {
        roll.Add(gameObject);
    }

    public void AddToRoll(Transform transform)
    {
        AddToRoll(transform.gameObject);
    }

    public void RemoveFromRoll(GameObject gameObject)
    {
        roll.Remove(gameObject);
    }

    public void ReplaceObject(Transform old, GameObject gameObject)
    {
        int id = int.Parse(old.name);

        Destroy(old.gameObject);

        // The new instance keeps the slot's saved position and nonstandardInfo, while objectsInfo
        // is left unchanged; int.Parse throws if old is not a slot object.
        LoadObject(id, new ObjectInfo(gameObject, objectsInfo[id]));
    }

    public void SwitchAndReplaceObject(Transform old, GameObject gameObject)
    {
        SwitchObjects(old, gameObject);
        ReplaceObject(old, gameObject);
    }

    public void SwitchObjects(Transform old, GameObject gameObject)
    {
        objectsInfoTemp[int.Parse(old.name)] = gameObject;
    }

    public void SwitchObjectsPermamenty(Transform old, GameObject gameObject)
    {
        SwitchObjects(int.Parse(old.name), gameObject);
    }

    public void SwitchObjects(int id, GameObject gameObject)
    {
        ObjectInfo o = objectsInfo[id];
        // When the saved prefab is pusta, only nonstandardInfo.info becomes "1" and gameObject is
        // ignored, so such slots need a nonstandardInfo.
        if (o.prefab == Info.stock.pusta)
        {
            o.nonstandardInfo.info = "1";
        }
        else
        {
            o.nonstandardInfo = null;
            o.prefab = gameObject;
        }
    }

    public void CopyObjectInfoTemp()
    {
        int i = 0;
        foreach (ObjectInfo a in objectsInfo)
        {
            if (a != null)
            {
                objectsInfoTemp[i] = a.prefab;
            }
            i++;
        }
    }

    public int CratesAmount()
    {
        int s = 0;
        int i = -1;
        foreach (ObjectInfo a in objectsInfo)
        {
            // ++i runs before the checks so the index stays aligned for skipped slots; destroyed
            // instances compare as null and are not counted.
            if (!createdObjects[++i] || a == null)
            {
                continue;
            }
            if (a.prefab.tag == "Crate" || (a.prefab.name == "Empty" && a.nonstandardInfo.info != "4" && a.nonstandardInfo.info != "5"))
            {
                s++;
            }
        }
        return s;
    }

    public void GameObjectDesactive(GameObject gameObject)
    {
        // Layer 8 objects move to layer 0 and keep their collider; others lose their Collider2D.
        // Either way an IInteraction component is required.
        if (gameObject.layer == 8)
        {
            gameObject.layer = 0;
        }
        else
        {
            Destroy(gameObject.GetComponent<Collider2D>());
        }
        gameObject.GetComponent<IInteraction>().Deactive();
    }

    public GameObject[] GetTeleports()
    {
        List<GameObject> list = new List<GameObject>();
        foreach (GameObject e in createdObjects)
        {
            if (e && e.tag == "Teleport")
            {
                list.Add(e);
            }
        }
        return list.ToArray();
    }
}
