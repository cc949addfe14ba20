// Stand-in for the Unity engine's sound: nothing is played; sources keep their clip and volume and
// count their plays, and AudioListener.volume is kept.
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
        public int plays;
        public void Play() { plays++; }
        public void Stop() { }
        public void PlayOneShot(AudioClip oneShot) { plays++; }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { plays++; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
