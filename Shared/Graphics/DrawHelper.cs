using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shared.Graphics
{
    /// <summary>
    /// Queues coloured debug lines; Render draws everything queued in one call and empties the
    /// queue.
    /// </summary>
    public class DrawHelper
    {
        private GraphicsDevice graphics;
        private List<VertexPositionColor> lines = new List<VertexPositionColor>();

        public DrawHelper(GraphicsDevice graphics)
        {
            this.graphics = graphics;
        }

        public void DrawLine(Vector3 from, Vector3 to, Color color)
        {
            lines.Add(new VertexPositionColor(from, color));
            lines.Add(new VertexPositionColor(to, color));
        }

        /// <summary>
        /// A line with a head at <c>to</c>, in the XY plane; headSize is the head's length as a
        /// fraction of the arrow's length.
        /// </summary>
        public void DrawArrow(Vector3 from, Vector3 to, Color color, float headSize)
        {
            DrawLine(from, to, color);

            Vector3 back = (from - to) * headSize;
            Vector3 side = new Vector3(-back.Y, back.X, 0) * 0.5f;
            DrawLine(to, to + back + side, color);
            DrawLine(to, to + back - side, color);
        }

        public void Render()
        {
            if (lines.Count == 0)
                return;

            graphics.DrawUserPrimitives(PrimitiveType.LineList, lines.ToArray(), 0, lines.Count / 2);
            lines.Clear();
        }
    }
}
