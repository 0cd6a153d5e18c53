/*
 * Checks that the music selector loads its songs from a content folder, plays a song from the list
 * of the requested music type, and keeps the player going when a song ends. A MediaStateChanged
 * handler records each song the player starts, so the test counts starts rather than calls.
 * Dispose unhooks the handler and tears the selector down, so later tests begin without one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using SyrovioSetupInfo;
using Xunit;

namespace Tests
{
    public class MusicSelectorTests : IDisposable
    {
        /// <summary>
        /// Songs in the order the player reported starting them.
        /// </summary>
        private readonly List<Song> plays = new List<Song>();

        private void OnStateChanged(object sender, EventArgs e)
        {
            if (MediaPlayer.State == MediaState.Playing)
                plays.Add(MediaPlayer.Queue.ActiveSong);
        }

        public void Dispose()
        {
            // The handler is unhooked first, and the selector is destroyed before the stop,
            // because while a selector lives a stop makes it start another song, as the last step
            // of the test shows.
            MediaPlayer.MediaStateChanged -= OnStateChanged;
            MusicSelector.Destroy();
            MediaPlayer.Stop();
        }

        [Fact]
        public void PlaysFromTheListOfTheCurrentMusicType()
        {
            string dir = TestFiles.NewFolder();
            TestFiles.WriteSong(Path.Combine(dir, "Music", "LightFish_I.xnb"));
            TestFiles.WriteSong(Path.Combine(dir, "Music", "LightFish_III.xnb"));
            File.WriteAllText(Path.Combine(dir, "Music", "LightFish_II.xnb"), "broken");

            MediaPlayer.MediaStateChanged += OnStateChanged;
            // Removes any selector another test left behind, so Create builds one over this
            // folder.
            MusicSelector.Destroy();
            MusicSelector music = MusicSelector.Create(new ContentManager(null, dir));
            using (LogCapture log = new LogCapture())
            {
                music.LoadResources();
                // LightFish_II exists but is not a valid XNB, and LightFish_VI was never written;
                // loading carries on past both and logs each by name.
                Assert.Contains("LightFish_II", log.Text);
                Assert.Contains("LightFish_VI", log.Text);
            }
            Assert.Single(music.FrontendSongs);
            Assert.Equal(2, music.InGameSongs.Count);

            music.PlayFrontendMusic();
            // A second request for the music type already playing does not restart it, so only one
            // start is recorded.
            music.PlayFrontendMusic();
            Assert.Single(plays);
            Assert.Contains(plays[0], music.FrontendSongs);

            music.PlayInGameMusic();
            Assert.Equal(2, plays.Count);
            Assert.Contains(plays[1], music.InGameSongs);
            Assert.Equal(MusicSelector.MusicType.InGameMusic, music.CurrentMusicType);

            // The option volume of 40 reaches the player as 40 / 100 = 0.4.
            new OptionsInfo().MusicVolume = 40;
            Assert.Equal(0.4f, MediaPlayer.Volume, 3);

            // The song ends by itself: another one of the in-game list starts.
            MediaPlayer.Stop();
            Assert.Equal(3, plays.Count);
            Assert.Contains(plays[2], music.InGameSongs);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
        }
    }
}
