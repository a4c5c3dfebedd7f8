// Stand-in for the engine's audio, written from what the scripts in src/ call: not the engine's code.
// There is no sound device: playing a clip prints one line with the clip's name.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            PlayClipAtPoint(clip, transform.position);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}
