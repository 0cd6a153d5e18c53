/*
 * Keeps the graphics device it is given and defines BatchInfo, a plain record of one batch's
 * state: whether a texture is used, the texture itself, a diffuse colour and a transform matrix.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared.ResourceManagement;

namespace Graphics {
    //---------------------------------------------------
    public class CharacterBatchRenderer {
        public const int BufferSize = 1024;

        private GraphicsDevice graphics;

		//---------------------------------------------------
        public CharacterBatchRenderer(GraphicsDevice graphics) {
            this.graphics = graphics;
        }

        //---------------------------------------------------
        public class BatchInfo {
            public bool textureEnabled;
            public Texture texture;
            public Vector3 diffuseColor;
            public Matrix transform;
        }
    }
}
