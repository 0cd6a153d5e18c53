/*
 * Covers graphics settings and the wave system manager. Settings are saved to a fresh
 * XDG_CONFIG_HOME, changed, and loaded back. The static settings are reset in finally. The wave
 * tests check that the manager adds, finds and removes systems, that Update drops systems whose
 * duration has run out unless DestroyFinishedSystems is false, and that Render draws every system
 * in one additive triangle call and puts the device's render states back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared.Graphics;
using Xunit;

namespace Tests
{
    public class GraphicsTests
    {
        [Fact]
        public void GraphicsSettingsRoundTripIntoANewFolder()
        {
            string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string dir = TestFiles.NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            try
            {
                GraphicsSettings.GraphicsDetailLevel = GraphicsDetail.Low;
                GraphicsSettings.ScreenResolutionX = 1920;
                GraphicsSettings.ScreenResolutionY = 1080;
                GraphicsSettings.Fullscreen = true;
                GraphicsSettings.SaveGraphicsSettings();
                // The file is written under an AlviTra folder inside the config home.
                Assert.True(File.Exists(Path.Combine(dir, "AlviTra", "GraphicsSettings.xml")));
                // Low detail gives the "Low_" prefix, while Medium (below) gives an empty prefix.
                Assert.Equal("Low_", GraphicsSettings.GraphicsDetailCharacterPrefix);

                // Detail, X resolution and fullscreen are changed before loading, so matching
                // values after the load can only come from the file.
                GraphicsSettings.GraphicsDetailLevel = GraphicsDetail.Medium;
                GraphicsSettings.ScreenResolutionX = 800;
                GraphicsSettings.Fullscreen = false;
                Assert.Equal("", GraphicsSettings.GraphicsDetailCharacterPrefix);
                GraphicsSettings.LoadGraphicsSettings();

                Assert.Equal(GraphicsDetail.Low, GraphicsSettings.GraphicsDetailLevel);
                Assert.Equal(1920, GraphicsSettings.ScreenResolutionX);
                Assert.Equal(1080, GraphicsSettings.ScreenResolutionY);
                Assert.True(GraphicsSettings.Fullscreen);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
                // The static settings are reset to High, 1280×720, windowed whether the test
                // passes or fails.
                GraphicsSettings.GraphicsDetailLevel = GraphicsDetail.High;
                GraphicsSettings.ScreenResolutionX = 1280;
                GraphicsSettings.ScreenResolutionY = 720;
                GraphicsSettings.Fullscreen = false;
            }
        }

        /// <summary>
        /// Every wave in these tests has 8 segments; only the duration in seconds varies.
        /// </summary>
        private static WaveSystemDesc Wave(float duration)
        {
            return new WaveSystemDesc { Duration = duration, NumSegments = 8 };
        }

        [Fact]
        public void WaveSystemsAreAddedFoundAndRemoved()
        {
            WaveSystemManager manager = new WaveSystemManager(new GraphicsDevice(), null, new BaseCamera());
            // The first created system is stored at index 0.
            WaveSystem created = manager.CreateWaveSystem(Wave(1), Vector3.Zero);
            Assert.Same(created, manager.GetWaveSystem(0));

            // CacheWaveSystem builds a system without adding it, which is why ExistsWaveSystem is
            // false until AddWaveSystem.
            WaveSystem cached = manager.CacheWaveSystem(Wave(1), Vector3.Zero);
            Assert.False(manager.ExistsWaveSystem(cached));
            manager.AddWaveSystem(cached);
            // A second add of the same system and an add of null leave the count at 2.
            manager.AddWaveSystem(cached);
            manager.AddWaveSystem(null);
            Assert.Equal(2, manager.NumSystems);
            Assert.True(manager.ExistsWaveSystem(cached));
            // An index past the end or below zero gives null, not an exception.
            Assert.Null(manager.GetWaveSystem(2));
            Assert.Null(manager.GetWaveSystem(-1));

            // Removing the first system moves the cached one down to index 0.
            manager.RemoveWaveSystem(created);
            Assert.Same(cached, manager.GetWaveSystem(0));
            manager.RemoveAllWaveSystems();
            Assert.Equal(0, manager.NumSystems);
        }

        [Fact]
        public void UpdateRemovesFinishedSystemsAndUpdatesEachOncePerPass()
        {
            WaveSystemManager manager = new WaveSystemManager(new GraphicsDevice(), null, new BaseCamera());
            Assert.True(manager.DestroyFinishedSystems);
            // Durations are 0.45, 0.05 and 0.45 s. After one 0.1 s update only the 0.05 s system
            // has finished, leaving 2.
            manager.CreateWaveSystem(Wave(0.45f), Vector3.Zero);
            manager.CreateWaveSystem(Wave(0.05f), Vector3.Zero);
            manager.CreateWaveSystem(Wave(0.45f), Vector3.Zero);

            manager.Update(0.1f);
            Assert.Equal(2, manager.NumSystems);
            // The total reaches 0.4 s, still under 0.45, so both remaining systems stay.
            for (int i = 0; i < 3; i++)
                manager.Update(0.1f);
            Assert.Equal(2, manager.NumSystems);
            // At 0.5 s both 0.45 s systems have finished and are removed.
            manager.Update(0.1f);
            Assert.Equal(0, manager.NumSystems);

            // With this false, a finished system reports Finished but stays in the manager at
            // index 0.
            manager.DestroyFinishedSystems = false;
            WaveSystem kept = manager.CreateWaveSystem(Wave(0.05f), Vector3.Zero);
            manager.Update(0.1f);
            Assert.True(kept.Finished);
            Assert.Same(kept, manager.GetWaveSystem(0));
        }

        [Fact]
        public void RenderDrawsAllSystemsInOneAdditiveFlushAndRestoresStates()
        {
            GraphicsDevice device = new GraphicsDevice();
            // Screen-space projection of 1280×720 with y growing downward, so the positions below
            // are in pixels.
            BaseCamera camera = new BaseCamera { Projection = Matrix.CreateOrthographicOffCenter(0, 1280, 720, 0, 0, 1) };
            WaveSystemManager manager = new WaveSystemManager(device, null, camera);
            manager.CreateWaveSystem(Wave(1), new Vector3(100, 100, 0));
            manager.CreateWaveSystem(Wave(1), new Vector3(300, 100, 0));
            // Half of each wave's 1 s duration has passed.
            manager.Update(0.5f);
            BlendState oldBlend = device.BlendState;

            manager.Render(0.016f);

            // Both systems go out in a single draw: 2 systems × 8 segments × 2 triangles = 32
            // primitives.
            DrawCall call = device.DrawCalls.Single();
            Assert.Equal(PrimitiveType.TriangleList, call.PrimitiveType);
            Assert.Equal(2 * 8 * 2, call.PrimitiveCount);
            Assert.Same(BlendState.Additive, call.BlendState);
            Assert.Same(DepthStencilState.None, call.DepthStencilState);
            Assert.Same(RasterizerState.CullNone, call.RasterizerState);
            // The additive, no-depth, no-cull states are used only for the draw; the device's
            // previous blend, depth and rasterizer states are back afterwards.
            Assert.Same(oldBlend, device.BlendState);
            Assert.Same(DepthStencilState.Default, device.DepthStencilState);
            Assert.Same(RasterizerState.CullCounterClockwise, device.RasterizerState);
            BasicEffect effect = (BasicEffect)manager.Batch.Effect;
            Assert.True(effect.VertexColorEnabled);
            Assert.Equal(camera.Projection, effect.Projection);

            // Halfway through its life a wave is at half its radius (50) and half its colour.
            VertexPositionColor[] vertices = (VertexPositionColor[])call.Vertices;
            Assert.Equal(new Vector3(154, 100, 0), vertices[1].Position);
            Assert.Equal(new Color(0.15f, 0.3f, 0.5f), vertices[1].Color);

            DrawHelper drawer = new DrawHelper(device);
            // DebugRender only queues lines into the drawer, and drawer.Render issues them as the
            // second draw call: 2 systems × 8 segments = 16 lines.
            manager.DebugRender(drawer);
            drawer.Render();
            Assert.Equal(PrimitiveType.LineList, device.DrawCalls[1].PrimitiveType);
            Assert.Equal(2 * 8, device.DrawCalls[1].PrimitiveCount);
        }
    }
}
