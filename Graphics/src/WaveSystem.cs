/*
 * Animates one expanding ring. Update advances its age, and Render turns the current radius and
 * fading colour into triangles that it queues on the manager's shared Batch. DebugRender draws the
 * same circle as line segments instead. Radius and colour both come from Progress, which is age
 * divided by the descriptor's Duration and held at 1 once Finished; after that, both render
 * methods return without drawing. The ring lies in the plane z = pos.Z, because PointOnRing
 * offsets only X and Y.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared.Graphics;

namespace Graphics {
    //------------------------------------------------
    /// <summary>
    /// One wave at a position. It lives for the descriptor's Duration and is Finished after that.
    /// </summary>
    public class WaveSystem {
        private WaveSystemManager manager;
        private WaveSystemDesc desc;
        private Vector3 pos;
        private float age;

        //--------------------------------
        public bool Finished { get { return age >= desc.Duration; } }

        /// <summary>
        /// 0 when the wave starts and 1 when it finishes.
        /// </summary>
        private float Progress { get { return Finished ? 1 : age / desc.Duration; } }
        /// <summary>
        /// Linear blend: with InitialRadius 10, FinalRadius 50 and Progress 0.25, this gives 10 +
        /// 0.25 * 40 = 20.
        /// </summary>
        private float Radius { get { return desc.InitialRadius + Progress * (desc.FinalRadius - desc.InitialRadius); } }
        /// <summary>
        /// Drawn with additive blending, so fading to black fades the wave out.
        /// </summary>
        private Color CurrentColor { get { return new Color((1 - Progress) * desc.Color); } }

        //--------------------------------
        public WaveSystem(WaveSystemManager manager, WaveSystemDesc desc, Vector3 pos) {
            this.manager    = manager;
            this.desc       = desc;
            this.pos        = pos;
        }

        //--------------------------------
        public void Update(float deltaTime) {
            age += deltaTime;
        }

        //--------------------------------
        /// <summary>
        /// Queues the ring as two triangles a segment into the manager's batch.
        /// </summary>
        public void Render(float deltaTime) {
            if (Finished) {
                return;
            }

            // The inner edge is clamped at 0, so a ring wider than twice its radius becomes a
            // filled disc instead of folding over the centre; for example, Radius 2 and RingWidth
            // 6 give inner 0 and outer 5.
            float inner = Math.Max(0, Radius - 0.5f * desc.RingWidth);
            float outer = Radius + 0.5f * desc.RingWidth;
            Color color = CurrentColor;

            // Segment i runs from point i to point i + 1, and the last one ends at index
            // NumSegments, which is angle 2π, so the ring closes on its first point.
            for (int i = 0; i < desc.NumSegments; i++) {
                VertexPositionColor in0     = new VertexPositionColor(PointOnRing(inner, i), color);
                VertexPositionColor out0    = new VertexPositionColor(PointOnRing(outer, i), color);
                VertexPositionColor in1     = new VertexPositionColor(PointOnRing(inner, i + 1), color);
                VertexPositionColor out1    = new VertexPositionColor(PointOnRing(outer, i + 1), color);

                // The quad between the inner and outer edge of a segment is split into two
                // triangles along the in0-out1 diagonal.
                manager.Batch.AddTriangle(in0, out0, out1);
                manager.Batch.AddTriangle(in0, out1, in1);
            }
        }

        //--------------------------------
        public void DebugRender(DrawHelper drawer) {
            if (Finished) {
                return;
            }

            float radius    = Radius;
            Color color     = CurrentColor;
            for (int i = 0; i < desc.NumSegments; i++) {
                drawer.DrawLine(PointOnRing(radius, i), PointOnRing(radius, i + 1), color);
            }
        }

        //--------------------------------
        private Vector3 PointOnRing(float radius, int segment) {
            // For example, with NumSegments 8, segment 2 gives angle π/2, a point straight along
            // +Y from pos.
            double angle = 2 * Math.PI * segment / desc.NumSegments;
            return pos + new Vector3((float)Math.Cos(angle) * radius, (float)Math.Sin(angle) * radius, 0);
        }
    }
}
