/*
 * Abstract base for game states that implements IGameState. Content, graphics, input, drawing and
 * the current user are all read through a GameSetupInfo that must be assigned via SetupInfo first.
 * Derived states supply loading and unloading, activation and deactivation with a progress
 * manager, per-frame updates and rendering. Helpers let a state draw into an off-screen target at
 * the native game size, then scale it onto the back buffer with its aspect ratio kept and dispose
 * of it afterwards. SpriteBatch must be set by the derived state before presenting.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Shared.GameStateMachine;
using Shared.Graphics;
using Shared.Input;

namespace SyrovioSetupInfo
{
    public abstract class SyrovioBaseState : IGameState
    {
        #region Attributes

        protected RenderTarget2D finalRenderTarget;

        protected GameSetupInfo setupInfo;

        #endregion
        #region Properties

        public abstract bool Active { get; }

        public abstract bool StateFinished { get; }

        public abstract bool ContentReady { get; }

        public virtual GameSetupInfo SetupInfo
        {
            get { return setupInfo; }
            set { setupInfo = value; }
        }

        /// <summary>
        /// These read through setupInfo on every access, so they throw NullReferenceException while
        /// SetupInfo is unassigned.
        /// </summary>
        public virtual ContentManager Content
        {
            get { return setupInfo.Content; }
        }

        public virtual GraphicsDevice Graphics
        {
            get { return setupInfo.Graphics; }
        }

        public virtual InputManager InputManager
        {
            get { return setupInfo.InputManager; }
        }

        public virtual DrawHelper Drawer
        {
            get { return setupInfo.Drawer; }
        }

        public virtual UserInfo User
        {
            get { return setupInfo.User; }
            // Writes into the GameSetupInfo rather than this state, so anything else holding that
            // object sees the new user.
            protected set { setupInfo.User = value; }
        }

        public virtual SpriteBatch SpriteBatch
        {
            get;
            protected set;
        }

        #endregion
        #region Abstract methods

        public abstract void LoadContent(ILoadingProgressMgr loadingProgressMgr);

        public abstract void UnloadContent();

        public abstract void Activate(ILoadingProgressMgr loadingProgressMgr);

        public abstract void Deactivate(ILoadingProgressMgr loadingProgressMgr);

        public abstract void Update(GameTime gameTime);

        public abstract void Render(float timeElapsedInSecs);

        #endregion

        #region Protected methods

        /// <summary>
        /// Size comes from GameConstants, not the window. It uses the back buffer's colour format
        /// and a depth buffer with 24 depth bits and 8 stencil bits.
        /// </summary>
        protected virtual void CreateFinalRenderTarget()
        {
            PresentationParameters pp = Graphics.PresentationParameters;
            finalRenderTarget = new RenderTarget2D(Graphics, GameConstants.NativeGameWidth, GameConstants.NativeGameHeight,
                false, pp.BackBufferFormat, DepthFormat.Depth24Stencil8);
        }

        protected void PresentFinalRenderTarget()
        {
            int gameWidth = Graphics.PresentationParameters.BackBufferWidth;
            int gameHeight = Graphics.PresentationParameters.BackBufferHeight;

            float ratioFinalRT = finalRenderTarget.Width / (float)finalRenderTarget.Height;
            float ratioGame = gameWidth / (float)gameHeight;

            Rectangle finalImageRectangle;
            // Ratios within 0.01 count as equal, and the image is stretched to fill the whole back
            // buffer.
            if (Math.Abs(ratioFinalRT - ratioGame) < 0.01f)
            {
                finalImageRectangle = new Rectangle(0, 0, gameWidth, gameHeight);
            }
            else if (ratioFinalRT > ratioGame)
            {
                // We have to resize our image so that its width matches the width of the screen
                float scale = (float)gameWidth / finalRenderTarget.Width;
                // E.g. a 1280x720 target on a 1280x1024 screen: 1.78 > 1.25, scale 1.0, newHeight
                // 720, yCoord (1024-720)/2 = 152, leaving 152-pixel bars above and below.
                int newHeight = (int)(scale * finalRenderTarget.Height);
                int yCoord = (gameHeight - newHeight) / 2;

                finalImageRectangle = new Rectangle(0, yCoord, gameWidth, newHeight);
            }
            else
            {
                // We have to resize our image so that its height matches the height of the screen
                float scale = (float)gameHeight / finalRenderTarget.Height;
                // E.g. a 1280x720 target on 1920x800: 1.78 < 2.4, scale 800/720, newWidth 1422
                // after truncation, xCoord (1920-1422)/2 = 249.
                int newWidth = (int)(scale * finalRenderTarget.Width);
                int xCoord = (gameWidth - newWidth) / 2;

                finalImageRectangle = new Rectangle(xCoord, 0, newWidth, gameHeight);
            }
            // The black clear fills the bars that the scaled image leaves uncovered.
            Graphics.Clear(Color.Black);

            SpriteBatch.Begin();
                SpriteBatch.Draw(finalRenderTarget,
                                 finalImageRectangle, Color.White);
            SpriteBatch.End();
        }

        /// <summary>
        /// The field is nulled after disposal, so a second call does nothing.
        /// </summary>
        protected void DestroyRenderTargets()
        {
            if (null != finalRenderTarget)
            {
                finalRenderTarget.Dispose();
                finalRenderTarget = null;
            }
        }

        #endregion


    }
}
