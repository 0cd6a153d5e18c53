/*
 * Describes levels, enemies, help screens, player and character rendering settings, per-level
 * records, user options and the settings for one game session, and picks and plays background
 * music. Most classes are property bags whose constructors set defaults. Their Category and
 * Description attributes label them for a property-grid editor, and their TypeConverter attributes
 * make nested descriptors expandable or offer a dropdown of particle-system names. PlayerSetupInfo
 * reads and writes itself through GenericIO and falls back to defaults when loading yields
 * nothing. MusicSelector is a singleton: call Create, then LoadResources, before any play method.
 * OptionsInfo pushes music volume changes into it. Level and enemy descriptors are resolved by
 * name through manager singletons on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;


using Shared.Graphics;
using Shared.Particles;
using Shared.Input;
using Shared.Utils;
using Shared.GameStateMachine;
using Shared.ResourceManagement;

using SyrovioSetupInfo;

namespace SyrovioSetupInfo
{
    /// <summary>
    /// Information on progress of players in the game
    /// </summary>
    public class LevelUserRecords 
    {
        /// <summary>
        /// The name of the level
        /// </summary>
        public string LevelName
        {
            get;
            set;
        }

        /// <summary>
        /// Whether each game type is unlocked or not
        /// </summary>
        public bool[] Unlocked
        {
            // Indexed by game type as UnlockLevel maps them: 0 is normal, 1 is time trial and 2 is
            // coop.
            get;
            set;
        }

        /// <summary>
        /// Best score for normal game
        /// </summary>
        public int BestScoreNormal
        {
            get;
            set;
        }

        /// <summary>
        /// Rating for normal game
        /// </summary>
        public GameRating RatingNormal
        {
            get;
            set;
        }

        /// <summary>
        /// Best score for time trial
        /// </summary>
        public int BestScoreTimeTrial
        {
            get;
            set;
        }


        /// <summary>
        /// Rating for time trial
        /// </summary>
        public GameRating RatingTimeTrial
        {
            get;
            set;
        }

        /// <summary>
        /// Best score for coop game
        /// </summary>
        public int BestScoreCoop
        {
            get;
            set;
        }


        /// <summary>
        /// Rating for coop
        /// </summary>
        public GameRating RatingCoop
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public LevelUserRecords()
        {
            // Exactly three slots, one per game type that UnlockLevel handles, all false at first.
            // Every rating starts at D.
            Unlocked = new bool[3];
            RatingNormal = GameRating.D;
            RatingTimeTrial = GameRating.D;
            RatingCoop = GameRating.D;
        }

        /// <summary>
        /// Unlocks a level
        /// </summary>
        /// <param name="gameType">The game type to unlock</param>
        public void UnlockLevel(GameType gameType)
        {
            // Only sets flags and never clears them, so unlocking through this method is one-way.
            // A GameType other than the three listed matches no case and leaves the array
            // unchanged. Example: UnlockLevel(GameType.TimeTrial) sets Unlocked[1] and leaves
            // slots 0 and 2 as they were.
            switch(gameType)
            {
                case GameType.NormalGame:
                    Unlocked[0] = true;
                    break;
                case GameType.TimeTrial:
                    Unlocked[1] = true;
                    break;
                case GameType.CoopGame:
                    Unlocked[2] = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Information for the player's setup
    /// </summary>
    public class PlayerSetupInfo
    {
        /// <summary>
        /// The default filename for this class
        /// </summary>
        public const string PlayerSetupInfoDefaultFilename = "Content/PlayerSetupInfo.xml";

        /// <summary>
        /// The render information for the character
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("The render descriptor used to render the player")]
        public CharacterRenderDesc RenderDesc
        {
            // The constructor always creates one, so a new instance never has a null render
            // descriptor.
            get;
            set;
        }

        /// <summary>
        /// The type of input that the player will use
        /// </summary>
        [BrowsableAttribute(false)]
        public InputType InputType
        {
            // Browsable(false) hides this from the property grid, so it is not edited with the
            // other settings. The constructor does not set it, so it keeps the enum's default
            // value until assigned.
            get;
            set;
        }

        /// <summary>
        /// The player speed
        /// </summary>
        [CategoryAttribute("Logic"),
        DescriptionAttribute("The player speed in units/sec")]
        public float PlayerSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to allow undoing in the current level or not
        /// </summary>
        [CategoryAttribute("Logic"),
        DescriptionAttribute("If this variable is set to true then the game allows players to create threads both in the already filled area as well as the non-filled")]
        public bool AllowUndoing
        {
            get;
            set;
        }

        /// <summary>
        /// The time between the player is killed and respawned (from the moment of the "killed"  event)
        /// </summary>
        [CategoryAttribute("Logic"),
        DescriptionAttribute("The time that will pass since the player is killed and it's respawned (because he hasn't run out of lives)")]
        public float RespawnTimer
        {
            get;
            set;
        }

        /// <summary>
        /// Circle radius for collision detection (player against enemies)
        /// </summary>
        [CategoryAttribute("Logic")]
        [DescriptionAttribute("The radius of the collision circle for the player (for collision detection against enemies)")]
        public float CollisionCircleRadius
        {
            // The constructor does not set this, so a new instance has radius 0 until a loaded
            // file or a caller supplies one.
            get;
            set;
        }

        /// <summary>
        /// The force to apply to the graphical elements on the canvas when the player is close
        /// </summary>
        [CategoryAttribute("Canvas Influence"),
        DescriptionAttribute("The force to apply to the canvas graphics elements")]
        public float CanvasForce
        {
            // Together with CanvasForceRadius below, this controls how the player pushes the
            // canvas graphics. The constructor defaults are force 10 within radius 25.
            get;
            set;
        }

        /// <summary>
        /// The radius where to apply the body canvas force
        /// </summary>
        [CategoryAttribute("Canvas Influence"),
        DescriptionAttribute("The radius where to apply the canvas force")]
        public float CanvasForceRadius
        {
            get;
            set;
        }

        /// <summary>
        /// Response desc to apply when the area is cover (or the area will plit in 2 in case of a loop and the player has been on both sides)
        /// </summary>
        [CategoryAttribute("Events"),
        DescriptionAttribute("Response to the event of covering an area")]
        public CharacterEventResponseDesc AreaCoveredEventResponse
        {
            get;
            set;
        }

        /// <summary>
        /// Response description to apply when the player dies
        /// </summary>
        [CategoryAttribute("Events")]
        [DescriptionAttribute("Response to the event of dying (the player is killed)")]
        public CharacterEventResponseDesc KilledEventResponse
        {
            get;
            set;
        }

        /// <summary>
        /// Response description to apply when the player has been respawned
        /// </summary>
        [CategoryAttribute("Events"),
        DescriptionAttribute("Response to the event of being respawned (after the player is killed)")]
        public CharacterEventResponseDesc RespawnedEventResponse
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PlayerSetupInfo()
        {
            // These defaults are used whenever the file cannot be loaded: speed 180 units per
            // second, respawn after 3.0, canvas force 10 within radius 25, and undoing off. Each
            // event response gets its own object, so editing one never changes another.
            RenderDesc = new CharacterRenderDesc();
            PlayerSpeed = 180f;
            AllowUndoing = false;
            RespawnTimer = 3.0f;
            CanvasForce = 10.0f;
            CanvasForceRadius = 25.0f;
            AreaCoveredEventResponse = new CharacterEventResponseDesc();
            KilledEventResponse = new CharacterEventResponseDesc();
            RespawnedEventResponse = new CharacterEventResponseDesc();
        }

        /// <summary>
        /// Loads the player info from the default filename
        /// </summary>
        /// <returns>A validd PlayerSetupInfo object, with the info loaded</returns>
        public static PlayerSetupInfo LoadPlayerInfo()
        {
            // Delegates to the overload with the relative path Content/PlayerSetupInfo.xml.
            return LoadPlayerInfo(PlayerSetupInfoDefaultFilename);
        }

        /// <summary>
        /// Loads the player info from a filename, this function never returns null
        /// </summary>
        /// <param name="filename">The filename</param>
        /// <returns>A valid PlayerSetupInfo object even if the file fails to load</returns>
        public static PlayerSetupInfo LoadPlayerInfo(string filename)
        {
            // The empty Type array passes no extra types to GenericIO for the load.
            PlayerSetupInfo playerInfo = GenericIO<PlayerSetupInfo>.Load(filename, new Type[0]);
            
            // A null result is replaced by a fresh default instance, so this method never returns
            // null. Whenever loading yields nothing, callers get the constructor defaults.
            if(playerInfo == null)
            {
                playerInfo = new PlayerSetupInfo();
            }

            return playerInfo;
        }

        /// <summary>
        /// Saves the player setup info using the default filename
        /// </summary>
        /// <param name="setupInfo">The PlayerSetupInfo object</param>
        /// <returns>True if the object was saved, false otherwise</returns>
        public static bool SavePlayerInfo(PlayerSetupInfo setupInfo)
        {
            // Writes to the same default path that LoadPlayerInfo() reads, so a saved object is
            // what the next parameterless load returns.
            return SavePlayerInfo(setupInfo, PlayerSetupInfoDefaultFilename);
        }

        /// <summary>
        /// Saves the player setup info to a specific file
        /// </summary>
        /// <param name="setupInfo">The PlayerSetupInfo object</param>
        /// <returns>True if the object was saved, false otherwise</returns>
        public static bool SavePlayerInfo(PlayerSetupInfo setupInfo, string filename)
        {
            // The Save result is passed through unchanged. A false result is also logged with the
            // filename, so the failure is recorded even when the caller ignores the return value.
            bool success = GenericIO<PlayerSetupInfo>.Save(setupInfo, filename, new Type[0]);

            if (!success)
            {
                Log.WriteLine("Error saving Player Setup Info to file: " + filename);
            }

            return success;
        }
    }




    /// <summary>
    /// A static singleton class responsible for playing selecting and playing music
    /// for the "Light Fish" sense game
    /// </summary>
    public class MusicSelector
    {
        /// <summary>
        /// The type of music being played
        /// </summary>
        public enum MusicType
	    {
            /// <summary>
            /// Invalid is the state before any play method has run. PlayCurrentMusic and
            /// OnMediaStateChanged treat it the same as FrontendMusic.
            /// </summary>
            FrontendMusic,
            InGameMusic,
            Invalid
        }

        /// <summary>
        /// The chances that the song changes in-between games
        /// </summary>
        public const float ChancesOfChangingSongInBetweenGames = 0.33f;

        /// <summary>
        /// The singleton instance for the class
        /// </summary>
        private static MusicSelector instance = null;

        /// <summary>
        /// Songs for the frontend screens
        /// </summary>
        private List<Song> frontendSongs = new List<Song>();

        /// <summary>
        /// Songs for the actual levels
        /// </summary>
        private List<Song> inGameSongs = new List<Song>();

        /// <summary>
        /// The content manager to load shared resources
        /// </summary>
        private ContentManager content;

        /// <summary>
        /// To generate random numbers
        /// </summary>
        private Random rand = new Random();

        /// <summary>
        /// The music volume between 1 and 0 to use for the songs
        /// </summary>
        private float volume = 1.0f;

        /// <summary>
        /// The type of music we are playing currently
        /// </summary>
        private MusicType musicType = MusicType.Invalid;

        /// <summary>
        /// If we are changing the song
        /// </summary>
        private bool customSongChange = false;

        /// <summary>
        /// Private constructor
        /// </summary>
        private MusicSelector(ContentManager content)
        {
            // Only this private constructor builds an instance, and only Create calls it.
            // Subscribing to the static MediaPlayer.MediaStateChanged event keeps this instance
            // referenced by MediaPlayer until Destroy removes the handler.
            this.content = content;
            musicType = MusicType.Invalid;
            rand = new Random();

            MediaPlayer.MediaStateChanged += new EventHandler<EventArgs>(OnMediaStateChanged);
        }

        /// <summary>
        /// The singleton instance for this class
        /// </summary>
        public static MusicSelector Instance
        {
            get
            {
                // Null before Create and after Destroy. OptionsInfo.MusicVolume dereferences it,
                // so Create must come first.
                return instance;
            }
        }

        /// <summary>
        /// The list of frontend songs
        /// </summary>
        public ReadOnlyCollection<Song> FrontendSongs
        {
            get
            {
                // Each access wraps the live list in a new read-only view without copying it.
                // Songs added later by LoadResources therefore show up in views taken earlier. Do
                // not read this after UnloadResources, because the list is then null.
                return new ReadOnlyCollection<Song>(frontendSongs);
            }
        }

        /// <summary>
        /// The list of in-game songs
        /// </summary>
        public ReadOnlyCollection<Song> InGameSongs
        {
            get
            {
                // Same live read-only view as FrontendSongs, over the in-game list.
                return new ReadOnlyCollection<Song>(inGameSongs);
            }
        }

        /// <summary>
        /// The music volume between 0 and 1
        /// </summary>
        public float Volume
        {
            get
            {
                return volume;
            }
            set
            {
                // Stored for later plays and applied to MediaPlayer at once. PlaySongFromList
                // reapplies it after each Play. The expected range is 0 to 1. OptionsInfo converts
                // its 0-100 scale before setting it, so 50 becomes 0.5.
                volume = value;
                MediaPlayer.Volume = value;
            }
        }


        /// <summary>
        /// The type of music we are currently playing
        /// </summary>
        public MusicType CurrentMusicType
        {
            get
            {
                return musicType;
            }
        }

        /// <summary>
        /// Loads the resources for the selector (not specific to a level, just the backend songs)
        /// </summary>
        public void LoadResources()
        {
            //Load the frontend songs
            Song song = LoadSong("Music/LightFish_III");
            // A song is added only when LoadSong returns non-null, so a missing asset shrinks the
            // list instead of leaving a null entry. The frontend list gets LightFish_III alone.
            // The same asset name is loaded again below as one of the in-game songs, so it can
            // play in either mode.
            if (song != null)
            {
                frontendSongs.Add(song);
            }

            song = LoadSong("Music/LightFish_I");
            if (song != null)
            {
                inGameSongs.Add(song);
            }

            song = LoadSong("Music/LightFish_II");
            if (song != null)
            {
                inGameSongs.Add(song);
            }

            song = LoadSong("Music/LightFish_III");
            if (song != null)
            {
                inGameSongs.Add(song);
            }

            song = LoadSong("Music/LightFish_IV");
            if (song != null)
            {
                inGameSongs.Add(song);
            }

            song = LoadSong("Music/LightFish_V");
            if (song != null)
            {
                inGameSongs.Add(song);
            }

            song = LoadSong("Music/LightFish_VI");
            if (song != null)
            {
                inGameSongs.Add(song);
            }
        }

        /// <summary>
        /// Unloads the resources for the selector
        /// </summary>
        public void UnloadResources()
        {
            // Drops the songs, the random generator and the content manager by nulling the fields.
            // Afterwards the instance must not play or load again. Destroy calls this after
            // removing the media handler and then discards the singleton.
            frontendSongs.Clear();
            frontendSongs = null;

            inGameSongs.Clear();
            inGameSongs = null;

            rand = null;
            content = null;
        }

        /// <summary>
        /// Plays a short of frontend music
        /// </summary>
        public void PlayFrontendMusic()
        {
            // While frontend music is already the current type, nothing restarts, so repeated
            // calls do not cut the running song. The type is recorded before playing. Even when
            // playback is skipped because the game lacks control of the media player, later state
            // changes still follow the frontend list.
            if (musicType != MusicType.FrontendMusic)
            {
                musicType = MusicType.FrontendMusic;

                //Now we play a specific song
                PlaySongFromList(frontendSongs);
            }
        }

        /// <summary>
        /// Play the a song from the in-game music list
        /// </summary>
        public void PlayInGameMusic()
        {
            // Same guard as PlayFrontendMusic, for the in-game list. Switching from frontend to
            // in-game always starts a new random in-game song.
            if (musicType != MusicType.InGameMusic)
            {
                musicType = MusicType.InGameMusic;

                //Now we play a specific song
                PlaySongFromList(inGameSongs);
            }
        }

        /// <summary>
        /// Play the current song for the current set
        /// </summary>
        public void PlayCurrentMusic()
        {
            // Unlike the two methods above there is no guard, so this always stops the current
            // song and starts a new random one from the current set. Both FrontendMusic and
            // Invalid use the frontend list.
            if (musicType == MusicType.InGameMusic)
            {
                //Now we play a specific song
                PlaySongFromList(inGameSongs);
            }
            else
            {
                PlaySongFromList(frontendSongs);
            }
        }

        //Plays a song from a list. Note that they should all have the same format
        private void PlaySongFromList(List<Song> songs)
        {
            // When MediaPlayer.GameHasControl is false the user's own music is playing. Nothing is
            // stopped or started, and the flag below is left untouched.
            if (!MediaPlayer.GameHasControl)
            {
                return;
            }
            
            // Set for the whole stop-and-play sequence, so a Stopped state reported meanwhile is
            // not taken by OnMediaStateChanged as a song ending, which would start yet another
            // song. The catch block absorbs playback errors, so the flag is still cleared
            // afterwards, and an empty list skips straight to clearing it.
            customSongChange = true;
            if (songs.Count > 0)
            {
                try
                {
                    // Next(Count) returns 0 to Count-1. With all six in-game songs loaded, index 3
                    // picks LightFish_IV. The same song can be picked twice in a row.
                    int index = rand.Next(songs.Count);

                    // Repeat is off, so each song ends with a Stopped state, which drives
                    // OnMediaStateChanged to pick the next song. The stored volume is set again
                    // after Play so it applies to the new song.
                    MediaPlayer.IsRepeating = false;
                    MediaPlayer.Stop();
                    MediaPlayer.Play(songs[index]);
                    MediaPlayer.Volume = volume;
                }
                catch (Exception ex)
                {
                    // Playback errors are logged and absorbed, so a music failure does not stop
                    // the game.
                    Log.WriteLine("Error trying to play music:");
                    Log.WriteLine(ex.ToString());
                }

            }

            // Cleared on every path that got past the control check, so later natural song endings
            // are handled again.
            customSongChange = false;
        }

        private Song LoadSong(string filename)
        {
            Song song = null;
            try
            {
                // Requires a non-null content manager, so this only works between Create and
                // UnloadResources.
                song = content.Load<Song>(filename);
            }
            catch (Exception ex)
            {
                // Any load failure is logged and turned into null, which LoadResources treats as
                // skipping that song. The same message is written for in-game songs too.
                Log.WriteLine("Error loading frontend music (we just go on with no music):");
                Log.WriteLine(ex.ToString());
                song = null;
            }

            return song;
        }

        /// <summary>
        /// Initializes the singleton with a provided content manager
        /// </summary>
        /// <param name="content">The content manager</param>
        /// <returns>The instance for the MusicSelector class</returns>
        public static MusicSelector Create(ContentManager content)
        {
            // Only the first call creates the instance. Later calls return it unchanged and ignore
            // their content argument, so the first ContentManager is used for loading until
            // Destroy.
            if (instance == null)
            {
                instance = new MusicSelector(content);
            }

            return instance;
        }

        /// <summary>
        /// Destroys the singleton
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                // The handler is removed before unloading, so MediaPlayer no longer references or
                // calls the old instance.
                MediaPlayer.MediaStateChanged -= instance.OnMediaStateChanged;
                instance.UnloadResources();
            }

            // Reset on every path, so a later Create builds a fresh instance. With no instance
            // this only sets the field to null.
            instance = null;
        }

        /// <summary>
        /// Callback for when the media state changes
        /// </summary>
        public void OnMediaStateChanged(object sender, EventArgs args)
        {
            // Reacts only to a Stopped state the selector did not cause itself. With repeating
            // off, that means the song finished. It then starts another random song from the
            // current set, giving continuous shuffled playback. Invalid falls back to the frontend
            // list, as in PlayCurrentMusic.
            if (!customSongChange &&  MediaPlayer.State == MediaState.Stopped)
            {
                //Play the next song
                if (musicType == MusicType.InGameMusic)
                {
                    PlaySongFromList(inGameSongs);
                }
                else
                {
                    PlaySongFromList(frontendSongs);
                }
            }
        }

    }

    /// <summary>
    /// Setup information for the game
    /// </summary>
    public class GameSetupInfo
    {
        /// <summary>
        /// Upper bound for NumPlayers. The setter rejects anything above it.
        /// </summary>
        public const int MaxPlayers = 2;

        /// <summary>
        /// The graphics device
        /// </summary>
        public GraphicsDevice Graphics
        {
            get;
            set;
        }
        
        /// <summary>
        /// The content manager
        /// </summary>
        public ContentManager Content
        {
            get;
            set;
        }

        /// <summary>
        /// The user information
        /// </summary>
        public UserInfo User
        {
            get;
            set;
        }

        /// <summary>
        /// The drawer
        /// </summary>
        public DrawHelper Drawer
        {
            get;
            set;
        }

        /// <summary>
        /// Input manager
        /// </summary>
        public InputManager InputManager
        {
            get;
            set;
        }

        /// <summary>
        /// The Render target width we were provided with
        /// </summary>
        public int RenderTargetWidth
        {
            // Stored as given. Nothing here checks this size or RenderTargetHeight against
            // Graphics.
            get;
            set;
        }

        /// <summary>
        /// The render target height we were provided with
        /// </summary>
        public int RenderTargetHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Setup info for the player
        /// </summary>
        public PlayerSetupInfo PlayerSetupInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 1, so a new setup is single-player until NumPlayers accepts another value.
        /// </summary>
        private int numPlayers = 1;

        /// <summary>
        /// The number of players (between 0 and MaxPlayers only)
        /// </summary>
        public int NumPlayers
        {
            get
            {
                return numPlayers;
            }
            set
            {
                // Out-of-range values are dropped without error. Setting 3 or -1 keeps the
                // previous count, while 0, 1 and 2 are accepted.
                if (value >= 0 && value <= MaxPlayers)
                {
                    numPlayers = value;
                }
            }
        }

        /// <summary>
        /// The type of game we have picked up
        /// </summary>
        public GameType GameType
        {
            get;
            set;
        }

        /// <summary>
        /// The number of the level set to use
        /// </summary>
        public int LevelSet
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the level to play
        /// </summary>
        public string LevelName 
        {
            get;
            set;
        }


        /// <summary>
        /// The level description
        /// </summary>
        public virtual LevelDesc Level
        {
            get
            {
                // Looked up from LevelManager by LevelName on every read, so changing LevelName
                // changes the level returned. The setter discards its value, so assigning Level
                // has no effect. To choose a level, set LevelName.
                return LevelManager.Instance.GetLevel(LevelName);
            }
            set
            {

            }

        }

        /// <summary>
        /// The game finished info (Ok, Failed, Localed Completed, etc.)
        /// </summary>
        public GameFinishedInfo GameFinishedInfo
        {
            // The constructor creates the only instance. Outside code can change its contents but
            // can never replace it.
            get;
            private set;
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        public GameSetupInfo()
        {
            // LevelSet starts at 0. GameType, LevelName and the device, content, user, drawer and
            // input references stay unset until the caller fills them.
            PlayerSetupInfo = new PlayerSetupInfo();
            GameFinishedInfo = new GameFinishedInfo();
            LevelSet = 0;
        }
    }

    /// <summary>
    /// Class describing user options
    /// </summary>
    public class OptionsInfo
    {
        /// <summary>
        /// The volume for the music 0-100
        /// </summary>
        public float MusicVolume
        {
            get
            {
                return musicVolume;
            }
            set
            {
                musicVolume = value;
                // The stored value uses a 0-100 scale and is converted to MusicSelector's 0-1
                // scale: 50 gives 0.5 and 100 gives 1.0. The setter dereferences
                // MusicSelector.Instance, so MusicSelector.Create must run before any assignment.
                // The field initializer of 50 bypasses this setter, so it does not change the
                // player volume by itself.
                MusicSelector.Instance.Volume = musicVolume / 100.0f;
            }
        }

        /// <summary>
        /// The volume for fx 0-100
        /// </summary>
        public float FXVolume
        {
            get
            {
                return fxVolume;
            }
            set
            {
                // Only stored. Nothing in this class forwards it elsewhere.
                fxVolume = value;
            }
        }

        /// <summary>
        /// Amount of tips the user wants
        /// </summary>
        public TipsShowingOptions TipsShowing
        {
            get
            {
                return tipsShowing;
            }
            set
            {
                tipsShowing = value;
            }
        }

        /// <summary>
        /// The level of iteration (easy, medium, hard)
        /// </summary>
        public GameDifficulty Difficulty
        {
            get
            {
                return difficulty;
            }
            set
            {
                difficulty = value;
            }
        }

        /// <summary>
        /// Defaults are music at half volume, effects at full volume, tips shown while relevant and
        /// medium difficulty.
        /// </summary>
        private float musicVolume = 50f;

        private float fxVolume = 100f;

        /// <summary>
        /// How many tips to show
        /// </summary>
        private TipsShowingOptions tipsShowing = TipsShowingOptions.WhileRelevant;

        /// <summary>
        /// The game difficulty level
        /// </summary>
        private GameDifficulty difficulty = GameDifficulty.Medium;

        /// <summary>
        /// Constructor
        /// </summary>
        public OptionsInfo()
        {
        }
    }


    /// <summary>
    /// Converter that lets the level descriptors be expanded in a property grid
    /// </summary>
    public class LevelDescConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Answers true for the three descriptor types that carry this converter, so a property
            // grid treats them as convertible and expandable. Every other destination type gets
            // ExpandableObjectConverter's default answer.
            if(destinationType == typeof(LevelDesc) || destinationType == typeof(LevelHelpScreenDesc) || destinationType == typeof(EnemyInstance))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    }

    /// <summary>
    /// A descriptor for enemy instances
    /// </summary>
    [TypeConverter(typeof(LevelDescConverter))]
    [Description("Descriptor for Enemy Instances")]
    public class EnemyInstance
    {
        /// <summary>
        /// The name of the enemy (as referenced in an EnemyDesc object in the EnemyDescManager) -on the Content/EnemyList.xml file-
        /// </summary>
        public string EnemyName
        {
            // The only enemy identity that is serialized. It is the key EnemyDesc uses for its
            // lookup.
            get;
            set;
        }

        /// <summary>
        /// A reference to the enemy descriptor object this instance is an instance of
        /// </summary>
        [XmlIgnore]
        public virtual EnemyDesc EnemyDesc
        {
            get
            {
                // Resolved from EnemyDescManager on every read instead of being stored. XmlIgnore
                // keeps it out of the XML, so saved levels hold only the name, and the result
                // always reflects the manager's current descriptors.
                return EnemyDescManager.Instance.GetEnemy(EnemyName);
            }
        }

        /// <summary>
        /// The initial position for this enemy
        /// </summary>
        public Vector2 InitialPos
        {
            get;
            set;
        }

        /// <summary>
        /// The initial direction for this enemy
        /// </summary>
        public Vector2 InitialDir
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Game level helpscreen GUI descriptor
    /// </summary>
    [TypeConverter(typeof(LevelDescConverter))]
    [Description("Level Help Screen Descriptor")]
    public class LevelHelpScreenDesc
    {
        /// <summary>
        /// Whether to show a help screen or not
        /// </summary>
        [CategoryAttribute("General"),
        DescriptionAttribute("Whether to actually show a help screen at the start of the level or not")]
        public bool ShowHelpScreen
        {
            get;
            set;
        }

        /// <summary>
        /// The image that will show the help screen
        /// </summary>
        [CategoryAttribute("General"),
        DescriptionAttribute("The image that will show the help screen")]
        public TextureFilename Image
        {
            get;
            set;
        }

        /// <summary>
        /// Line 1 text
        /// </summary>
        [CategoryAttribute("Text"),
        DescriptionAttribute("Line 1 in the text description under the image (on the screen)")]
        public string Line1
        {
            get;
            set;
        }
	
        /// <summary>
        /// Line 2 text
        /// </summary>
        [CategoryAttribute("Text"),
        DescriptionAttribute("Line 2 in the text description under the image (on the screen)")]
        public string Line2
        {
            get;
            set;
        }
	
        /// <summary>
        /// Line 3 text
        /// </summary>
        [CategoryAttribute("Text"),
        DescriptionAttribute("Line 3 in the text description under the image (on the screen)")]
        public string Line3
        {
            get;
            set;
        }

        /// <summary>
        /// Line 4 text
        /// </summary>
        [CategoryAttribute("Text"),
        DescriptionAttribute("Line 4 in the text description under the image (on the screen)")]
        public string Line4
        {
            get;
            set;
        }

        /// <summary>
        /// Line 5 text
        /// </summary>
        [CategoryAttribute("Text"),
        DescriptionAttribute("Line 5 in the text description under the image (on the screen)")]
        public string Line5
        {
            get;
            set;
        }
	
        /// <summary>
        /// The constructor
        /// </summary>
        public LevelHelpScreenDesc()
        {
            // The help screen is off by default. The five text lines start as empty strings rather
            // than null, so readers can use them without null checks. Image gets its own fresh
            // TextureFilename.
            ShowHelpScreen = false;
            Image = new TextureFilename();
            Line1 = "";
            Line2 = "";
            Line3 = "";
            Line4 = "";
            Line5 = "";
        }
    }


    /// <summary>
    /// Describes a level in the game
    /// </summary>
    [TypeConverter(typeof(LevelDescConverter))]
    [Description("Level Descriptor")]
    public class LevelDesc
    {
        /// <summary>
        /// The name of this level (it will be displayed on the gui)
        /// </summary>
        [CategoryAttribute("General"),
        DescriptionAttribute("The name of the level")]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// The level position on the frontend, negative means it's not used at all and zero or more means it's used at that position
        /// </summary>
        [CategoryAttribute("General"),
        DescriptionAttribute("The position where to present this level in the front end. If negative this level doesn't belong to the game (like test levels)")]
        public int LevelPosition
        {
            // Negative values mark levels left out of the frontend. The constructor uses 0, so a
            // new level counts as used, at position 0.
            get;
            set;
        }

        /// <summary>
        /// The filename for the frontend image
        /// </summary>
        [CategoryAttribute("General"),
        DescriptionAttribute("The filename of the image to use for the level in the frontend")]
        public string FrontendImageFilename
        {
            get;
            set;
        }

        /// <summary>
        /// The actual image for the frontend
        /// </summary>
        [BrowsableAttribute(false),
        XmlIgnore]
        public Texture2D FrontendImage
        {
            // Runtime-only texture. XmlIgnore keeps it out of saved files and Browsable(false)
            // keeps it out of the editor. The constructor never sets it, so it is null until
            // something assigns it, for example from FrontendImageFilename.
            get;
            set;
        }

        /// <summary>
        /// The width of the canvas
        /// </summary>
        [CategoryAttribute("Size"),
        DescriptionAttribute("The width of the canvas")]
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// The height of the canvas
        /// </summary>
        [CategoryAttribute("Size"),
        DescriptionAttribute("The height of the canvas")]
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// Enemy list in this level
        /// </summary>
        [CategoryAttribute("Logic"),
        DescriptionAttribute("The list of enemies in the level")]
        public List<EnemyInstance> Enemies
        {
            get;
            set;
        }

        /// <summary>
        /// The point where the player starts
        /// </summary>
        [CategoryAttribute("Logic"),
        DescriptionAttribute("The point where the player starts (or where it will start looking for the nearest poitn on the canvas web)")]
        public Vector2 PlayerStartingPoint
        {
            get;
            set;
        }

        /// <summary>
        /// The percentage of the field to cover to finish the level
        /// </summary>
        [CategoryAttribute("Logic"),
        DescriptionAttribute("The percetange of the level that needs to get covered for the level to finish")]
        public float PercentageCoveredToFinish
        {
            get;
            set;
        }

        /// <summary>
        /// The percentage to cover to spawn a power up
        /// </summary>
        [CategoryAttribute("Logic"),
        DescriptionAttribute("The percetange of the level that needs to get covered to spawn a power-up")]
        public float PercentageCoveredToSpawnPowerUp
        {
            get;
            set;
        }

        /// <summary>
        /// How often a drop falls onto the canvas (in seconds)
        /// </summary>
        [CategoryAttribute("Background"),
        DescriptionAttribute("How often does a \"drop\" fall onto the canvas (in secs)")]
        public float DropFrequency
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to show the drops outside the covered area (those also count to shift the area)
        /// </summary>
        [CategoryAttribute("Background"),
        DescriptionAttribute("Whether to show the drops that fall outside the covered area")]
        public bool ShowDropsOutsideCoveredArea
        {
            get;
            set;
        }

        /// <summary>
        /// The event description to use when we generate a drop
        /// </summary>
        [CategoryAttribute("Background"),
        DescriptionAttribute("Response to apply to the drops that are generated every X seconds")]
        public CharacterEventResponseDesc DropEventDesc
        {
            // The constructor always creates one, so drops have a response object even when a file
            // omits it.
            get;
            set;
        }

        /// <summary>
        /// The particle system name
        /// </summary>
        [CategoryAttribute("Render")]
        [DescriptionAttribute("The name of the pond particle system for the level")]
        public string PondName
        {
            get;
            set;
        }

        /// <summary>
        /// The particle system name for the matrix effect
        /// </summary>
        [CategoryAttribute("Render")]
        [DescriptionAttribute("The name of the matrix effects system for the level")]
        public string MatrixName
        {
            get;
            set;
        }

        /// <summary>
        /// The camera zoom to use for this level
        /// </summary>
        [CategoryAttribute("Render")]
        [DescriptionAttribute("The name of the matrix effects system for the level")]
        public float CameraZoom
        {
            get;
            set;
        }

        /// <summary>
        /// The color at the top of the background
        /// </summary>
        [CategoryAttribute("Render")]
        [DescriptionAttribute("The color for the top of the background texture")]
        public Color BackgroundColorTop
        {
            get;
            set;
        }

        /// <summary>
        /// The color at the bottom of the background
        /// </summary>
        [CategoryAttribute("Render")]
        [DescriptionAttribute("The color for the bottom of the background texture")]
        public Color BackgroundColorBottom
        {
            get;
            set;
        }

        /// <summary>
        /// The mask for the background
        /// </summary>
        [CategoryAttribute("Render")]
        [DescriptionAttribute("The mask to apply to the uncovered area. The alpha part determines it's weight")]
        public Color UncoveredAreaMask
        {
            get;
            set;
        }

        /// <summary>
        /// The color for the background of the whole level
        /// </summary>
        [CategoryAttribute("Render")]
        [DescriptionAttribute("The main background color for the scene. The one that will be behind the canvas")]
        public Color BackgroundColor
        {
            get;
            set;
        }

        /// <summary>
        /// The help screen descriptor
        /// </summary>
        [CategoryAttribute("Help Screen"),
        DescriptionAttribute("Info on the help screen that may appear at the start of the level")]
        public LevelHelpScreenDesc HelpScreenDesc
        {
            get;
            set;
        }

        /// <summary>
        /// The time to use for stars completion
        /// </summary>
        [CategoryAttribute("Scoring")]
        [DescriptionAttribute("The target time (in seconds) for the level")]
        public int TargetTime
        {
            get;
            set;
        }


        /// <summary>
        /// The score to get C star
        /// </summary>
        [CategoryAttribute("Scoring")]
        [DescriptionAttribute("The target score for the level for a C score")]
        public int TargetScoreC
        {
            get;
            set;
        }
	
        /// <summary>
        /// The score to get B star
        /// </summary>
        [CategoryAttribute("Scoring")]
        [DescriptionAttribute("The target score for the level for a B score")]
        public int TargetScoreB
        {
            get;
            set;
        }
	
        /// <summary>
        /// The score to get A star
        /// </summary>
        [CategoryAttribute("Scoring")]
        [DescriptionAttribute("The target score for the level for a A score")]
        public int TargetScoreA
        {
            get;
            set;
        }
	
        /// <summary>
        /// Constructor
        /// </summary>
        public LevelDesc()
        {
            Name = "";
            LevelPosition = 0;

            // The default canvas is 1000 wide by 560 high.
            Width = 1000;
            Height = 560;

            // The enemy list starts empty rather than null, so callers can add to it directly.
            Enemies = new List<EnemyInstance>();

            PlayerStartingPoint = new Vector2(0f, -240.0f);
            // Coverage thresholds are written as fractions: 0.75 means three quarters of the field
            // finishes the level, and 0.15 spawns a power-up. A drop falls every 1.5 seconds by
            // default and is hidden outside the covered area.
            PercentageCoveredToFinish = 0.75f;
            PercentageCoveredToSpawnPowerUp = 0.15f;
            DropFrequency = 1.5f;
            ShowDropsOutsideCoveredArea = false;
            DropEventDesc = new CharacterEventResponseDesc();

            // Empty names mean no pond or matrix particle system is chosen, and zoom 1.0 leaves
            // the camera unscaled. The float Color constructors take components from 0 to 1 with
            // alpha 1. The exception is UncoveredAreaMask, whose fourth value of 0.5 is its alpha,
            // the weight of the mask.
            PondName = "";
            MatrixName = "";
            CameraZoom = 1.0f;
            BackgroundColorTop = new Color(0.0f, 0.15f, 0f);
            BackgroundColorBottom = new Color(0.1f, 0.4f, 0.3f);
            UncoveredAreaMask = new Color(0f, 0f, 0.15f, 0.5f);
            BackgroundColor = new Color(0f, 0.05f, 0.275f);

            // Its own help screen descriptor, disabled by default, so each level can turn it on
            // independently.
            HelpScreenDesc = new LevelHelpScreenDesc();

            // Score thresholds rise from C to A: 20,000, 50,000 and 100,000. The target time is
            // 120 seconds.
            TargetTime = 120;
            TargetScoreC = 20 * 1000;
            TargetScoreB = 50 * 1000;
            TargetScoreA = 100 * 1000;
        }
    }


    /// <summary>
    /// Gives a property grid a fixed dropdown of particle system names from
    /// ParticleSystemDescManager, with an empty entry first meaning no system.
    /// </summary>
    public class ParticleSystemNameConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (ParticleSystemDescManager.Instance == null)
            {
                // Before the manager exists, the empty name is the only choice offered.
                return new StandardValuesCollection(new string[] { "" });
            }

            // Capacity is the system count plus one for the leading empty entry. Names follow in
            // the manager's order, and duplicates are not removed.
            List<string> particleSystems = new List<string>(ParticleSystemDescManager.Instance.NumParticleSystems+1);
            particleSystems.Add("");
            foreach (ParticleSystemDesc ps in ParticleSystemDescManager.Instance.ParticleSystems)
            {
                particleSystems.Add(ps.Name);
            }

            return new StandardValuesCollection(particleSystems);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive standard values mean the grid accepts only listed names, so a name unknown
            // to the manager cannot be typed in.
            return true;
        }
    }

   


    /// <summary>
    /// A character part particle system name and transform
    /// </summary>
    public class CharacterParticleSystemDesc
    {
        /// <summary>
        /// The particle system name
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("The name of the particle system used"),
        TypeConverter(typeof(ParticleSystemNameConverter))]
        public string ParticleSystemName
        {
            get;
            set;
        }

        /// <summary>
        /// The color to use for tinting the particle system sprites
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("The color to use for tinting the particles")]
        public Color Tint
        {
            get;
            set;
        }

        /// <summary>
        /// The level of detail
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("The level of detail of this particle system. That may be used for different purposes, but in general a high level of detail means that it won't be rendered in some machines. In LightFish 0 is Low, 1 Medium and 2 High, any other number doesn't make any sense")]
        public int LevelOfDetail
        {
            get;
            set;
        }

        /// <summary>
        /// The local translation relative to the parent
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("The local translation relative to the parent")]
        public Vector3 Offset
        {
            get;
            set;
        }

        /// <summary>
        /// The local rotation relative to the parent in the plane XY
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("The local rotation relative to the parent in the plane XY (in degrees)")]
        public float Rotation
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to keep the system attached or not to the player
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("Whether to keep the system attached to the parent or just stay where it started")]
        public bool AttachToPlayer
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to use the character's velocity in the emitter or not
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("Whether to use the character's velocity in the emitter or not (very useful for particle systems attached to something)")]
        public bool UseCharacterVelocity
        {
            get;
            set;
        }

        /// <summary>
        /// Basic class constructor
        /// </summary>
        public CharacterParticleSystemDesc()
        {
            // Defaults are no particle system, a white tint, level of detail 0, no offset or
            // rotation, attached to the player, and not using the character's velocity.
            ParticleSystemName = "";
            Tint = Color.White;
            LevelOfDetail = 0;
            Offset = new Vector3(0f, 0f, 0f);
            Rotation = 0f;
            AttachToPlayer = true;
            UseCharacterVelocity = false;
        }
    }


    /// <summary>
    /// Animation descriptor for character body parts
    /// </summary>
    [Description("Character Part Animation Descriptor")]
    [TypeConverter(typeof(CharacterRenderDescConverter))]
    public class CharacterPartAnimationDesc
    {
        /// <summary>
        /// Animation type for this part
        /// </summary>
        [CategoryAttribute("General"),
        DescriptionAttribute("The type of animation to use for this part")]
        public CharacterPartAnimationType AnimationType
        {
            get;
            set;
        }

        /// <summary>
        /// Rotation frequency in degrees per second
        /// </summary>
        [CategoryAttribute("Constant Rotation"),
        DescriptionAttribute("The frequency: how many degrees are rotated each second")]
        public float ConstantRotationFrequency
        {
            get;
            set;
        }

        /// <summary>
        /// Maximum rotation angle around the axis (from current to -angle, -angle to angle, angle to current)
        /// </summary>
        [CategoryAttribute("Sin Oscilation"),
        DescriptionAttribute("The maximum angle to oscilate (in degrees)")]
        public float SinOscilationMaxAngle
        {
            get;
            set;
        }

        /// <summary>
        /// Period of the entire rotation (from the current angle through all other angles until the current angle again)
        /// </summary>
        [CategoryAttribute("Sin Oscilation"),
        DescriptionAttribute("The period (in seconds) for a whole oscilation (center-left-right-center)")]
        public float SinOscilationPeriod
        {
            get;
            set;
        }

        /// <summary>
        /// The axis of rotation
        /// </summary>
        [CategoryAttribute("Sin Oscilation"),
        DescriptionAttribute("The axis around which the oscilation happens")]
        public Vector3 SinOscilationAxis
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CharacterPartAnimationDesc()
        {
            // Animation is off by default. The other values take effect once another type is
            // chosen: 90 degrees per second, so a full turn takes 4 seconds, and a 15-degree swing
            // around the X axis taking 2 seconds per full cycle.
            AnimationType = CharacterPartAnimationType.None;
            ConstantRotationFrequency = 90f;
            SinOscilationMaxAngle = 15f;
            SinOscilationPeriod = 2.0f;
            SinOscilationAxis = new Vector3(1f, 0f, 0f);
        }
    }


    /// <summary>
    /// Description class for character's tentacles (bone chain)
    /// </summary>
    public class CharacterTentacleDesc
    {
        /// <summary>
        /// The initial position of the first tentacle bone (relative to the parent bone)
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("The local position based on the parent bone")]
        public Vector3 LocalPosition
        {
            get;
            set;
        }

        /// <summary>
        /// The initial direction for the bone chain
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("The initial direction of the tentacle local to the parent bone")]
        public Vector3 InitialDirection
        {
            get;
            set;
        }

        /// <summary>
        /// The maximum value for velocity damping applied to each bone of the tentacle
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("The maximum damping used on the bones of the tentacle")]
        public float MaxTentacleVelDamping
        {
            get;
            set;
        }

        /// <summary>
        /// The number of bones in this tentacle
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("The number of bones used in the tentacle")]
        public int NumBones
        {
            get;
            set;
        }

        /// <summary>
        /// The distance between bones
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("The distance between different bones")]
        public float BoneDistance
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to use a constant distance between bones or to add the width+bonedistance -sprites width-
        /// </summary>
        [CategoryAttribute("Position"),
        DescriptionAttribute("Whether it uses a constant distance between bones or a distance equals to the width of the bone + the given BoneDistance")]
        public bool UseConstantDistance
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to render the bone as spline or each bone in individual sprites
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("Whether to render the tentacle as a spline or each bone as an independent sprite")]
        public bool RenderAsSpline
        {
            get;
            set;
        }
        
        /// <summary>
        /// The initial width used for the spline
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("The width in the first bone of the tentacle")]
        public float InitialWidth
        {
            get;
            set;
        }

        /// <summary>
        /// The final width used for the spline (after interpolation)
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("The width in the last bone of the tentacle")]
        public float FinalWidth
        {
            get;
            set;
        }

        /// <summary>
        /// The scale used for the last bone (if using sprites)
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("The size of the sprite used for the last bone (if rendered)")]
        public Vector2 LastBoneSpriteSize
        {
            get;
            set;
        }

        /// <summary>
        /// The filename of the sprite for the tentacle
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("The texture used in the tentacle")]
        public TextureFilename Texture
        {
            get;
            set;
        }

        /// <summary>
        /// The texture for the last bone
        /// </summary>
        [CategoryAttribute("Render"),
        DescriptionAttribute("If this is set to a valid texture it will render an sprite on the last bone (on top of the normal render)")]
        public TextureFilename LastBoneTexture
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CharacterTentacleDesc()
        {
            // The default tentacle starts at the parent bone's origin and points along negative Y.
            // It has 5 bones 5 units apart with constant spacing, so the four gaps span 20 units
            // from the first to the last bone. Velocity damping is at most 0.5.
            LocalPosition = new Vector3(0f, 0f, 0f);
            InitialDirection = new Vector3(0f, -1f, 0f);
            MaxTentacleVelDamping = 0.5f;
            NumBones = 5;
            BoneDistance = 5.0f;
            UseConstantDistance = true;

            // Rendered as a spline that tapers from width 3 at the first bone to 1 at the last.
            // The 16 by 16 sprite size applies only when a last-bone sprite is drawn.
            RenderAsSpline = true;
            InitialWidth = 3.0f;
            FinalWidth = 1.0f;
            LastBoneSpriteSize = new Vector2(16f, 16f);

            // Empty strings are assigned to TextureFilename through its conversion from string,
            // leaving both textures unset. An empty LastBoneTexture is not a valid texture, so no
            // extra sprite is drawn on the last bone.
            Texture = "";
            LastBoneTexture = "";
        }
    }
}
