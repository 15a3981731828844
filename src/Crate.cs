using UnityEngine;

/// <summary>
/// The falling, breakable object that the "Crate" tag marks; "pusta" objects carry it too.
/// </summary>
public class Crate : MonoBehaviour, ICollision, IInteraction
{
    public MyPhysics physics;
    /// <summary>
    /// What the crate lands on: the obstacles and the player's layer.
    /// </summary>
    public LayerMask layer;

    /// <summary>
    /// Sets up the fall in Awake, because Map.Load may deactivate the crate before its Start.
    /// </summary>
    private void Awake()
    {
        physics.collision = this;
        physics.SetValues(layer);
    }

    public void Collision(MyPhysics myPhysics)
    {
        FindObjectOfType<Map>().Destruction(gameObject);
    }

    /// <summary>
    /// Stops the fall, since Map.GameObjectDesactive may have taken the collider.
    /// </summary>
    public void Deactive()
    {
        physics.gravity = false;
    }
}
