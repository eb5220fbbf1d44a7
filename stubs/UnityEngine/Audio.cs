// Stand-in for the Unity engine (not the real engine): AudioSource and AudioClip. No sound is played; the source keeps
// its volume and playing state.
namespace UnityEngine
{
    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        /// <summary>True from Play until Stop or Pause (a clip never ends on its own here).</summary>
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Play(ulong delay) { isPlaying = true; }
        public void PlayDelayed(float delay) { isPlaying = true; }
        public void PlayScheduled(double time) { isPlaying = true; }
        // A one-shot clip plays beside the source's own clip and does not change isPlaying.
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }
}
