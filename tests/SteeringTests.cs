/*
 * Drives a Player through Keyboard input on a floor built in the constructor. The tests check
 * horizontal movement and facing, jumping, slamming and crouching under a low ceiling, and what X
 * does to nearby crates.
 */
using UnityEngine;
using Xunit;

public class SteeringTests : SceneTest
{
    private readonly Player player;

    public SteeringTests()
    {
        Level();
        // The floor is 40 wide and 1 high and centred at the origin, so its top is at y 0.5. The
        // 1x1 player box at y 1 rests on it.
        Box(Vector2.zero, new Vector2(40f, 1f));
        GameObject body = Box(new Vector2(0f, 1f), Vector2.one, PlayerLayer);
        MyPhysics physics = body.AddComponent<MyPhysics>();
        physics.body = body.transform;
        physics.collider = body.GetComponent<BoxCollider2D>();
        player = body.AddComponent<Player>();
        player.physics = physics;
        player.model = new GameObject("Model").transform;
        player.model.parent = body.transform;
        new GameObject("Keyboard").AddComponent<Keyboard>();
        Frames.Run(2);
    }

    private Vector3 Position => player.transform.position;

    [Fact]
    public void TheAxisMovesAndTurnsThePlayerUntilAWall()
    {
        // The wall's left face is at x 2.5, so the player's centre stops at 2, given its half
        // width of 0.5.
        Box(new Vector2(3f, 1f), new Vector2(1f, 2f));
        Input.axes["LewyX"] = -1f;
        Frames.Run(10);
        Assert.Equal(-1f, Position.x, 0.01f);
        Assert.Equal(-90f, player.model.eulerAngles.y);
        Input.axes["LewyX"] = 1f;
        Frames.Run(100);
        Assert.Equal(90f, player.model.eulerAngles.y);
        Assert.Equal(2f, Position.x, 0.01f);
    }

    [Fact]
    public void AJumpsBSlamsAndCrouchesAndALowCeilingStopsBoth()
    {
        Input.buttons.Add("A");
        Frames.Run(3);
        Assert.True(Position.y > 1.3f);
        Input.buttons.Add("B");
        Frames.Run();
        Assert.Equal(Engine.gravityStrength, player.physics.gravityActualStrength);
        Assert.True(player.crouch);
        Frames.Run(20);
        Assert.Equal(1f, Position.y, 0.01f);

        // The ceiling's underside is at 1.8, only 0.3 above the player's top at 1.5. So crouch
        // must hold after the buttons are released, and A must not lift the player.
        GameObject ceiling = Box(new Vector2(0f, 2.3f), new Vector2(40f, 1f));
        Input.buttons.Clear();
        Frames.Run();
        Assert.True(player.crouch);
        Input.buttons.Add("A");
        Frames.Run(5);
        Assert.Equal(1f, Position.y, 0.01f);
        Object.Destroy(ceiling);
        Frames.Run();
        Assert.False(player.crouch);
    }

    [Fact]
    public void XDeactivatesTheCratesBesideThePlayer()
    {
        // Both crates start 0.6 above the player, one on each side. The one moved to layer 8 is
        // expected to lose only its layer, while the other loses its collider yet keeps its
        // height.
        GameObject crate = Spawn(CratePrefab(), new Vector2(1f, 1.6f));
        GameObject onLayer8 = Spawn(CratePrefab(), new Vector2(-1f, 1.6f));
        onLayer8.layer = 8;
        Input.buttons.Add("X");
        Frames.Run(10);
        Assert.Null(crate.GetComponent<Collider2D>());
        Assert.Equal(0, onLayer8.layer);
        Assert.NotNull(onLayer8.GetComponent<Collider2D>());
        Assert.Equal(1.6f, crate.transform.position.y);
    }
}
