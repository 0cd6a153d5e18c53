using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Graphics;
using MelvoTor;
using Shared.GameStateMachine;
using Shared.Graphics;
using SyrovioSetupInfo;

namespace Syrovio
{
    /// <summary>
    /// The level's canvas: the matrix over the level's size and the wave systems, drawn into the
    /// final render target and presented on the back buffer. It plays the in-game music.
    /// </summary>
    public class CanvasState : SyrovioBaseState
    {
        #region Attributes

        private bool active;

        private bool contentReady;

        private LevelDesc level;

        private MatrixFX matrix;

        private WaveSystemManager waveSystems;

        private BaseCamera camera;

        #endregion

        #region Properties

        public override bool Active { get { return active; } }

        /// <summary>
        /// This state never ends on its own; it runs until the machine changes state.
        /// </summary>
        public override bool StateFinished { get { return false; } }

        public override bool ContentReady { get { return contentReady; } }

        #endregion

        public CanvasState(GameSetupInfo setupInfo)
        {
            SetupInfo = setupInfo;
        }

        #region IGameState

        public override void LoadContent(ILoadingProgressMgr loadingProgressMgr)
        {
            SpriteBatch = new SpriteBatch(Graphics);
            contentReady = true;
            NestedLoadingProgressMgr.ReportPercentage(loadingProgressMgr, 100);
        }

        public override void UnloadContent()
        {
            DestroyRenderTargets();
            contentReady = false;
        }

        /// <summary>
        /// The canvas is centred on the origin; the camera shows the native 1280x720 view of it,
        /// scaled by the level's zoom.
        /// </summary>
        public override void Activate(ILoadingProgressMgr loadingProgressMgr)
        {
            level = SetupInfo.Level;

            CanvasInfo canvas = new CanvasInfo();
            canvas.Width = level.Width;
            canvas.Height = level.Height;
            // Half the size on the negative side centres the canvas on the origin. For example, a
            // width of 2000 gives Left -1000.
            canvas.Left = -0.5f * level.Width;
            canvas.Top = -0.5f * level.Height;
            matrix = new MatrixFX(Graphics, Content, canvas, new MatrixDesc());

            // For example, a zoom of 2 gives a half width of 0.5 * 1280 / 2 = 320, so 640 world
            // units are shown across.
            float halfWidth = 0.5f * GameConstants.NativeGameWidth / level.CameraZoom;
            float halfHeight = 0.5f * GameConstants.NativeGameHeight / level.CameraZoom;
            camera = new BaseCamera();
            // Bottom is +halfHeight and top is -halfHeight, so Y grows downward on screen and the
            // canvas Top is at the top. Geometry at Z 0 falls inside the 0 to 1 depth range.
            camera.Projection = Matrix.CreateOrthographicOffCenter(-halfWidth, halfWidth, halfHeight, -halfHeight, 0, 1);
            // The waves share this camera so they line up with the matrix.
            waveSystems = new WaveSystemManager(Graphics, Content, camera);

            CreateFinalRenderTarget();
            MusicSelector.Instance.PlayInGameMusic();
            active = true;
            NestedLoadingProgressMgr.ReportPercentage(loadingProgressMgr, 100);
        }

        public override void Deactivate(ILoadingProgressMgr loadingProgressMgr)
        {
            DestroyRenderTargets();
            waveSystems.UnloadContent();
            // Activate always builds a new matrix from the level current at that time.
            matrix = null;
            active = false;
        }

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            matrix.Update(elapsed);
            waveSystems.Update(elapsed);
            LeaderboardsManager.Instance.Update(elapsed);
        }

        public override void Render(float timeElapsedInSecs)
        {
            // Clearing here, inside the final render target, gives each frame the level
            // background.
            Graphics.SetRenderTarget(finalRenderTarget);
            Graphics.Clear(level.BackgroundColor);
            matrix.Render(camera);
            // Drawn after the matrix, so the waves appear on top of it.
            waveSystems.Render(timeElapsedInSecs);
            Graphics.SetRenderTarget(null);

            PresentFinalRenderTarget();
        }

        #endregion
    }
}
