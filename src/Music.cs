using System;
using System.Linq;
using UnityEngine;

public class Music : MonoBehaviour
{

    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private AudioClip menuMusic;
    [SerializeField]
    private MusicLand[] music;

    /// <summary>
    /// The clip last played for each land music type (the types before Menu), -1 before the first.
    /// </summary>
    private int[] lastPlayed = Enumerable.Repeat(-1, (int)MusicType.Menu).ToArray();

    private void Awake()
    {
        if (!Silnik.music)
        {
            Silnik.music = this;
        }
    }

    [Serializable]
    public class MusicLand
    {
        public AudioClip[] audioClip;
    }

    public void Play(MusicType musicType)
    {
        if (musicType == MusicType.None)
        {
            Stop();
            return;
        }
        AudioClip audioClip;
        if (musicType == MusicType.Menu)
        {
            audioClip = menuMusic;
        }
        else
        {
            AudioClip[] clips = music[(int)musicType].audioClip;
            int rng;
            // Retries until the pick differs from lastPlayed, unless the land has a single clip.
            do
            {
                rng = UnityEngine.Random.Range(0, clips.Length);
            }
            while (clips.Length > 1 && rng == lastPlayed[(int)musicType]);
            lastPlayed[(int)musicType] = rng;
            audioClip = clips[rng];
        }
        // Avoids restarting a track that is already playing.
        if (audioSource.isPlaying && audioSource.clip == audioClip)
        {
            return;
        }
        audioSource.clip = audioClip;
        audioSource.Play();
    }

    public void Stop()
    {
        audioSource.Stop();
    }

}
