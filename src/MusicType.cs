/// <summary>
/// The land music comes first: its value indexes Music.music and Music.lastPlayed.
/// </summary>
public enum MusicType
{
    Land,
    Menu,
    None
}
