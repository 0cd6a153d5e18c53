using Microsoft.Xna.Framework;

namespace Graphics {
    //------------------------------------------------
    /// <summary>
    /// Describes a wave: a ring that grows from InitialRadius to FinalRadius over Duration seconds
    /// while its colour fades out.
    /// </summary>
    public class WaveSystemDesc {
        public float Duration { get; set; }
        public float InitialRadius { get; set; }
        public float FinalRadius { get; set; }
        public float RingWidth { get; set; }
        public int NumSegments { get; set; }
        public Vector3 Color { get; set; }

        public WaveSystemDesc() {
            Duration        = 1.0f;
            InitialRadius   = 0.0f;
            FinalRadius     = 100.0f;
            RingWidth       = 8.0f;
            NumSegments     = 32;
            Color           = new Vector3(0.3f, 0.6f, 1.0f);
        }
    }
}
