using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Shared.Graphics
{
    /// <summary>
    /// Queues coloured triangles drawn with one effect; Flush draws the whole queue in one call and
    /// empties it.
    /// </summary>
    public class EffectBatch
    {
        private GraphicsDevice graphics;
        private List<VertexPositionColor> vertices = new List<VertexPositionColor>();

        public Effect Effect { get; private set; }

        public EffectBatch(GraphicsDevice graphics)
        {
            this.graphics = graphics;
            this.Effect = new BasicEffect(graphics);
        }

        public void AddTriangle(VertexPositionColor a, VertexPositionColor b, VertexPositionColor c)
        {
            vertices.Add(a);
            vertices.Add(b);
            vertices.Add(c);
        }

        public void Flush()
        {
            if (vertices.Count == 0)
                return;

            graphics.DrawUserPrimitives(PrimitiveType.TriangleList, vertices.ToArray(), 0, vertices.Count / 3);
            vertices.Clear();
        }
    }
}
