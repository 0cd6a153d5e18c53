// Stand-in for the XNA Framework 4.0 media player (Microsoft.Xna.Framework.Media). Nothing is
// heard; Play and Stop change State and raise MediaStateChanged as the real player does.
using System;

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState
    {
        Stopped,
        Playing,
        Paused
    }

    public class Song
    {
        internal Song()
        {
        }
    }

    public class MediaQueue
    {
        public Song ActiveSong { get; internal set; }
    }

    public static class MediaPlayer
    {
        private static MediaState state = MediaState.Stopped;
        private static float volume = 1;

        public static event EventHandler<EventArgs> MediaStateChanged;

        public static MediaQueue Queue { get; private set; }
        public static bool IsRepeating { get; set; }
        /// <summary>
        /// Fixed true here; XNA gives false while the user's own music plays.
        /// </summary>
        public static bool GameHasControl { get { return true; } }
        public static MediaState State { get { return state; } }

        public static float Volume
        {
            get { return volume; }
            set { volume = MathHelper.Clamp(value, 0, 1); }
        }

        static MediaPlayer()
        {
            Queue = new MediaQueue();
        }

        public static void Play(Song song)
        {
            Queue.ActiveSong = song;
            // No song ends here, so Playing lasts until Stop; IsRepeating is ignored.
            SetState(MediaState.Playing);
        }

        public static void Stop()
        {
            SetState(MediaState.Stopped);
        }

        private static void SetState(MediaState newState)
        {
            if (state == newState)
                return;
            state = newState;
            if (MediaStateChanged != null)
                MediaStateChanged(null, EventArgs.Empty);
        }
    }
}
