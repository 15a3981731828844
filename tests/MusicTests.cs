/*
 * Checks that the first Music created becomes Silnik.music and switches its AudioSource between
 * the menu clip and a land clip. Asking again for the same land music keeps the playback position,
 * and MusicType.None stops playback.
 */
using UnityEngine;
using Xunit;

public class MusicTests : SceneTest
{
    private readonly AudioClip menu = new AudioClip();
    private readonly AudioClip first = new AudioClip();
    private readonly AudioClip second = new AudioClip();

    /// <summary>
    /// Builds a Music whose private fields are filled by reflection, with one land holding the
    /// given clips, and returns its AudioSource for clip and playback checks.
    /// </summary>
    private AudioSource Add(params AudioClip[] land)
    {
        GameObject gameObject = new GameObject("Music");
        AudioSource source = gameObject.AddComponent<AudioSource>();
        Music music = gameObject.AddComponent<Music>();
        Set(music, "audioSource", source);
        Set(music, "menuMusic", menu);
        Set(music, "music", new[] { new Music.MusicLand { audioClip = land } });
        return source;
    }

    [Fact]
    public void TheFirstMusicPlaysTheMenuAndALandsClipWithoutRestartingIt()
    {
        // Cleared because the static outlives a test, and the second Add must leave the first
        // registration in place.
        Silnik.music = null;
        AudioSource source = Add(first);
        Add(first, second);
        Music music = Silnik.music;
        Assert.Same(source.gameObject, music.gameObject);
        music.Play(MusicType.Menu);
        Assert.Same(menu, source.clip);
        music.Play(MusicType.Land);
        Assert.Same(first, source.clip);
        source.time = 5f;
        music.Play(MusicType.Land);
        Assert.Equal(5f, source.time);
        Assert.True(source.isPlaying);
        music.Play(MusicType.None);
        Assert.False(source.isPlaying);
    }
}
