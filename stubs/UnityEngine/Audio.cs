// Stand-in for the Unity engine's sound: nothing is played; sources keep their clip, volume and whether
// they play, and AudioListener.volume is kept.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool mute, loop, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public int plays;
        public void Play() { isPlaying = true; plays++; }
        public void PlayOneShot(AudioClip oneShot) { plays++; }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { plays++; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
