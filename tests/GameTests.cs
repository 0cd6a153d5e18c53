/*
 * Runs the real game for five frames through a subclass that samples state after each base Update
 * and exits on the fifth. XDG_CONFIG_HOME points to a new folder during the run and is restored
 * afterwards. The asserts check that the canvas screen is active, that the live editor is open
 * with three objects, and that each frame draws canvas lines into a 1280-wide render target which
 * is then drawn to the screen. They also check that six in-game songs are listed and that music is
 * playing.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Shared.LiveParamsEditor;
using Syrovio;
using SyrovioSetupInfo;
using Xunit;

namespace Tests
{
    public class GameTests
    {
        private class FewFramesGame : SyrovioGame
        {
            public int Frames;
            public bool ScreenActive;
            public int EditorObjects;
            public int InGameSongs;
            public MediaState MusicState;

            protected override void Update(GameTime gameTime)
            {
                base.Update(gameTime);
                // Recorded after base.Update, so it reflects the state machine after the frame's
                // update.
                ScreenActive = stateMachine.ActiveState is CanvasState && stateMachine.ActiveState.Active;
                // Stays 0 while the editor window is hidden, so the assert of 3 also shows that
                // the form is visible.
                EditorObjects = LiveEditorInGameManager.Instance.Form.Visible ? LiveEditorInGameManager.Instance.NumRegisteredObjects : 0;
                InGameSongs = MusicSelector.Instance.InGameSongs.Count;
                MusicState = MediaPlayer.State;
                // Exit is requested during the fifth update, so Frames is exactly 5 once Run
                // returns.
                if (++Frames == 5)
                    Exit();
            }
        }

        [Fact]
        public void GameRunsTheCanvasScreenAndOpensTheLiveEditor()
        {
            string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestFiles.NewFolder());
            try
            {
                // MediaPlayer is static and shared across tests. Stopping it first means the
                // Playing state seen at the end was set by the game.
                MediaPlayer.Stop();
                using (FewFramesGame game = new FewFramesGame())
                {
                    game.Run();

                    Assert.Equal(5, game.Frames);
                    Assert.True(game.ScreenActive);
                    Assert.Equal(3, game.EditorObjects);
                    DrawCall[] canvas = game.GraphicsDevice.DrawCalls.Where(c => c.PrimitiveType == PrimitiveType.LineList && c.RenderTarget != null).ToArray();
                    // One canvas line draw per frame: 5 frames give 5 calls.
                    Assert.Equal(5, canvas.Length);
                    Assert.Equal(1280, canvas[0].RenderTarget.Width);
                    // The canvas target is drawn to the back buffer (no render target) once per
                    // frame, so 5 times.
                    Assert.Equal(5, game.GraphicsDevice.DrawCalls.Count(c => c.Texture == canvas[0].RenderTarget && c.RenderTarget == null));
                    Assert.Equal(6, game.InGameSongs);
                    Assert.Equal(MediaState.Playing, game.MusicState);
                }
            }
            finally
            {
                // Runs even when an assert fails, so later tests see the original config location.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            }
        }
    }
}
