using System;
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
    /// Holds a single slot, so it assumes the first music type only. The value is never updated
    /// here, so it only ever excludes index -1.
    /// </summary>
    private int[] lastPlayed = { -1 };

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
            // Retries until the pick differs from lastPlayed. A single-clip land still ends,
            // because lastPlayed stays at -1.
            do
            {
                rng = UnityEngine.Random.Range(0, clips.Length);
            }
            while (rng == lastPlayed[(int)musicType]);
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
