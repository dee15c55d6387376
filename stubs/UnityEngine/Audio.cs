// Stand-in for Unity's sound device: AudioSource and AudioClip only keep their state.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    /// <summary>Plays nothing: keeps what it was told. Stop rewinds, Pause keeps the time.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>Every PlayClipAtPoint call since the last Engine.Reset (not in Unity).</summary>
        public static readonly List<(AudioClip clip, Vector3 position, float volume)> playedAtPoint = new List<(AudioClip, Vector3, float)>();

        static AudioSource() { Engine.OnReset += playedAtPoint.Clear; }

        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1f;
        public float pitch = 1f;
        public float time;
        public bool isPlaying { get; private set; }

        /// <summary>Every PlayOneShot call on this source (not in Unity).</summary>
        public readonly List<(AudioClip clip, float volume)> oneShots = new List<(AudioClip, float)>();

        public void Play() { isPlaying = clip != null; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; time = 0f; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { oneShots.Add((clip, volumeScale)); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            playedAtPoint.Add((clip, position, volume));
        }
    }
}
