/*
 * Writes three empty audio files to a new folder, builds an AudioManager from them, plays a cue,
 * and sets volumes outside 0..1 to check they are clamped into the FX and Music categories.
 */
using System.IO;
using Shared.Audio;
using Xunit;

namespace Tests
{
    public class AudioManagerTests
    {
        [Fact]
        public void PlaysCuesAndClampsVolumesIntoTheCategories()
        {
            string dir = TestFiles.NewFolder();
            string[] files = { "Game.xgs", "Wave Bank.xwb", "Sound Bank.xsb" };
            foreach (string f in files)
                File.WriteAllText(Path.Combine(dir, f), "");

            AudioManager audio = new AudioManager(Path.Combine(dir, files[0]), Path.Combine(dir, files[1]), Path.Combine(dir, files[2]));
            audio.PlayCue("Explosion");
            audio.Update(0.016f);
            // 1.4 is above the top of the range, so the FX category ends at 1 (asserted below).
            audio.SetFXVolume(1.4f);
            // -0.2 is below zero, so the Music category ends at 0.
            audio.SetMusicVolume(-0.2f);

            Assert.Equal(new[] { "Explosion" }, audio.SoundBank.PlayedCues);
            Assert.Equal(1f, audio.AudioEngine.GetCategory("FX").Volume);
            Assert.Equal(0f, audio.AudioEngine.GetCategory("Music").Volume);
        }
    }
}
