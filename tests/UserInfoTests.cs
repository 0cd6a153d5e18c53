/*
 * Checks that a user's options and per-level records save to and load from the user's save folder,
 * that the records follow the current list of levels, and how tips are chosen for each option. The
 * constructor points XDG_CONFIG_HOME at a temporary folder, so the save folder lands there, and it
 * creates the music selector and level manager singletons. Dispose puts the variable back and
 * destroys both. LoadLevels writes and loads a level list, so each test controls which levels
 * exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Shared.Input;
using Shared.Utils;
using SyrovioSetupInfo;
using Xunit;

namespace Tests
{
    public class UserInfoTests : IDisposable
    {
        private readonly string dir = TestFiles.NewFolder();
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public UserInfoTests()
        {
            // The save folder lies under the user's application data; point that at a temporary folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            MusicSelector.Create(new ContentManager(null, dir));
            LevelManager.Create();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            MusicSelector.Destroy();
            LevelManager.Destroy();
        }

        private void LoadLevels(params string[] names)
        {
            string file = Path.Combine(dir, "Levels.xml");
            List<LevelDesc> levels = new List<LevelDesc>();
            for (int i = 0; i < names.Length; i++)
                levels.Add(new LevelDesc { Name = names[i], LevelPosition = i });
            GenericIO<List<LevelDesc>>.Save(levels, file);
            LevelManager.Instance.LoadLevels(file);
        }

        [Fact]
        public void UserDataRoundTripsAndFollowsTheLevels()
        {
            LoadLevels("A", "B");
            UserInfo user = new UserInfo(InputType.Keyboard);
            // Shows that the save folder follows XDG_CONFIG_HOME.
            Assert.StartsWith(dir, user.SaveFolder);
            user.LoadUserData();
            user.Options.TipsShowing = TipsShowingOptions.Always;
            user.Options.FXVolume = 30;
            user.GetLevelInfo("A").BestScoreNormal = 900;
            user.GetLevelInfo("B").UnlockLevel(GameType.TimeTrial);
            // A record for a level that the next level list does not contain.
            user.LevelRecords.Add(new LevelUserRecords { LevelName = "Old" });
            user.SaveUserData();

            // Reloads with C added and Old gone, so the records come back as exactly A, B and C,
            // in level order.
            LoadLevels("A", "B", "C");
            UserInfo loaded = new UserInfo(InputType.Keyboard);
            loaded.LoadUserData();

            Assert.Equal(TipsShowingOptions.Always, loaded.Options.TipsShowing);
            Assert.Equal(30f, loaded.Options.FXVolume);
            Assert.Equal(new[] { "A", "B", "C" }, loaded.LevelRecords.Select(r => r.LevelName));
            // A comes back unlocked in all three entries although only its score was set. B has
            // only the game type that was unlocked before saving.
            Assert.Equal(new[] { true, true, true }, loaded.GetLevelInfo("A").Unlocked);
            Assert.Equal(new[] { false, true, false }, loaded.GetLevelInfo("B").Unlocked);
            // A known level with no score for a game type gives 0, and a level without a record
            // gives -1.
            Assert.Equal(900, loaded.GetHighestScore("A", GameType.NormalGame));
            Assert.Equal(0, loaded.GetHighestScore("A", GameType.CoopGame));
            Assert.Equal(-1, loaded.GetHighestScore("Old", GameType.NormalGame));
            Assert.True(loaded.IsLevelUnlocked("B", GameType.TimeTrial));
            Assert.False(loaded.IsLevelUnlocked("B", GameType.NormalGame));
            // A level with no record counts as locked.
            Assert.False(loaded.IsLevelUnlocked("Old", GameType.NormalGame));
        }

        [Fact]
        public void TipsShowByTheOption()
        {
            LoadLevels("A", "B");
            UserInfo user = new UserInfo(InputType.Keyboard);
            user.LoadUserData();

            user.Options.TipsShowing = TipsShowingOptions.Never;
            // Never hides the tips for A, and Always shows them even after B is unlocked.
            Assert.False(user.ShowTipsOnLevel("A", GameType.NormalGame));
            user.Options.TipsShowing = TipsShowingOptions.Always;
            user.GetLevelInfo("B").UnlockLevel(GameType.NormalGame);
            Assert.True(user.ShowTipsOnLevel("A", GameType.NormalGame));

            user.Options.TipsShowing = TipsShowingOptions.WhileRelevant;
            // In WhileRelevant mode, tips for A in normal play stop once B is unlocked for that
            // game type. A in time trial, B and an unknown name still show them.
            Assert.False(user.ShowTipsOnLevel("A", GameType.NormalGame));
            Assert.True(user.ShowTipsOnLevel("A", GameType.TimeTrial));
            Assert.True(user.ShowTipsOnLevel("B", GameType.NormalGame));
            Assert.True(user.ShowTipsOnLevel("Unknown", GameType.NormalGame));
        }
    }
}
