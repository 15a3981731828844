/*
 * Builds a Map from four slots (a crate, an untagged crate prefab named Empty, a teleport and
 * another crate) and checks how Load, checkpoints, destruction, replacing, switching and counting
 * change which object each slot holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : SceneTest
{
    private readonly Map map;
    private readonly GameObject crate;
    private readonly GameObject empty;
    private readonly GameObject teleport;

    public MapTests()
    {
        map = Level();
        crate = CratePrefab();
        empty = CratePrefab("Empty");
        empty.tag = "Untagged";
        teleport = new GameObject("Teleport") { tag = "Teleport" };
        Frames.Prefab(teleport);
        new GameObject("Stock").AddComponent<LandStock>().pusta = empty;
        map.objectsInfo = new[]
        {
            new Map.ObjectInfo(crate, new Vector2(0f, 1f), null),
            new Map.ObjectInfo(empty, new Vector2(1f, 1f), new General.NonstandardInfo { info = "0" }),
            new Map.ObjectInfo(teleport, new Vector2(2f, 1f), null),
            new Map.ObjectInfo(crate, new Vector2(3f, 1f), null)
        };
        map.objectsInfoTemp = new GameObject[4];
        map.Load();
    }

    private GameObject Live(int i) => map.createdObjects[i];

    /// <summary>
    /// A destroyed slot reads as null.
    /// </summary>
    private string[] Tags() => map.createdObjects.Select(o => o ? o.tag : null).ToArray();

    [Fact]
    public void LoadBuildsTheLevelAndACheckpointKeepsWhatChanged()
    {
        Assert.Equal(new[] { "0", "1", "2", "3" }, map.parent.Cast<Transform>().Select(t => t.name));
        Assert.Equal(3f, Live(3).transform.position.x);
        GameObject before = new GameObject("Before");
        GameObject after = new GameObject("After");
        map.AddToRoll(before);
        map.Destruction(Live(0));
        // Slot 0 destroyed and Before added ahead of the checkpoint stay so after the reload; slot
        // 1 destroyed and After added later are undone: slot 1 comes back and After is destroyed.
        map.ApplyCheckpoint();
        map.AddToRoll(after.transform);
        map.Destruction(Live(1));
        map.Load();
        Assert.Equal(new[] { null, "Untagged", "Teleport", "Crate" }, Tags());
        Assert.True(before);
        Assert.False(after);
    }

    [Fact]
    public void ReplacingLastsUntilTheReloadAndSwitchingFromTheCheckpoint()
    {
        map.ReplaceObject(Live(3).transform, teleport);
        Assert.Equal(new[] { "Crate", "Untagged", "Teleport", "Teleport" }, Tags());
        map.Load();
        // Load undid the replacement in slot 3; SwitchObjects leaves slot 0 a crate until a
        // checkpoint and reload, while SwitchAndReplaceObject also turns slot 2 into a crate at
        // once.
        map.SwitchObjects(Live(0).transform, teleport);
        map.SwitchAndReplaceObject(Live(2).transform, crate);
        Assert.Equal(new[] { "Crate", "Untagged", "Crate", "Crate" }, Tags());
        map.ApplyCheckpoint();
        map.Load();
        Assert.Equal(new[] { "Teleport", "Untagged", "Crate", "Crate" }, Tags());

        // Permanent switches hold over a reload without a checkpoint; in the Empty slot the prefab
        // stays, and the reloaded object has no collider and no gravity.
        map.SwitchObjectsPermamenty(Live(3).transform, teleport);
        map.SwitchObjectsPermamenty(Live(1).transform, crate);
        Assert.Same(empty, map.objectsInfo[1].prefab);
        map.Load();
        Assert.Equal(new[] { "Teleport", "Untagged", "Crate", "Teleport" }, Tags());
        Assert.Null(Live(1).GetComponent<Collider2D>());
        Assert.False(Live(1).GetComponent<MyPhysics>().gravity);
    }

    [Fact]
    public void CountsCratesAndListsTeleports()
    {
        Assert.Equal(3, map.CratesAmount());
        // The three counted are slots 0, 1 and 3; info "4" takes slot 1 out of the count and
        // destruction takes slot 3.
        map.objectsInfo[1].nonstandardInfo.info = "4";
        map.Destruction(Live(3));
        Assert.Equal(1, map.CratesAmount());
        Assert.Equal(new[] { Live(2) }, map.GetTeleports());

        GameObject rock = new GameObject("Rock");
        map.AddToRoll(rock);
        map.Destruction(rock);
        // The rock, added by AddToRoll, is destroyed, and objectsInfoTemp still holds three live
        // objects.
        Assert.False(rock);
        Assert.Equal(3, map.objectsInfoTemp.Count(o => o));
    }
}
