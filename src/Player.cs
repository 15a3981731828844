using UnityEngine;

/// <summary>
/// The character that Keyboard finds and steers.
/// </summary>
public class Player : MonoBehaviour, IControl
{
    public MyPhysics physics;
    public Transform model;
    public float speed = 5f;
    /// <summary>
    /// Not a whole multiple of Info.gravityStrength, so the rise never passes exactly 0, which
    /// OnTheGround reads as standing.
    /// </summary>
    public float jumpStrength = 10.5f;
    /// <summary>
    /// The size of the box around the player that Attack reaches.
    /// </summary>
    public float reach = 1.5f;
    public bool crouch;

    private void Start()
    {
        // The player drives its own fall, so MyPhysics.Update doesn't.
        physics.gravity = false;
        physics.SetValues(Info.general.layerObstacle);
    }

    private void Update()
    {
        physics.Gravity();
    }

    public void Move(float value)
    {
        if (value != 0f)
        {
            physics.Rotation(model, value);
            physics.Position(Vector2.right, value * speed);
        }
    }

    public void Jump()
    {
        if (physics.OnTheGround() && physics.JumpAvability())
        {
            physics.gravityActualStrength = jumpStrength;
        }
    }

    public void Slam()
    {
        if (!physics.OnTheGround())
        {
            physics.gravityActualStrength = Engine.gravityStrength;
        }
    }

    /// <summary>
    /// Stands up again only where there is room.
    /// </summary>
    public void Crouch(bool value, bool extra)
    {
        if (value || physics.GetUpAvability())
        {
            crouch = value;
        }
    }

    public void Attack()
    {
        Map map = FindObjectOfType<Map>();
        foreach (RaycastHit2D hit in Physics2D.BoxCastAll(transform.position, Vector2.one * reach, 0f, Vector2.zero, 0f, -1))
        {
            if (hit.transform.gameObject.GetComponent<IInteraction>() != null)
            {
                map.GameObjectDesactive(hit.transform.gameObject);
            }
        }
    }
}
