/*
 * Describes an axis-aligned rectangle by its top-left corner and size; Right and Bottom are
 * computed on every read, so they follow any change.
 */
using Microsoft.Xna.Framework;

namespace Graphics {
    //------------------------------------------------
    public class CanvasInfo {
        public float Width { get; set; }
        public float Height { get; set; }
        public float Top { get; set; }
        public float Left { get; set; }
        public float Right { get { return Left + Width; } }
        public float Bottom { get { return Top + Height; } }

        public CanvasInfo() {

        }
        /// <summary>
        /// Copies only the four stored values, since Right and Bottom are derived from them.
        /// </summary>
        public CanvasInfo(CanvasInfo other) {
            this.Width  = other.Width;
            this.Height = other.Height;
            this.Top    = other.Top;
            this.Left   = other.Left;
        }
    }
}
