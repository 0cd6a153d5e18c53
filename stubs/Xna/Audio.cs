// Stand-in for the XNA Framework 4.0 audio (Microsoft.Xna.Framework.Audio). There is no audio
// device: nothing is heard, but the objects keep their state (volumes, played cues, whether an
// instance is playing) so callers can be checked.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    public enum SoundState
    {
        Playing,
        Paused,
        Stopped
    }

    public class SoundEffect
    {
        internal SoundEffect()
        {
        }

        public SoundEffectInstance CreateInstance()
        {
            return new SoundEffectInstance();
        }
    }

    public class SoundEffectInstance : IDisposable
    {
        public SoundState State { get; private set; }

        internal SoundEffectInstance()
        {
            State = SoundState.Stopped;
        }

        public void Play()
        {
            State = SoundState.Playing;
        }

        public void Stop()
        {
            State = SoundState.Stopped;
        }

        // No device voice is held, so there is nothing to release.
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The settings file must exist; categories are made on first use and keep their volume.
    /// </summary>
    public class AudioEngine
    {
        private Dictionary<string, AudioCategory> categories = new Dictionary<string, AudioCategory>();

        public AudioEngine(string settingsFile)
        {
            RequireFile(settingsFile);
        }

        public AudioCategory GetCategory(string name)
        {
            AudioCategory category;
            if (!categories.TryGetValue(name, out category))
            {
                category = new AudioCategory();
                categories.Add(name, category);
            }
            return category;
        }

        public void Update()
        {
        }

        internal static void RequireFile(string file)
        {
            if (!File.Exists(file))
                throw new FileNotFoundException("Audio file not found: " + file, file);
        }
    }

    public class AudioCategory
    {
        public float Volume { get; private set; }

        internal AudioCategory()
        {
            Volume = 1;
        }

        public void SetVolume(float volume)
        {
            Volume = volume;
        }
    }

    public class WaveBank
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename)
        {
            AudioEngine.RequireFile(nonStreamingWaveBankFilename);
        }
    }

    public class SoundBank
    {
        public List<string> PlayedCues { get; private set; }

        public SoundBank(AudioEngine audioEngine, string filename)
        {
            AudioEngine.RequireFile(filename);
            PlayedCues = new List<string>();
        }

        public void PlayCue(string name)
        {
            PlayedCues.Add(name);
        }
    }
}
