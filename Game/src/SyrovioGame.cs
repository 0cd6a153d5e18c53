using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Graphics;
using MelvoTor;
using Shared.GameStateMachine;
using Shared.Graphics;
using Shared.Input;
using Shared.LiveParamsEditor;
using Shared.Particles;
using Shared.ResourceManagement;
using Shared.Utils;
using SyrovioSetupInfo;

namespace Syrovio
{
    /// <summary>
    /// The game: it creates the managers and loads the shipped content in the order the parts
    /// need, runs the canvas screen through the state machine, and opens the live editor beside
    /// itself. Closing the live editor ends the game.
    /// </summary>
    public class SyrovioGame : Game
    {
        #region Attributes

        protected GameSetupInfo setupInfo;

        protected GameStateMachine stateMachine;

        #endregion

        #region Initialization

        protected override void Initialize()
        {
            // Loaded first because the back buffer size is read from these settings.
            GraphicsSettings.LoadGraphicsSettings();
            GraphicsDevice.PresentationParameters.BackBufferWidth = GraphicsSettings.ScreenResolutionX;
            GraphicsDevice.PresentationParameters.BackBufferHeight = GraphicsSettings.ScreenResolutionY;

            // Set before LoadContent, which loads everything through this root.
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            // Descriptors that hold texture and sound names check them against these managers.
            TexturesManager.Create(Content);
            TexturesManager.Instance.LoadTextures("");
            SoundFXManager.Create(Content);
            SoundFXManager.Instance.LoadSounds("");
            Log.WriteLine("Loaded " + TexturesManager.Instance.TextureNames.Count + " textures and " +
                SoundFXManager.Instance.SoundFXNames.Count + " sound effects");

            // The options' music volume reaches the selector, so it exists before the user data.
            MusicSelector.Create(Content).LoadResources();

            EnemyDescManager.Create();
            EnemyDescManager.Instance.LoadEnemyDescs();
            LevelManager.Create();
            LevelManager.Instance.LoadLevels();
            LevelManager.Instance.LoadLevelImages(Content);
            ParticleSystemDescManager.Create();
            ParticleSystemDescManager.Instance.LoadParticleSystemDescs();
            Log.WriteLine("Loaded " + LevelManager.Instance.TotalLevels + " levels (" + LevelManager.Instance.TotalGameLevels +
                " in the game), " + EnemyDescManager.Instance.NumEnemies + " enemies and " +
                ParticleSystemDescManager.Instance.NumParticleSystems + " particle systems");

            // Built after the managers, because the level name is read from LevelManager.
            setupInfo = new GameSetupInfo();
            setupInfo.Graphics = GraphicsDevice;
            setupInfo.Content = Content;
            setupInfo.Drawer = new DrawHelper(GraphicsDevice);
            setupInfo.InputManager = new InputManager();
            // The scene always renders at the native 1280x720, whatever the screen resolution, and
            // is then presented on the back buffer.
            setupInfo.RenderTargetWidth = GameConstants.NativeGameWidth;
            setupInfo.RenderTargetHeight = GameConstants.NativeGameHeight;
            setupInfo.PlayerSetupInfo = PlayerSetupInfo.LoadPlayerInfo();
            setupInfo.User = new UserInfo(InputType.Keyboard);
            setupInfo.User.LoadUserData();
            // Play starts on the first game level.
            setupInfo.LevelName = LevelManager.Instance.GetGameLevel(0).Name;
            Log.WriteLine("Loaded the player setup and the user data of " + setupInfo.User.SaveFolder);

            // Created before the state machine runs, because CanvasState.Update updates the
            // leaderboards every frame.
            LeaderboardsManager.Create();
            // The result is only logged; the game continues even when it is not 1.
            Log.WriteLine("Steam initialised: " + (SteamAPI.InitSteamAPI() == 1));

            CanvasState canvas = new CanvasState(setupInfo);
            stateMachine = new GameStateMachine();
            stateMachine.AddState(canvas);
            NestedLoadingProgressMgr progress = new NestedLoadingProgressMgr();
            // Every state loads its content before the canvas is activated.
            stateMachine.LoadContent(progress);
            // Activate reads the level from setupInfo, so this comes after setupInfo and the
            // managers are ready.
            stateMachine.ChangeState(canvas, progress);
            Log.WriteLine("State changed to " + stateMachine.ActiveState.GetType().Name);

            OpenLiveEditor();
        }

        /// <summary>
        /// Registers the player setup, the level being played and the first enemy, each logging
        /// its changes, and shows the editor.
        /// </summary>
        private void OpenLiveEditor()
        {
            LiveEditorInGameManager editor = LiveEditorInGameManager.Instance;
            RegisterWithLog(editor, "Player Setup", setupInfo.PlayerSetupInfo);
            LevelDesc level = setupInfo.Level;
            RegisterWithLog(editor, "Level " + level.Name, level);
            // At least one enemy must be loaded for this lookup.
            EnemyDesc enemy = EnemyDescManager.Instance.GetEnemy(0);
            RegisterWithLog(editor, "Enemy " + enemy.Name, enemy);

            editor.ShowForm();
            // Closing the editor window exits the game.
            editor.Form.FormClosed += delegate(object sender, FormClosedEventArgs e) { Exit(); };
            Log.WriteLine("Live editor opened with " + editor.NumRegisteredObjects + " objects");
        }

        private static void RegisterWithLog(LiveEditorInGameManager editor, string name, object obj)
        {
            // Each delegate captures its own name, so the log line names the object that changed.
            editor.RegisterObject(name, obj, delegate(object changed) { Log.WriteLine("Live editor changed " + name); });
        }

        protected override void UnloadContent()
        {
            // The states unload first, while the managers they use still exist.
            stateMachine.UnloadContent();

            LiveEditorInGameManager.Destroy();
            LeaderboardsManager.Destroy();
            SteamAPI.ShutDownSteamAPI();
            MusicSelector.Destroy();
            ParticleSystemDescManager.Destroy();
            LevelManager.Destroy();
            EnemyDescManager.Destroy();
            SoundFXManager.Destroy();
            // Textures and sounds go last, after everything that was checked against them.
            TexturesManager.Destroy();
        }

        #endregion

        #region Game loop

        protected override void Update(GameTime gameTime)
        {
            stateMachine.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            stateMachine.Render((float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        #endregion
    }
}
