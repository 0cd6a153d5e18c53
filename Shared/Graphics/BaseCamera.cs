using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shared.Graphics
{
    /// <summary>
    /// A view and a projection that the renderers put on their effects.
    /// </summary>
    public class BaseCamera
    {
        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public BaseCamera()
        {
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        /// <summary>
        /// Geometry is given in world coordinates, so the world transform is the identity.
        /// </summary>
        public void SetBasicEffect(BasicEffect effect)
        {
            effect.World = Matrix.Identity;
            effect.View = View;
            effect.Projection = Projection;
        }
    }
}
