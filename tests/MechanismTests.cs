/*
 * Checks that Mechanism.Begin moves the model child out along local z to -3 and turns the collider
 * on only after it arrives, and that End turns the collider off and brings the model back to z 0.
 */
using UnityEngine;
using Xunit;

public class MechanismTests : SceneTest
{
    [Fact]
    public void BeginMovesTheModelOutAndEndMovesItBack()
    {
        Mechanism mechanism = new GameObject("Mechanism").AddComponent<Mechanism>();
        Transform model = mechanism.model = new GameObject("Model").transform;
        model.parent = mechanism.transform;
        Collider2D collider = mechanism.collider = mechanism.gameObject.AddComponent<BoxCollider2D>();
        collider.enabled = false;
        mechanism.Begin();
        // Frame counts add up: 25 frames puts z near -1.5 and 55 frames at -3, yet the collider
        // stays off until frame 65.
        Frames.Run(25);
        Assert.Equal(-1.5f, model.localPosition.z, 0.01f);
        Frames.Run(30);
        Assert.Equal(-3f, model.localPosition.z);
        Assert.False(collider.enabled);
        Frames.Run(10);
        Assert.True(collider.enabled);

        mechanism.End();
        Frames.Run(20);
        Assert.False(collider.enabled);
        Assert.NotEqual(0f, model.localPosition.z);
        Frames.Run(40);
        Assert.Equal(0f, model.localPosition.z);
    }
}
