using System;
using System.Collections.Generic;
using Shared.Input;
using Shared.Utils;
using System.IO;
using SyrovioSetupInfo;

namespace SyrovioSetupInfo
{
    /// <summary>
    /// Class that stores the current user info: achievements and that
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// The options filename
        /// </summary>
        public const string OptionsFilename = "options.xml";

        /// <summary>
        /// Global level infor filename
        /// </summary>
        public const string LevelsInfoFilename = "LevelsInfo.xml";

        /// <summary>
        /// Gets the user name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the input type
        /// </summary>
        public InputType InputType { get; private set; }

        /// <summary>
        /// Gets the saving folder
        /// </summary>
        public string SaveFolder { get; private set; }

        /// <summary>
        /// Gets the options infos
        /// </summary>
        public OptionsInfo Options { get; private set; }

        /// <summary>
        /// Gets the level records per level
        /// </summary>
        public List<LevelUserRecords> LevelRecords { get; private set; }

        /// <summary>
        /// Initializes a new instance of the UserInfo class.
        /// </summary>
        /// <param name="inputType">The player input type</param>
        public UserInfo(InputType inputType)
        {
            // Options and LevelRecords hold defaults until LoadUserData replaces them with what is
            // on disk.
            InputType = inputType;
            Options = new OptionsInfo();
            LevelRecords = new List<LevelUserRecords>();

            Name = "Placeholder!";

            // Set the default path
            SaveFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Save files go under the user's roaming application data folder; the folder may not
            // exist yet, which the save methods handle.
            SaveFolder = Path.Combine(SaveFolder, "LightFish");
        }

        /// <summary>
        /// Returns the user info for a particular level (if any)
        /// </summary>
        /// <param name="name">The name of the level</param>
        /// <returns>The information regarding this level and the user</returns>
        public LevelUserRecords GetLevelInfo(string name)
        {
            foreach (LevelUserRecords info in LevelRecords)
            {
                if (info.LevelName == name)
                {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks if a particular level is unlocked for a particular type of game
        /// </summary>
        /// <param name="name">The level name</param>
        /// <param name="gameType">The game type</param>
        /// <returns>If the level is unlocked or not</returns>
        public bool IsLevelUnlocked(string name, GameType gameType)
        {
            // The index order 0 normal, 1 time trial, 2 coop must match the three-element Unlocked
            // array that CheckLevelInfo enforces; an unlisted game type falls back to index 0.
            int gameTypeIndex = 0;
            switch (gameType)
            {
                case GameType.NormalGame: gameTypeIndex = 0; break;
                case GameType.TimeTrial: gameTypeIndex = 1; break;
                case GameType.CoopGame: gameTypeIndex = 2; break;
            }

            LevelUserRecords levelUser = this.GetLevelInfo(name);
            // An unknown level name counts as locked instead of throwing.
            return levelUser == null ? false : levelUser.Unlocked[gameTypeIndex];
        }

        /// <summary>
        /// Gets the level index
        /// </summary>
        /// <param name="name">The level name</param>
        /// <returns>Returns an index that identifies the position of the level inside the level array</returns>
        public int GetLevelIndex(string name)
        {
            for (int i = 0; i < LevelRecords.Count; ++i)
            {
                if (LevelRecords[i].LevelName == name)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Checks whether we should display the tips while playing the game for a particular level
        /// </summary>
        /// <returns>Whether to show the tips while playing or not</returns>
        public bool ShowTipsOnLevel(string name, GameType gameType)
        {
            // With the per-level setting, tips show until the next level is unlocked for this game
            // type, that is, while this level has not been beaten yet.
            TipsShowingOptions tipOptions = Options.TipsShowing;
            if (tipOptions == TipsShowingOptions.Never)
            {
                return false;
            }
            else if (tipOptions == TipsShowingOptions.Always)
            {
                return true;
            }
            else
            {
                int index = GetLevelIndex(name);

                // It will be unlocked if it's the last one or it's not the next one (prev one) that is unlocked
                return index < 0 || index >= LevelRecords.Count - 1 || !IsLevelUnlocked(LevelRecords[index + 1].LevelName, gameType);
            }
        }

        /// <summary>
        /// Gets the best (highest) score for the level
        /// </summary>
        /// <param name="levelName">The level name</param>
        /// <param name="gameType">The game type</param>
        /// <returns>Returns the score (-1 if the level name is not valid)</returns>
        public int GetHighestScore(string levelName, GameType gameType)
        {
            LevelUserRecords userLevel = GetLevelInfo(levelName);
            if (userLevel != null)
            {
                switch (gameType)
                {
                    case GameType.NormalGame: return userLevel.BestScoreNormal;                    
                    case GameType.TimeTrial: return userLevel.BestScoreTimeTrial;                    
                    case GameType.CoopGame: return userLevel.BestScoreCoop;                    
                }
            }

            // -1 for an unknown level or a game type with no best-score field.
            return -1;
        }

        /// <summary>
        /// Checks the current level info (i.e, unlocked level records) against the actual game levels
        /// and makes sure they are coherent
        /// </summary>
        private void CheckLevelInfo()
        {
            // Needs LevelManager created and levels loaded first, and at least one game level,
            // since the first game level is read at the end.
            LevelManager levels = LevelManager.Instance;
            int i = 0;

            // First remove any records that may not have an associated level anymore
            while (i < this.LevelRecords.Count)
            {
                LevelDesc level = levels.GetLevel(this.LevelRecords[i].LevelName);
                if (level == null)
                {
                    // No level with that name! Delete it
                    this.LevelRecords.RemoveAt(i);
                    continue;
                }

                i++;
            }

            // Now, make sure all level records are in the list
            foreach (LevelDesc level in levels.GameLevels)
            {
                // Records are matched by level name, so renaming a level drops its progress and
                // starts a fresh record.
                if (!this.LevelRecords.Exists(delegate(LevelUserRecords info) { return info.LevelName == level.Name; }))
                {
                    // Create an info for that level
                    LevelUserRecords levelInfo = new LevelUserRecords();
                    levelInfo.LevelName = level.Name;
                    this.LevelRecords.Add(levelInfo);
                }
                else
                {
                    // Make sure the enabled level record array has the appropiate size
                    LevelUserRecords levelInfo = this.LevelRecords.Find(delegate(LevelUserRecords info) { return info.LevelName == level.Name; });
                    // A loaded record with a missing or wrongly sized Unlocked array is reset to
                    // all locked, discarding any partial unlock data it had.
                    if (levelInfo.Unlocked == null || levelInfo.Unlocked.Length != 3)
                    {
                        // It's null or the size is not appropiate (probably isn't even initialized)
                        levelInfo.Unlocked = new bool[3];
                        levelInfo.Unlocked[0] = false;
                        levelInfo.Unlocked[1] = false;
                        levelInfo.Unlocked[2] = false;
                    }
                }
            }

            // The first level is always unlocked
            LevelUserRecords firstLevel = GetLevelInfo(levels.GameLevels[0].Name);
            // Runs after the fill loop, so a record for the first level is always present and its
            // array has been sized where an existing record needed it.
            for (int t = 0; t < firstLevel.Unlocked.Length; t++)
            {
                firstLevel.Unlocked[t] = true;
            }
        }

        /// <summary>
        /// Loads all the information of the user
        /// </summary>
        public void LoadUserData()
        {
            // First try to load the options saved
            string optionsFilename = Path.Combine(SaveFolder, OptionsFilename);
            // A missing or unreadable file yields null and the defaults stay in place.
            OptionsInfo loadedOptions = GenericIO<OptionsInfo>.Load(optionsFilename);
            if (loadedOptions != null)
            {
                this.Options = loadedOptions;
            }

            string levelsFilename = Path.Combine(SaveFolder, LevelsInfoFilename);
            List<LevelUserRecords> loadedLevels = GenericIO<List<LevelUserRecords>>.Load(levelsFilename);
            if (loadedLevels != null)
            {
                // Loaded records may be stale or incomplete; CheckLevelInfo below brings them in
                // line with the current level list.
                LevelRecords = loadedLevels;
            }
            else
            {
                LevelRecords = new List<LevelUserRecords>();
            }

            // Now check the levels for each type of game and add new ones if necessary
            CheckLevelInfo();            
        }

        /// <summary>
        /// Saves the current user info to disk
        /// </summary>
        public void SaveUserData()
        {
            // Options and records are written to separate files; each save creates SaveFolder on
            // its own if needed.
            SaveOptions();
            SaveLevelRecords();
        }

        /// <summary>
        /// Saves the user options into disk
        /// </summary>
        public void SaveOptions()
        {
            string optionsFilename = System.IO.Path.Combine(SaveFolder, OptionsFilename);
            if (!Directory.Exists(SaveFolder))
            {
                Directory.CreateDirectory(SaveFolder);
            }

            GenericIO<OptionsInfo>.Save(Options, optionsFilename);
        }

        /// <summary>
        /// Saves into disk the level records with the normal format
        /// </summary>
        public void SaveLevelRecords()
        {
            string levelsFilename = System.IO.Path.Combine(SaveFolder, LevelsInfoFilename);
            if (!Directory.Exists(SaveFolder))
            {
                Directory.CreateDirectory(SaveFolder);
            }

            GenericIO<List<LevelUserRecords>>.Save(LevelRecords, levelsFilename);
        }        
    }
}
