/*
 * Checks that enemy, level, player and particle descriptions survive a save and load through
 * GenericIO, and how their managers look them up, sort, filter and fall back. Each test writes its
 * XML into its own temporary folder and creates the manager singletons it needs; Dispose destroys
 * them so no test sees another's data. A default level needs the enemy manager and its default
 * enemy first, because the default level links to that enemy. The last tests cover the game setup
 * rules, the star ratings and the converters used by the property grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Shared.Particles;
using Shared.Utils;
using SyrovioSetupInfo;
using Xunit;

namespace Tests
{
    public class SetupDataTests : IDisposable
    {
        private readonly string dir = TestFiles.NewFolder();

        public void Dispose()
        {
            EnemyDescManager.Destroy();
            LevelManager.Destroy();
            ParticleSystemDescManager.Destroy();
        }

        /// <summary>
        /// Builds a level with only a name and a position; the position decides its order and
        /// whether it counts as a game level.
        /// </summary>
        private static LevelDesc Level(string name, int position)
        {
            LevelDesc level = new LevelDesc();
            level.Name = name;
            level.LevelPosition = position;
            return level;
        }

        [Fact]
        public void EnemiesRoundTripAndAreFoundByIndexAndName()
        {
            // Fills nested lists and a color, so the round trip covers more than plain fields.
            EnemyDesc jelly = new EnemyDesc();
            jelly.Name = "Jelly";
            jelly.Type = EnemyType.Jellyfish;
            jelly.ExplosionTint = new Color(1, 2, 3, 4);
            CharacterRenderPartDesc part = new CharacterRenderPartDesc();
            CharacterTentacleDesc tentacle = new CharacterTentacleDesc();
            tentacle.NumBones = 9;
            part.Tentacles.Add(tentacle);
            jelly.RenderDesc.Parts.Add(part);
            jelly.DieResponse.WaveSystems = new List<CharacterWaveSystemDesc> { new CharacterWaveSystemDesc() };
            jelly.DieResponse.SoundFX.Volume = 0.5f;

            EnemyDescManager.Create();
            EnemyDescManager manager = EnemyDescManager.Instance;
            manager.CreateDefaultEnemy();
            string file = Path.Combine(dir, "Enemies.xml");
            // The saved list is the default enemy followed by Jelly, so Jelly comes back at index
            // 1.
            GenericIO<List<EnemyDesc>>.Save(new List<EnemyDesc>(manager.Enemies) { jelly }, file);

            manager.LoadEnemyDescs(file);

            Assert.Equal(2, manager.NumEnemies);
            // The default enemy has a speed of 200.
            Assert.Equal(200f, manager.GetEnemy(0).Speed);
            EnemyDesc loaded = manager.GetEnemy("Jelly");
            Assert.Equal(EnemyType.Jellyfish, loaded.Type);
            Assert.Same(loaded, manager.GetEnemy(1));
            Assert.Equal(9, loaded.RenderDesc.Parts[0].Tentacles[0].NumBones);
            Assert.Equal(new Color(1, 2, 3, 4), loaded.ExplosionTint);
            Assert.Equal(0.5f, loaded.DieResponse.SoundFX.Volume);
            Assert.Single(loaded.DieResponse.WaveSystems);
            // An index past either end gives null rather than throwing.
            Assert.Null(manager.GetEnemy(2));
            Assert.Null(manager.GetEnemy(-1));

            // Removing by name shifts the later enemies down, so Jelly moves to index 0.
            manager.RemoveEnemy("Default");
            Assert.Equal(1, manager.NumEnemies);
            Assert.Equal("Jelly", manager.GetEnemy(0).Name);

            // A missing file leaves the manager empty instead of keeping the enemies loaded
            // before.
            manager.LoadEnemyDescs(Path.Combine(dir, "missing.xml"));
            Assert.Equal(0, manager.NumEnemies);
        }

        [Fact]
        public void LevelsSortFilterAndGetTheirImages()
        {
            EnemyDescManager.Create();
            EnemyDescManager.Instance.CreateDefaultEnemy();
            string file = Path.Combine(dir, "Levels.xml");
            // Written out of order, with positions 2, -1 and 0.
            GenericIO<List<LevelDesc>>.Save(new List<LevelDesc> { Level("Third", 2), Level("Test", -1), Level("First", 0) }, file);

            LevelManager.Create();
            LevelManager levels = LevelManager.Instance;
            levels.LoadLevels(file);
            // Levels is sorted by position: Test (-1), First (0), Third (2). GameLevels leaves out
            // the negative one.
            Assert.Equal(new[] { "Test", "First", "Third" }, levels.Levels.Select(l => l.Name));
            Assert.Equal(new[] { "First", "Third" }, levels.GameLevels.Select(l => l.Name));
            // GetGameLevel counts within GameLevels, not by position. Index 1 is Third, whose
            // position is 2, and index 2 is past the end.
            Assert.Same(levels.GetGameLevel(1), levels.GetLevel("Third"));
            Assert.Null(levels.GetGameLevel(2));

            string content = Path.Combine(dir, "Content");
            TestFiles.WriteTexture(Path.Combine(content, "Common", "MissingTexture.xnb"), 1, 1, new byte[4]);
            // Only Level_0 is written, so First finds its image, while Third looks for Level_2 and
            // does not.
            TestFiles.WriteTexture(Path.Combine(content, "Frontend", "LeveLImages", "Level_0.xnb"), 3, 1, new byte[12]);
            using (LogCapture log = new LogCapture())
            {
                levels.LoadLevelImages(new ContentManager(null, content));
                Assert.Contains("Error loading image of level Third, filename = Frontend/LeveLImages/Level_2", log.Text);
            }
            // First gets its 3-wide image. Third falls back to the 1-wide Common/MissingTexture,
            // and Test, at position -1, gets that same texture object.
            Assert.Equal(3, levels.GetLevel("First").FrontendImage.Width);
            Assert.Equal(1, levels.GetLevel("Third").FrontendImage.Width);
            Assert.Same(levels.GetLevel("Third").FrontendImage, levels.GetLevel("Test").FrontendImage);

            // Removing a level drops it from lookups and takes the total from 3 to 2.
            levels.RemoveLevel("Third");
            Assert.Null(levels.GetLevel("Third"));
            Assert.Equal(2, levels.TotalLevels);

            // The default level refers by name to the "Default" enemy and links to the enemy
            // object itself, which is why that enemy was created first.
            levels.CreateDefaultLevel();
            LevelDesc created = levels.GetLevel("Default");
            Assert.Equal("Default", created.Enemies.Single().EnemyName);
            Assert.Same(EnemyDescManager.Instance.GetEnemy(0), created.Enemies[0].EnemyDesc);
        }

        [Fact]
        public void PlayerSetupLoadsDefaultsAndRoundTrips()
        {
            string file = Path.Combine(dir, "Player.xml");
            // With no file yet, loading returns default settings with player speed 180, not null.
            PlayerSetupInfo defaults = PlayerSetupInfo.LoadPlayerInfo(file);
            Assert.NotNull(defaults);
            Assert.Equal(180f, defaults.PlayerSpeed);

            defaults.PlayerSpeed = 250;
            defaults.KilledEventResponse.InitialForce = 12;
            Assert.True(PlayerSetupInfo.SavePlayerInfo(defaults, file));
            PlayerSetupInfo loaded = PlayerSetupInfo.LoadPlayerInfo(file);
            Assert.Equal(250f, loaded.PlayerSpeed);
            Assert.Equal(12f, loaded.KilledEventResponse.InitialForce);

            string blocked = Path.Combine(dir, "blocked");
            // A file stands where the save folder should be, so the save fails; it returns false
            // and logs instead of throwing.
            File.WriteAllText(blocked, "a file where a folder should be");
            using (LogCapture log = new LogCapture())
            {
                Assert.False(PlayerSetupInfo.SavePlayerInfo(loaded, Path.Combine(blocked, "Player.xml")));
                Assert.Contains("Error saving Player Setup Info to file: ", log.Text);
            }
        }

        [Fact]
        public void ShippedContentLoads()
        {
            // The parameterless loads read the files at their default paths, relative to the
            // working folder.
            EnemyDescManager.Create();
            EnemyDescManager.Instance.LoadEnemyDescs();
            LevelManager.Create();
            LevelManager.Instance.LoadLevels();
            Assert.Equal("Default", EnemyDescManager.Instance.GetEnemy(0).Name);
            Assert.Equal("Default", LevelManager.Instance.GetGameLevel(0).Enemies[0].EnemyName);
            // The player file at the default path holds the same speed as a new PlayerSetupInfo.
            Assert.Equal(new PlayerSetupInfo().PlayerSpeed, PlayerSetupInfo.LoadPlayerInfo().PlayerSpeed);
            LevelManager.Instance.LoadLevelImages(new ContentManager(null, "Content"));
            // The first game level's image in the Content folder is 4 pixels wide.
            Assert.Equal(4, LevelManager.Instance.GetGameLevel(0).FrontendImage.Width);
        }

        [Fact]
        public void GameSetupInfoRulesAndRatings()
        {
            GameSetupInfo setup = new GameSetupInfo();
            // 2 is accepted, 3 and -1 are refused and leave 2 in place, and 0 is accepted.
            setup.NumPlayers = 2;
            setup.NumPlayers = 3;
            setup.NumPlayers = -1;
            Assert.Equal(2, setup.NumPlayers);
            setup.NumPlayers = 0;
            Assert.Equal(0, setup.NumPlayers);

            LevelManager.Create();
            // Loading a missing file leaves no levels, so the default level is the only one.
            LevelManager.Instance.LoadLevels(Path.Combine(dir, "none.xml"));
            EnemyDescManager.Create();
            EnemyDescManager.Instance.CreateDefaultEnemy();
            LevelManager.Instance.CreateDefaultLevel();
            // LevelName is resolved through LevelManager to the level object itself.
            setup.LevelName = "Default";
            Assert.Same(LevelManager.Instance.GetLevel("Default"), setup.Level);

            // A fresh setup reports a game quit through the menu, with score -1, rating D and the
            // company logo as the next screen.
            GameFinishedInfo finished = setup.GameFinishedInfo;
            Assert.Equal(GameFinishReason.QuitThroughMenu, finished.FinishReason);
            Assert.Equal(-1, finished.PlayerScore);
            Assert.Equal(GameRating.D, finished.Rating);
            Assert.Equal(ScreenAfterGame.CompanyLogo, finished.ScreenAfterGame);

            // Stars filled: three for A, two for B, one for C and none for D.
            Assert.Equal(new[] { true, true, true }, GameConstants.ConvertRatingToStars(GameRating.A));
            Assert.Equal(new[] { true, true, false }, GameConstants.ConvertRatingToStars(GameRating.B));
            Assert.Equal(new[] { true, false, false }, GameConstants.ConvertRatingToStars(GameRating.C));
            Assert.Equal(new[] { false, false, false }, GameConstants.ConvertRatingToStars(GameRating.D));
        }

        [Fact]
        public void PropertyGridConvertersOfferNamesAndExpandDescriptors()
        {
            ParticleSystemNameConverter names = new ParticleSystemNameConverter();
            // With no particle manager alive, only the empty name is offered.
            Assert.Equal(new[] { "" }, names.GetStandardValues(null).Cast<string>());

            string file = Path.Combine(dir, "Particles.xml");
            GenericIO<List<ParticleSystemDesc>>.Save(new List<ParticleSystemDesc> { new ParticleSystemDesc { Name = "Bubbles" }, new ParticleSystemDesc { Name = "Sparks" } }, file);
            ParticleSystemDescManager.Create();
            ParticleSystemDescManager.Instance.LoadParticleSystemDescs(file);
            // Once descriptions are loaded, their names follow the empty entry. The list is
            // exclusive, so the grid accepts no other value.
            Assert.Equal(new[] { "", "Bubbles", "Sparks" }, names.GetStandardValues(null).Cast<string>());
            Assert.True(names.GetStandardValuesExclusive(null));

            // TypeDescriptor returns the converters bound to these types, and the checks show
            // which target types each one accepts.
            TypeConverter levelConverter = TypeDescriptor.GetConverter(typeof(LevelDesc));
            Assert.IsType<LevelDescConverter>(levelConverter);
            Assert.True(levelConverter.CanConvertTo(null, typeof(EnemyInstance)));
            TypeConverter characterConverter = TypeDescriptor.GetConverter(typeof(CharacterRenderDesc));
            Assert.IsType<CharacterRenderDescConverter>(characterConverter);
            Assert.True(characterConverter.CanConvertTo(null, typeof(SoundFXDesc)));
            Assert.False(characterConverter.CanConvertTo(null, typeof(LevelDesc)));
        }
    }
}
