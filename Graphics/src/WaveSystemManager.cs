using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Shared.Graphics;


namespace Graphics {
    /// <summary>
    /// A wave system controls all particle systems in the scene.
    /// In other words, it just calls <c>Update(float)</c> and <c>Draw()</c> on
    /// all systems that it controls. All wave systems are expected to use the same graphics resources,
    /// so they can be rendered in an optimal way.
    /// </summary>
    public class WaveSystemManager {
        protected GraphicsDevice graphics;
        protected ContentManager content;
        protected BaseCamera camera;
        protected EffectBatch batch;

        protected bool updateInProgress;
        
        protected List<WaveSystem> systems = new List<WaveSystem>();

        //--------------------------------
        public GraphicsDevice Graphics { get { return graphics; } }
        public ContentManager Content { get { return content; } }
        public BaseCamera Camera { get { return camera; } }
        public int NumSystems { get { return systems.Count; } }
        public EffectBatch Batch { get { return batch; } }

        /// <summary>
        /// Whether to delete wave systems that are finished
        /// 
        /// <c>true</c> by default.
        /// </summary>
        public bool DestroyFinishedSystems { get; set; }
        
        //--------------------------------
        public WaveSystemManager() {
        }
        //--------------------------------
        public WaveSystemManager(GraphicsDevice graphics, ContentManager content, BaseCamera camera) {
            Init(graphics, content, camera);
        }
        //--------------------------------
        /// <param name="graphics">The graphics device to use for rendering.</param>
        /// <param name="content">
        /// The content manager for loading new textured systems.
        /// </param>
        /// <param name="camera">
        /// Description of the camera that shall view the rendered systems. You're free to use a new camera
        /// for each particle system, or use the same for all systems.
        /// </param>
        public void Init(GraphicsDevice graphics, ContentManager content, BaseCamera camera) {
            this.graphics                   = graphics;
            this.content                    = content;
            this.camera                     = camera;

            // Set here rather than in the constructor, so a manager built with the parameterless
            // constructor keeps false until Init is called.
            this.DestroyFinishedSystems     = true;

            // create batch
            this.batch                      = new EffectBatch(graphics);
        }
        //--------------------------------
        public void UnloadContent() {
            // Systems are not cleared. Rendering after this dereferences null until Init is called
            // again.
            this.batch      = null;
            this.graphics   = null;
            this.content    = null;
            this.camera     = null;
        }
        //--------------------------------

        public void Update(float deltaTime) {
            // The index only advances when nothing was removed. After RemoveAt, the next system
            // moves into slot i and is updated on the same pass.
            int i   = 0;
            while (i < systems.Count) {

                // update system
                systems[i].Update(deltaTime);

                // let the finished system die
                if (systems[i].Finished && DestroyFinishedSystems) {
                    systems.RemoveAt(i);
                    continue;
                }

                i++;
            }
        }
        //--------------------------------
        public void Render(float deltaTime) {
            // The device states are saved here and restored after drawing, so the additive,
            // no-depth, no-cull setup does not leak into later draws.
            BlendState oldBlendState                = this.Graphics.BlendState;
            DepthStencilState oldDepthStencilState  = this.Graphics.DepthStencilState;
            RasterizerState oldRasterizerState      = this.Graphics.RasterizerState;

            this.Graphics.BlendState                = Microsoft.Xna.Framework.Graphics.BlendState.Additive;
            this.Graphics.DepthStencilState         = DepthStencilState.None;
            this.Graphics.RasterizerState           = RasterizerState.CullNone;

            // The batch effect must be a BasicEffect, or the property writes below throw
            // NullReferenceException.
            BasicEffect basicEffect                 = batch.Effect as BasicEffect;

            basicEffect.TextureEnabled              = false;
            basicEffect.Texture                     = null;
            basicEffect.VertexColorEnabled          = true;
            camera.SetBasicEffect(basicEffect);

            for (int i = 0; i < systems.Count; i++) {
                systems[i].Render(deltaTime);
            }

            // Systems only queue geometry. One flush draws everything while the additive state is
            // still set.
            batch.Flush();

            // set states to old values
            this.Graphics.BlendState                = oldBlendState;
            this.Graphics.DepthStencilState         = oldDepthStencilState;
            this.Graphics.RasterizerState           = oldRasterizerState;
        }

        //--------------------------------
        /// <summary>
        /// Draws all systems as lines (batched).
        /// </summary>
        /// <param name="drawer">A draw helper</param>
        public void DebugRender(DrawHelper drawer) {
            for (int i = 0; i < systems.Count; i++) {
                systems[i].DebugRender(drawer);
            }
        }

        //--------------------------------
        // scene handling
        //--------------------------------
        /// <summary>
        /// Creates a new wave systems and returns it.
        /// </summary>
        /// <param name="desc">Description of the wave system, e.g. from a shader (tech pt 3 p 25ff)</param>
        /// <param name="pos">The position in space (shader effect)</param>
        /// <returns>Newly created wave system object</returns>
        public virtual WaveSystem CreateWaveSystem(WaveSystemDesc desc, Vector3 pos) {
            // Added immediately. Use CacheWaveSystem to create a system without showing it yet.
            WaveSystem system   = new WaveSystem(this, desc, pos);
            systems.Add(system);
            return system;
        }

        /// <summary>
        /// Create a wave system, but don't add it to the scene.
        /// 
        /// Instead, the return value can be used with <c>AddWaveSystem</c>,
        /// which adds the system to the scene.
        /// </summary>
        /// <param name="desc">Description of the wave system, e.g. from a shader (tech pt 3 p 25ff)</param>
        /// <param name="pos">The position in space (shader effect)</param>
        /// <returns>Newly created wave system object</returns>
        public virtual WaveSystem CacheWaveSystem(WaveSystemDesc desc, Vector3 pos) {
            WaveSystem system   = new WaveSystem(this, desc, pos);
            return system;
        }

        /// <summary>
        /// Adds the given wave system to the scene.
        /// </summary>
        public virtual void AddWaveSystem(WaveSystem system) {
            // Null and already-present systems are ignored, so a system is never updated twice per
            // frame.
            if (system != null && systems.IndexOf(system) < 0) {
                systems.Add(system);
            }
        }
        /// <summary>
        /// Removes the given wave system.
        /// </summary>
        public virtual void RemoveWaveSystem(WaveSystem system) {
            // Does nothing if the system is not present.
            systems.Remove(system);
        }

        /// <summary>
        /// Removes all wave systems.
        /// </summary>
        public virtual void RemoveAllWaveSystems() {
            systems.Clear();
        }

        //--------------------------------
        /// <summary>
        /// Gets the wave system at <c>index</c>, or <c>null</c> if <c>index</c> is out of range.
        /// </summary>
        public virtual WaveSystem GetWaveSystem(int index) {
            if (index >= 0 && index < systems.Count)
                return systems[index];
            return null;
        }
        /// <summary>
        /// Test if WaveSystem <c>system</c> exists (within this particle system manager).
        /// </summary>
        public virtual bool ExistsWaveSystem(WaveSystem system) {
            int index = systems.IndexOf(system);
            return index >= 0;
        }
    }
}
