/*
 * Drives LeaderboardsManager against SteamAPI. Answer collects every callback, and RunFrames pumps
 * six 16 ms updates so pending commands can finish. The first test uploads a score and downloads
 * the entries around the user. It expects two successful answers and one entry, 4200 at position
 * 1. The second test checks three cases. Calls made while Steam is shut down fail at once. A
 * download issued while an upload is pending produces one immediate cancelled answer before the
 * other command completes. An empty leaderboard name fails in FindLeaderboard, keeps the previous
 * leaderboard name, and leaves no command queued.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using MelvoTor;
using Xunit;

namespace Tests
{
    public class LeaderboardsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts with an empty list.
        /// </summary>
        private readonly List<LeaderboardsEventArgs> answers = new List<LeaderboardsEventArgs>();

        private void Answer(LeaderboardsManager sender, LeaderboardsEventArgs args)
        {
            answers.Add(args);
        }

        private static void RunFrames(LeaderboardsManager manager, int frames)
        {
            for (int i = 0; i < frames; i++)
                manager.Update(0.016f);
        }

        [Fact]
        public void UploadedScoreComesBackAroundTheUser()
        {
            SteamAPI.InitSteamAPI();
            LeaderboardsManager manager = new LeaderboardsManager();

            manager.UploadNewScore("Level1_Normal", 4200, Answer);
            // Six updates give the upload time to complete before the download is issued.
            RunFrames(manager, 6);
            manager.DownloadScoresAroundUser("Level1_Normal", Answer);
            RunFrames(manager, 6);

            Assert.Equal(2, answers.Count);
            Assert.All(answers, a => Assert.True(a.succeded));
            Assert.All(answers, a => Assert.Equal("Ok!", a.errorMsg));
            LeaderboardEntries scores = manager.LastLeaderboardScores;
            Assert.Equal(1, scores.numValidEntries);
            Assert.Equal(4200, scores.entries[0].score);
            Assert.Equal(1, scores.entries[0].position);
            // Shuts Steam down so the static API state does not carry into the next test.
            SteamAPI.ShutDownSteamAPI();
        }

        [Fact]
        public void CancelledNotRunningAndFailedFindAreReported()
        {
            LeaderboardsManager manager = new LeaderboardsManager();
            // With Steam shut down, both calls are answered synchronously, without any Update.
            SteamAPI.ShutDownSteamAPI();
            manager.UploadNewScore("Table", 10, Answer);
            manager.DownloadScoresAroundUser("Table", Answer);
            Assert.Equal(2, answers.Count);
            Assert.All(answers, a => Assert.Equal("Steam client not running!", a.errorMsg));
            Assert.All(answers, a => Assert.False(a.succeded));

            SteamAPI.InitSteamAPI();
            answers.Clear();
            manager.UploadNewScore("Table", 10, Answer);
            manager.DownloadScoresAroundUser("Table", Answer);
            // Issuing the second command while the first is pending gives exactly one immediate
            // answer, a cancellation.
            Assert.Single(answers);
            Assert.Equal("Operation cancelled", answers[0].errorMsg);
            RunFrames(manager, 6);
            Assert.Equal(2, answers.Count);
            Assert.True(answers[1].succeded);
            // The name is set once the remaining command finds the leaderboard.
            Assert.Equal("Table", manager.CurrentLeaderboardName);

            answers.Clear();
            // An empty name makes the FindLeaderboard step fail.
            manager.UploadNewScore("", 10, Answer);
            RunFrames(manager, 6);
            Assert.Single(answers);
            Assert.False(answers[0].succeded);
            Assert.StartsWith("Error in command FindLeaderboard: ", answers[0].errorMsg);
            // The failed find leaves the previously found leaderboard name in place.
            Assert.Equal("Table", manager.CurrentLeaderboardName);
            // Reads the private pendingCommands queue by reflection to check that the failed
            // command was not left queued.
            ICollection pending = (ICollection)typeof(LeaderboardsManager)
                .GetField("pendingCommands", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
            Assert.Empty(pending);
            SteamAPI.ShutDownSteamAPI();
        }
    }
}
