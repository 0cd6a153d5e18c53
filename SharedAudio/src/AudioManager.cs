/*
 * Wraps the XNA XACT audio objects: the constructor loads the engine settings, then a wave bank
 * and a sound bank bound to that engine. Callers then play cues by name and set category volumes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Shared.Audio
{
    public class AudioManager
    {
        #region Property (AudioEngine)

        private AudioEngine audioEngine;

        public AudioEngine AudioEngine
        {
            get { return this.audioEngine; }
        }

        #endregion

        #region Property (WaveBank)

        private WaveBank waveBank;

        public WaveBank WaveBank
        {
            get { return this.waveBank; }
        }

        #endregion

        #region Property (SoundBank)

        private SoundBank soundBank;

        public SoundBank SoundBank
        {
            get { return this.soundBank; }
        }

        #endregion

        public AudioManager(String audioEngineStr, String waveBankStr, String soundBankStr)
        {
            // The engine is built first because both banks take it as a constructor argument.
            this.audioEngine = new AudioEngine(audioEngineStr);
            this.waveBank    = new WaveBank(this.audioEngine, waveBankStr);
            this.soundBank   = new SoundBank(this.audioEngine, soundBankStr);
        }

        public void Update(float elapsedInSecs)
        {
            // XACT expects AudioEngine.Update to be called regularly, typically once per frame,
            // for playback and volume changes to proceed.
            this.audioEngine.Update();
        }

        public void PlayCue(String name)
        {
            this.soundBank.PlayCue(name);
        }

        public void SetFXVolume(float volume)
        {
            // Out-of-range input is clamped, not rejected: 1.5 becomes 1.0 and -0.2 becomes 0.0.
            volume = MathHelper.Clamp(volume, 0.0f, 1.0f);
            // The "FX" category must exist in the loaded engine settings.
            this.audioEngine.GetCategory("FX").SetVolume(volume);
        }

        public void SetMusicVolume(float volume)
        {
            volume = MathHelper.Clamp(volume, 0.0f, 1.0f);
            // Same clamping as SetFXVolume, applied to the "Music" category.
            this.audioEngine.GetCategory("Music").SetVolume(volume);
        }
    }
}
