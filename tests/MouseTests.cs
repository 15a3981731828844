/*
 * Checks the Mouse marker. It stays hidden after Beginning, shows and follows its target while
 * ChangeNumber keeps the count positive, and hides at zero. Between Disable and Enable it refuses
 * every change.
 */
using UnityEngine;
using Xunit;

public class MouseTests : SceneTest
{
    [Fact]
    public void TheMarkerFollowsItsTargetWhileTheCountIsPositiveUntilItIsLocked()
    {
        // Both are static, so they are reset here to keep a count or a lock from carrying over
        // from earlier tests.
        Mouse.number = 0;
        Mouse.disabled = false;
        Mouse mouse = new GameObject("Mouse").AddComponent<Mouse>();
        Transform target = new GameObject("Target").transform;
        target.position = new Vector2(10f, 0f);
        target.eulerAngles = new Vector3(0f, 90f);
        mouse.Beginning(target);
        Assert.False(mouse.gameObject.activeSelf);
        Assert.True(mouse.ChangeNumber(2));
        Frames.Run();
        Assert.Equal(0.8f, mouse.transform.position.x, 0.001f);
        Assert.Equal(90f, mouse.transform.eulerAngles.y);
        // Adding 2 and then -2 brings the count back to zero, so the call reports false and the
        // marker hides.
        Assert.False(mouse.ChangeNumber(-2));
        Assert.False(mouse.gameObject.activeSelf);
        Assert.True(mouse.ChangeNumber(1));
        Assert.True(mouse.gameObject.activeSelf);

        mouse.Disable();
        Assert.False(mouse.gameObject.activeSelf);
        Assert.False(mouse.ChangeNumber(1));
        mouse.Enable();
        Assert.True(mouse.ChangeNumber(1));
    }
}
