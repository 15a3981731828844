/// <summary>
/// Marks what Player.Attack deactivates; Deactive lets the object stop its motion.
/// </summary>
public interface IInteraction
{
    void Deactive();
}
