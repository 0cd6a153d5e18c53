/*
 * Checks how a game state draws into its fixed-size final render target and then presents it on
 * the back buffer, scaled to fit while keeping its shape and centred. A minimal state draws once
 * into the target and then presents it. The Present helper runs that against a device that records
 * each draw, checks both calls, and returns the present call so the test can compare where it
 * landed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared.GameStateMachine;
using SyrovioSetupInfo;
using Xunit;

namespace Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// Smallest concrete state: it reports itself active and ready, and its Render makes
        /// exactly two draws.
        /// </summary>
        private class Screen : SyrovioBaseState
        {
            public Screen(GameSetupInfo setup)
            {
                SetupInfo = setup;
                SpriteBatch = new SpriteBatch(Graphics);
                // Builds finalRenderTarget, which comes out 1280 by 720 for every back buffer size
                // tried here, as Present checks.
                CreateFinalRenderTarget();
            }

            public RenderTarget2D FinalTarget { get { return finalRenderTarget; } }

            public override bool Active { get { return true; } }
            public override bool StateFinished { get { return false; } }
            public override bool ContentReady { get { return true; } }
            public override void LoadContent(ILoadingProgressMgr loadingProgressMgr) { }
            public override void UnloadContent() { DestroyRenderTargets(); DestroyRenderTargets(); }
            public override void Activate(ILoadingProgressMgr loadingProgressMgr) { }
            public override void Deactivate(ILoadingProgressMgr loadingProgressMgr) { }
            public override void Update(GameTime gameTime) { }

            public override void Render(float timeElapsedInSecs)
            {
                Graphics.SetRenderTarget(finalRenderTarget);
                SpriteBatch.Begin();
                SpriteBatch.Draw(finalRenderTarget, new Rectangle(0, 0, 10, 10), Color.White);
                SpriteBatch.End();
                Graphics.SetRenderTarget(null);
                PresentFinalRenderTarget();
            }
        }

        private static DrawCall Present(int width, int height)
        {
            GraphicsDevice device = new GraphicsDevice();
            device.PresentationParameters.BackBufferWidth = width;
            device.PresentationParameters.BackBufferHeight = height;
            Screen screen = new Screen(new GameSetupInfo { Graphics = device });
            screen.Render(0.016f);

            // One draw goes into the final target, then the present goes to the back buffer, which
            // is marked by a null render target.
            Assert.Equal(2, device.DrawCalls.Count);
            Assert.Same(screen.FinalTarget, device.DrawCalls[0].RenderTarget);
            Assert.Equal(1280, screen.FinalTarget.Width);
            Assert.Equal(720, screen.FinalTarget.Height);
            DrawCall present = device.DrawCalls[1];
            Assert.Null(present.RenderTarget);
            Assert.Same(screen.FinalTarget, present.Texture);

            // Unloading destroys the render targets, which disposes the very texture the present
            // drew.
            screen.UnloadContent();
            Assert.True(present.Texture.IsDisposed);
            return present;
        }

        [Fact]
        public void FinalTargetIsPresentedKeepingItsRatio()
        {
            // At 1280x1024 the width fits, the height is 720 and the top is (1024 - 720) / 2 =
            // 152. At 2560x1080 the height fits, the width is 1080 * 1280 / 720 = 1920 and the
            // left edge is (2560 - 1920) / 2 = 320. A buffer of equal ratio is filled.
            Assert.Equal(new Rectangle(0, 152, 1280, 720), Present(1280, 1024).Destination);
            Assert.Equal(new Rectangle(320, 0, 1920, 1080), Present(2560, 1080).Destination);
            Assert.Equal(new Rectangle(0, 0, 1920, 1080), Present(1920, 1080).Destination);
        }
    }
}
