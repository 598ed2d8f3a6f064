// Stand-in for Unity's audio and Resources: sources play in time and log each start and stop,
// since there is no sound here; clips are the WAV files under Resources/ beside the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float pitch = 1;
        public float volume = 1;

        bool clipPlaying;
        float clipLeft;
        readonly List<AudioClip> shots = new List<AudioClip>();
        readonly List<float> shotsLeft = new List<float>();

        public bool isPlaying { get { return clipPlaying || shots.Count > 0; } }

        public void Play()
        {
            clipPlaying = true;
            clipLeft = clip.length;
            Say("plays", clip);
        }

        public void PlayOneShot(AudioClip shot)
        {
            shots.Add(shot);
            shotsLeft.Add(shot.length);
            Say("plays", shot);
        }

        public void Stop()
        {
            if (clipPlaying)
                Say("stops", clip);
            clipPlaying = false;
            foreach (AudioClip shot in shots)
                Say("stops", shot);
            shots.Clear();
            shotsLeft.Clear();
        }

        internal void Advance(float seconds)
        {
            // A clip that does not loop ends after its length in seconds whatever pitch is,
            // whereas in Unity pitch speeds up or slows down playback.
            if (clipPlaying && !loop && (clipLeft -= seconds) <= 0)
            {
                clipPlaying = false;
                Say("stops", clip);
            }
            for (int i = shots.Count - 1; i >= 0; i--)
            {
                if ((shotsLeft[i] -= seconds) <= 0)
                {
                    Say("stops", shots[i]);
                    shots.RemoveAt(i);
                    shotsLeft.RemoveAt(i);
                }
            }
        }

        internal override void OnDestroyed()
        {
            Stop();
        }

        void Say(string what, AudioClip sound)
        {
            Debug.Log("sound: " + gameObject.name + " " + what + " " + sound.name + (mute ? " (muted)" : ""));
        }
    }

    public static class Resources
    {
        public static Object[] LoadAll(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(dir))
                return new Object[0];
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            Object[] clips = new Object[files.Length];
            for (int i = 0; i < files.Length; i++)
                clips[i] = new AudioClip { name = Path.GetFileNameWithoutExtension(files[i]), length = WavSeconds(File.ReadAllBytes(files[i])) };
            return clips;
        }

        // A RIFF file's chunks: "fmt " holds the bytes per second, "data" the samples.
        static float WavSeconds(byte[] wav)
        {
            int byteRate = 0;
            int size;
            for (int at = 12; at + 8 <= wav.Length; at += 8 + size + (size & 1))
            {
                string id = Encoding.ASCII.GetString(wav, at, 4);
                size = BitConverter.ToInt32(wav, at + 4);
                if (id == "fmt ")
                    byteRate = BitConverter.ToInt32(wav, at + 16);
                else if (id == "data")
                    return (float)size / byteRate;
            }
            return 0;
        }
    }
}
