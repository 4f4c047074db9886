// Stand-in for the Unity engine, a host that isn't rebuilt: the audio source is the sound device,
// and writes each sound it starts or stops to standard output.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public bool loop;
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Write(clip, "play");
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Write(oneShot, "once");
        }

        public void Stop()
        {
            if (!isPlaying)
                return;
            isPlaying = false;
            Write(clip, "stop");
        }

        private void Write(AudioClip sound, string what)
        {
            Console.WriteLine(FormattableString.Invariant($"audio {sound?.name} {what} volume {volume:0.##}"));
        }
    }
}
