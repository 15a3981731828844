/// <summary>
/// A MyPhysics calls back through its collision field; Crate breaks then.
/// </summary>
public interface ICollision
{
    void Collision(MyPhysics physics);
}
