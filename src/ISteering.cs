/// <summary>
/// An input source, handed through Begin the IControl it drives.
/// </summary>
public interface ISteering
{
    void Begin(IControl control);
}
