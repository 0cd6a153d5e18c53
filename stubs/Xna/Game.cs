// Stand-in for the XNA Framework 4.0 game loop (Microsoft.Xna.Framework.Game). Run calls
// Initialize and LoadContent, then Update and Draw at a fixed step until Exit, inside a Windows
// Forms message loop so the game's forms work between frames; there is no game window of its own.
using System;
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

        /// <summary>
        /// After Initialize and LoadContent a Windows Forms message loop runs, and a timer ticking
        /// at TargetElapsedTime calls Update and Draw with that fixed step until Exit.
        /// </summary>
        public void Run()
        {
            Initialize();
            LoadContent();

            TimeSpan total = TimeSpan.Zero;
            Timer timer = new Timer();
            timer.Interval = Math.Max(1, (int)TargetElapsedTime.TotalMilliseconds);
            timer.Tick += delegate(object sender, EventArgs e)
            {
                GameTime gameTime = new GameTime(total, TargetElapsedTime);
                Update(gameTime);
                Draw(gameTime);
                total += TargetElapsedTime;
                if (exitRequested)
                    Application.ExitThread();
            };

            if (!exitRequested)
            {
                timer.Start();
                Application.Run();
                timer.Stop();
            }
            timer.Dispose();

            UnloadContent();
        }

        /// <summary>
        /// The loop ends after the current frame.
        /// </summary>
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
