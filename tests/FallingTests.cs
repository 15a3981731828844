/*
 * Checks, frame by frame, how crates from one prefab speed up, cap their fall, rest on the ground
 * and break.
 */
using UnityEngine;
using Xunit;

public class FallingTests : SceneTest
{
    private readonly GameObject prefab;

    public FallingTests()
    {
        Level();
        prefab = CratePrefab();
        Box(Vector2.zero, new Vector2(40f, 1f));
    }

    [Fact]
    public void ACrateFallsFasterUntilTheFastestFallAndStopsOnTheGround()
    {
        GameObject crate = Spawn(prefab, new Vector2(0f, 20f));
        Box(new Vector2(0f, 5f), new Vector2(3f, 1f), 12);
        MyPhysics physics = crate.GetComponent<MyPhysics>();
        // The speed gains Info.gravityStrength each frame: after 3 frames it is 3 × -1 = -3.
        Frames.Run(3);
        Assert.Equal(3 * Info.gravityStrength, physics.gravityActualStrength);
        // After 25 frames in all it sits at Engine.gravityStrength, -20, reached at frame 20 and
        // held since.
        Frames.Run(22);
        Assert.Equal(Engine.gravityStrength, physics.gravityActualStrength);
        Frames.Run(100);
        // It drops past the layer-12 box at height 5, rests at y 1, and loses its MyPhysics but
        // not itself.
        Assert.Equal(1f, crate.transform.position.y, 0.01f);
        Assert.Null(crate.GetComponent<MyPhysics>());
        Assert.True(crate);
    }

    [Fact]
    public void ACrateBreaksOnLandingWithAlwaysCollideAndOnThePlayer()
    {
        MyPhysics always = Spawn(prefab, new Vector2(-5f, 3f)).GetComponent<MyPhysics>();
        always.alwaysCollide = true;
        GameObject onPlayer = Spawn(prefab, new Vector2(5f, 6f));
        Box(new Vector2(5f, 1f), Vector2.one, PlayerLayer).tag = "Player";
        Frames.Run(100);
        Assert.False(always.gameObject);
        Assert.False(onPlayer);
    }
}
