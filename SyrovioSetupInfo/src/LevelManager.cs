using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using System.Collections.ObjectModel;
using Shared.Utils;
using SyrovioSetupInfo;

namespace SyrovioSetupInfo
{
    /// <summary>
    /// Manages all the levels
    /// </summary>
    public class LevelManager
    {
        /// <summary>
        /// The path to the levels desc by default
        /// </summary>
        public const string DefaultLevelsFilename = "Content/LevelsDesc.xml";

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static LevelManager instance;

        /// <summary>
        /// All levels in this game
        /// </summary>
        private List<LevelDesc> levels;

        /// <summary>
        /// Levels for the game itself (subset of the whole levels)
        /// </summary>
        private List<LevelDesc> gameLevels;

        /// <summary>
        /// Gets the singleton instance
        /// </summary>
        public static LevelManager Instance
        {
            get
            {
                // Null until Create is called and again after Destroy; callers read it without a
                // null check.
                return LevelManager.instance;
            }
        }

        /// <summary>
        /// Gets the number of levels (total levels)
        /// </summary>
        public int TotalLevels
        {
            get
            {
                return this.levels.Count;
            }
        }

        /// <summary>
        /// Gets the number of game levels
        /// </summary>
        public int TotalGameLevels
        {
            get
            {
                return this.gameLevels.Count;
            }
        }

        /// <summary>
        /// Gets the list of levels
        /// NOTE: Do not modify the returned collection
        /// </summary>
        public ReadOnlyCollection<LevelDesc> Levels
        {
            get
            {
                // A read-only wrapper over the live list, so later changes to the levels show
                // through it and nothing can be changed through it.
                return new ReadOnlyCollection<LevelDesc>(levels);
            }
        }

        /// <summary>
        /// Gets the list of game levels
        /// NOTE: Do not modify the returned collection
        /// </summary>
        public ReadOnlyCollection<LevelDesc> GameLevels
        {
            get
            {
                // gameLevels is only rebuilt by FillGameLevels, so after adding or removing levels
                // this stays stale until that is called.
                return new ReadOnlyCollection<LevelDesc>(gameLevels);
            }
        }

        #region Singleton Methods

        /// <summary>
        /// Initializes a new instance of the LevelManager class.
        /// </summary>
        public LevelManager()
        {
        }

        /// <summary>
        /// Gets a game level
        /// </summary>
        /// <param name="index">The index of the level</param>
        /// <returns>The actual level info</returns>
        public LevelDesc GetGameLevel(int index)
        {
            if (index >= 0 && index < gameLevels.Count)
            {
                return this.gameLevels[index];
            }

            return null;
        }

        /// <summary>
        /// Gets a particular level
        /// </summary>
        /// <param name="name">The level name</param>
        /// <returns>The descriptor (if it exists)</returns>
        public LevelDesc GetLevel(string name)
        {
            foreach (LevelDesc level in this.levels)
            {
                if (level.Name == name)
                {
                    return level;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes a level
        /// </summary>
        /// <param name="name">The name of the level to be removed</param>
        public void RemoveLevel(string name)
        {
            LevelDesc level = GetLevel(name);
            if (level != null)
            {
                this.RemoveLevel(level);
            }
        }

        /// <summary>
        /// Removes a particular level
        /// </summary>
        /// <param name="level">The descriptor to be removed</param>
        public void RemoveLevel(LevelDesc level)
        {
            // Removes from the full list only; gameLevels keeps the level until FillGameLevels
            // runs again.
            this.levels.Remove(level);
        }

        /// <summary>
        /// Loads all the levels from the default file
        /// </summary>
        public void LoadLevels()
        {
            LoadLevels(DefaultLevelsFilename);
        }

        /// <summary>
        /// Saves all the levels to disk
        /// </summary>
        public void SaveLevels()
        {
            SaveLevels(DefaultLevelsFilename);
        }

        /// <summary>
        /// Loads all the levels from disk
        /// </summary>
        /// <param name="filename">The filename</param>
        public void LoadLevels(string filename)
        {
            // First load the levels (if any)
            this.levels = GenericIO<List<LevelDesc>>.Load(filename);
            // A missing or unreadable file gives an empty list, not an exception.
            if (levels == null)
            {
                this.levels = new List<LevelDesc>();
            }

            // Sort the levels
            SortLevels();

            // Fill the game levels
            FillGameLevels();
        }

        /// <summary>
        /// Saves the levels
        /// </summary>
        /// <param name="filename">The filename</param>
        public void SaveLevels(string filename)
        {
            // Be sure the levels are sorted by position
            SortLevels();

            // The file is written sorted by LevelPosition, so a later load sees the same order.
            GenericIO<List<LevelDesc>>.Save(levels, filename);
        }

        /// <summary>
        /// Loads all the images for all the levels
        /// </summary>
        /// <param name="content">The content manager</param>
        public void LoadLevelImages(ContentManager content)
        {
            // Load a temporary missing texture in case we need it
            Microsoft.Xna.Framework.Graphics.Texture2D missingTexture = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Common/MissingTexture");
            
            string filename;

            // Iterate on each level
            foreach (LevelDesc level in this.levels)
            {
                // Reset for each level so the log line never shows the previous level's filename.
                filename = "";
                try
                {
                    if (level.LevelPosition >= 0)
                    {
                        // Normal level. Check if a custom image was specified
                        filename = level.FrontendImageFilename;
                        if (string.IsNullOrEmpty(filename))
                        {
                            // Default asset name is built from the position, so position 3 loads
                            // Frontend/LeveLImages/Level_3.
                            filename = "Frontend/LeveLImages/Level_" + level.LevelPosition.ToString();
                        }

                        // Any load failure, such as a missing asset, falls to the catch below so
                        // one bad image never stops the others loading.
                        level.FrontendImage = content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(filename);
                    }
                    else
                    {
                        // Case of levels that shouldn't be displayed in level select. Use the missing texture instead
                        level.FrontendImage = missingTexture;
                    }
                }
                catch (Exception)
                {
                    // No good. Use a missing texture then
                    Log.WriteLine("Error loading image of level " + level.Name + ", filename = " + filename);
                    level.FrontendImage = missingTexture;
                }
            }
        }

        /// <summary>
        /// Creates a default level
        /// </summary>
        public void CreateDefaultLevel()
        {
            LevelDesc level = new LevelDesc();            
            level.Name = "Default";

            // Put 1 enemy in the level
            List<EnemyInstance> enemies = new List<EnemyInstance>();
            EnemyInstance enemy = new EnemyInstance();
            // Needs EnemyDescManager to hold at least one enemy; the level only stores the enemy
            // name.
            enemy.EnemyName = EnemyDescManager.Instance.Enemies[0].Name;
            enemy.InitialPos = new Microsoft.Xna.Framework.Vector2(0, 0);
            enemy.InitialDir = new Microsoft.Xna.Framework.Vector2(1, 1);
            enemies.Add(enemy);
            level.Enemies = enemies;

            // Add the level to the list of levels
            this.levels.Add(level);
        }

        /// <summary>
        /// Sorts the levels
        /// </summary>
        public void SortLevels()
        {
            // Subtraction comparer; positions are small here, but values far apart near the int
            // limits would overflow and reverse the order. List.Sort is not stable, so levels
            // sharing a position may swap.
            this.levels.Sort(delegate(LevelDesc a, LevelDesc b) { return a.LevelPosition - b.LevelPosition; });
        }

        /// <summary>
        /// Sets the list of game levels for easier use afterwards
        /// </summary>
        public void FillGameLevels()
        {
            // Negative LevelPosition marks a level hidden from level select, such as a test level;
            // 0 and up are playable.
            gameLevels = new List<LevelDesc>(levels.Count);
            for (int i = 0; i < levels.Count; ++i)
            {
                // Check if it's a playable level (level position with a positive value)
                if (levels[i].LevelPosition >= 0)
                {
                    gameLevels.Add(levels[i]);
                }
            }
        }

        /// <summary>
        /// Creates the singleton instance
        /// </summary>
        public static void Create()
        {
            // Calling Create twice keeps the existing instance and its loaded levels.
            if (instance == null)
            {
                instance = new LevelManager();
            }
        }

        /// <summary>
        /// Destroys the instance
        /// </summary>
        public static void Destroy()
        {
            // Drops the instance; Instance returns null until Create runs again.
            instance = null;
        }

        #endregion
    }
}
