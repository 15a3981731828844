/// <summary>
/// The player's actions that an ISteering drives; Player implements them.
/// </summary>
public interface IControl
{
    void Slam();
    void Move(float value);
    void Jump();
    void Crouch(bool value, bool extra);
    void Attack();
}
