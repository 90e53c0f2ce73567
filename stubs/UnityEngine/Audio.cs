// UnityEngine stand-in: audio sources and the listener; playback is state kept against the unscaled clock, no sound is made.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public float spatialBlend;

        bool playing;
        float position;
        float startedAt;

        float Elapsed()
        {
            return Mathf.Max(0f, Time.realtimeSinceStartup - startedAt);
        }

        public bool isPlaying
        {
            get
            {
                if (playing && !loop && position + Elapsed() >= clip.length)
                {
                    playing = false;
                    position = 0f;
                }
                return playing;
            }
        }

        public float time
        {
            get
            {
                if (!isPlaying)
                {
                    return position;
                }
                float t = position + Elapsed();
                return clip.length > 0f ? t % clip.length : t;
            }
            set
            {
                position = value;
                startedAt = Time.realtimeSinceStartup;
            }
        }

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            playing = clip != null;
            startedAt = Time.realtimeSinceStartup + delay;
        }

        public void Pause()
        {
            if (isPlaying)
            {
                position = time;
                playing = false;
            }
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
        }

        // The output of a source with no sound data: a flat signal at its volume while it plays.
        public void GetOutputData(float[] samples, int channel)
        {
            // The channel argument is ignored and every entry gets the same value, whereas Unity
            // copies that channel's recent output samples.
            Array.Fill(samples, isPlaying ? volume : 0f);
        }
    }

    public class AudioListener : Behaviour
    {
    }
}
