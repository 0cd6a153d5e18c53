// Stand-in for the XNA Framework 4.0 game loop (Microsoft.Xna.Framework.Game). Run calls
// Initialize and LoadContent, then Update and Draw at a fixed step until Exit, pumping Windows
// Forms events between frames as XNA did on Windows; there is no game window of its own.
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        public TimeSpan TotalGameTime { get; private set; }
        public TimeSpan ElapsedGameTime { get; private set; }

        public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            TotalGameTime = totalGameTime;
            ElapsedGameTime = elapsedGameTime;
        }
    }

    public class Game : IDisposable
    {
        private bool exitRequested;

        public GraphicsDevice GraphicsDevice { get; private set; }
        public ContentManager Content { get; set; }
        public TimeSpan TargetElapsedTime { get; set; }

        public Game()
        {
            GraphicsDevice = new GraphicsDevice();
            Content = new ContentManager(null, "");
            TargetElapsedTime = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
        }

        public void Run()
        {
            Initialize();
            LoadContent();

            TimeSpan total = TimeSpan.Zero;
            Stopwatch clock = Stopwatch.StartNew();
            while (!exitRequested)
            {
                Application.DoEvents();
                if (exitRequested)
                    break;

                GameTime gameTime = new GameTime(total, TargetElapsedTime);
                Update(gameTime);
                Draw(gameTime);
                total += TargetElapsedTime;

                TimeSpan wait = total - clock.Elapsed;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
            }

            UnloadContent();
        }

        public void Exit()
        {
            exitRequested = true;
        }

        protected virtual void Initialize() { }
        protected virtual void LoadContent() { }
        protected virtual void UnloadContent() { }
        protected virtual void Update(GameTime gameTime) { }
        protected virtual void Draw(GameTime gameTime) { }

        public void Dispose()
        {
        }
    }
}
