/*
 * Simulates one point of a grid whose nodes are joined to up to four neighbours. A spring pulls
 * the node toward its rest position, damping opposes its velocity, and further forces keep it near
 * a standard spacing from each neighbour. It then builds the curved points and colours that draw
 * its links. Each step, ResetInUpdate clears the force and sets the colour from how long the node
 * has been covered; the public Force setter lets other code change the force before Update adds to
 * it and integrates. UpdateNodeOrientation derives the node's directions, which UpdateRenderPoints
 * reads from this node and from its right and down neighbours.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Shared.Graphics;

namespace Graphics {
    //---------------------------------------------
    public class MatrixNode {

        /// <summary>
        /// Owning grid; it supplies the descriptor constants, the canvas bounds, the point count
        /// per link and the standard spacings.
        /// </summary>
        private MatrixFX matrix;
        /// <summary>
        /// A null link means this node sits on that edge of the grid, which pins its movement on
        /// that axis and changes how its links are drawn.
        /// </summary>
        private MatrixNode up;
        private MatrixNode down;
        private MatrixNode left;
        private MatrixNode right;

        /// <summary>
        /// Rest position: the spring in Update pulls pos back toward it, and locked axes are reset
        /// to its components.
        /// </summary>
        private Vector3 iniPos;
        private Vector3 pos;
        /// <summary>
        /// Force is cleared in ResetInUpdate and summed in Update; with no mass term it acts
        /// directly as acceleration.
        /// </summary>
        private Vector3 vel = new Vector3(0, 0, 0);
        private Vector3 force = new Vector3(0, 0, 0);
        private Vector3 horizontalDir;   // normalized direction horizontal
        private Vector3 verticalDir;     // normalized direction vertical
        /// <summary>
        /// RGB in 0..1; Update clamps each channel before it is turned into Color values for
        /// drawing.
        /// </summary>
        private Vector3 color;
        private bool covered;
        /// <summary>
        /// Seconds since Covered last changed; it only grows while covered, so an uncovered node
        /// keeps 0.
        /// </summary>
        private float timeSinceCovered;

        /// <summary>
        /// Parallel arrays of 2*NumPointsPerConnection+1 entries: the link from the right neighbour
        /// to this node, then the link from this node to the down neighbour, then a closing copy of
        /// the down neighbour's position.
        /// </summary>
        private Vector3[] renderPoints;
        private Color[] renderColors;


        //--------------------------------
        private GraphicsDevice Graphics { get { return matrix.Graphics; } }
        private ContentManager Content { get { return matrix.Content; } }
        private CanvasInfo Canvas { get { return matrix.CanvasInfo; } }
        private MatrixDesc Descriptor { get { return matrix.Descriptor; } }
        private float SpringK { get { return matrix.Descriptor.SpringK; } }
        /// <summary>
        /// A covered node uses the base damping times DampingFactorWhenCovered; for example, a base
        /// of 2 with a factor of 3 gives 6.
        /// </summary>
        public float Damping { 
            get {
                float damping = matrix.Descriptor.Damping;
                if (covered) {
                    damping *= matrix.Descriptor.DampingFactorWhenCovered;
                }
                return damping;
            } 
        }
        public MatrixNode Up { get { return up; } set { up = value; } }
        public MatrixNode Down { get { return down; } set { down = value; } }
        public MatrixNode Left { get { return left; } set { left = value; } }
        public MatrixNode Right { get { return right; } set { right = value; } }
        /// <summary>
        /// A node missing either horizontal neighbour keeps its initial X, and one missing either
        /// vertical neighbour keeps its initial Y.
        /// </summary>
        public bool LockedXMovement { get { return left == null || right == null; } }
        public bool LockedYMovement { get { return up == null || down == null; } }
        public Vector3 IniPos { get { return iniPos; } }
        public Vector3 Pos { get { return pos; } }
        public Vector3 Force { get { return force; } set { force = value; } }
        public Vector3 HorizontalDir { get { return horizontalDir; } }
        public Vector3 VerticalDir { get { return verticalDir; } }
        public Vector3 NodeColor { get { return color; } set { color = value; } }
        public bool Covered { 
            get { return covered; } 
            set { 
                // The timer restarts only on a real change, so setting Covered to true every frame
                // does not restart the colour fade.
                if (covered != value) { 
                    covered = value; 
                    timeSinceCovered = 0; 
                } 
            } 
        }
        public float TimeSinceCovered { get { return timeSinceCovered; } }

        //--------------------------------
        public MatrixNode(MatrixFX matrix, Vector3 iniPos) {
            this.matrix     = matrix;
            this.iniPos     = iniPos;

            this.pos        = iniPos;

            // Holds NumPointsPerConnection points for each of the two links plus one closing
            // point; with 5 points per link that makes 11.
            this.renderPoints = new Vector3[2 * matrix.NumPointsPerConnection + 1];
            this.renderColors = new Color[2 * matrix.NumPointsPerConnection + 1];
        }

        //--------------------------------
        // call this method from the matrix
        // it only adds what should always be added, but not what
        // depends on the dependant nodes, since this might be computed
        // in another thread
        public void ResetInUpdate() {
            // This clearing is required because Update adds to force instead of assigning it.
            force = new Vector3(0, 0, 0);
            // update color
            float alpha = timeSinceCovered / matrix.Descriptor.TimeToChangeColor;
            alpha       = Math.Min(alpha, 1);
            color       = (1f - alpha) * matrix.Descriptor.BaseColor + alpha * matrix.Descriptor.CoveredColor;
        }
        public void Update(float deltaTime) {
            // Only a covered node advances its timer; uncovered nodes keep 0, so ResetInUpdate
            // gives them BaseColor.
            if (covered) {
                timeSinceCovered += deltaTime;
            }

            color.X = MathHelper.Clamp(color.X, 0, 1);
            color.Y = MathHelper.Clamp(color.Y, 0, 1);
            color.Z = MathHelper.Clamp(color.Z, 0, 1);

            // force to keep a specific distance from neighbours
            force += CalculateInfluenceForce();

            // force from strings
            var f  = SpringK * (iniPos - pos);
            // The spring term above pulls toward iniPos in proportion to the offset; this damping
            // term opposes the velocity so oscillations die out.
            var fd = -Damping * vel;
            force += f + fd;

            // Constant-acceleration step with unit mass. For vel 0, force (10,0) and deltaTime
            // 0.1, pos moves 0.5*10*0.01 = 0.05 along X and vel becomes (1,0). Position is
            // advanced first, so it uses the old velocity.
            pos     += vel * deltaTime + 0.5f * force * (deltaTime * deltaTime);
            vel     += force * deltaTime;

            // Only the position is pinned; vel keeps what this step gave it.
            if (LockedXMovement) {
                pos.X = iniPos.X;
            }
            if (LockedYMovement) {
                pos.Y = iniPos.Y;
            }

            // The position is finally held inside the canvas rectangle, with Top as the lower Y
            // bound.
            pos.X = MathHelper.Clamp(pos.X, Canvas.Left, Canvas.Right);
            pos.Y = MathHelper.Clamp(pos.Y, Canvas.Top, Canvas.Bottom);
        }
        //--------------------------------
        public void DebugRender(Shared.Graphics.DrawHelper drawer) {

            // Only the right and down links are drawn, so when neighbour links are mutual each
            // link is drawn once. The arrow shows the force as it stands when this is called.
            if (right != null) {
                drawer.DrawLine(pos, right.pos, Color.White);
            }
            if (down != null) {
                drawer.DrawLine(pos, down.pos, Color.White);
            }
            drawer.DrawArrow(pos, pos + force, Color.LightBlue, 0.2f);
        }

        //--------------------------------
        public void UpdateRenderPoints() {

            int numPts = matrix.NumPointsPerConnection;
            if (numPts == 5) {
                UpdateRenderPoints5();
            }

            // Horizontal link: points run from the right neighbour at index 0 to this node at
            // index numPts-1, and the colours blend along the same order.
            if (right != null) {
                CalcRenderPointsForNodes(renderPoints, right, this, numPts, 0, true);

                // set colors
                Vector3 cStart  = right.color;
                Vector3 cEnd    = color;
                for (int i = 0; i < numPts; i++) {
                    // alpha runs from 0 to 1 along the link; with numPts 5 it takes 0, 0.25, 0.5,
                    // 0.75 and 1, so the first point gets the neighbour's colour and the last gets
                    // this node's.
                    float alpha         = (float)i / (numPts - 1);
                    renderColors[i]     = new Color((1f - alpha) * cStart + alpha * cEnd);
                }
            } else {
                // Without a right neighbour, the horizontal link collapses onto this node's
                // position, so every slot is still written this update.
                for (int i = 0; i < numPts; i++) {
                    renderPoints[i]     = pos;
                    renderColors[i]     = new Color(color);
                }
            }

            // The vertical link starts at index numPts, right after this node's horizontal end
            // point, so the sequence continues from this node downward.
            int offset = numPts;
            if (down != null) {
                CalcRenderPointsForNodes(renderPoints, this, down, numPts, offset, false);

                // set colors
                Vector3 cStart  = color;
                Vector3 cEnd    = down.color;
                for (int i = 0; i < numPts; i++) {
                    float alpha     = (float)i / (numPts - 1);
                    renderColors[offset + i] = new Color((1f - alpha) * cStart + alpha * cEnd);
                }
                // Closing slot: index 2*numPts repeats the down neighbour's position and colour,
                // which CalcRenderPointsForNodes already put at index 2*numPts-1.
                renderPoints[2 * numPts]    = down.pos;
                renderColors[2 * numPts]    = new Color(cEnd);
            } else {
                for (int i = 0; i <= numPts; i++) {
                    renderPoints[offset + i]    = pos;
                    renderColors[offset + i]    = new Color(color);
                }
            }
        }
        //--------------------------------
        /// <summary>
        /// Calculates <c>numPts</c> points between nodes <c>start</c> and <c>end</c> in the array <c>verts</c>.
        /// Orientation is kept using the directions <c>horizontalDir  (-start.horizontalDir, end.horizontalDir)</c>
        /// and <c>verticalDir  (start.verticalDir, -end.verticalDir)</c>.
        /// </summary>
        /// <param name="points">Array of points. Must be orientated in direction of the start or end node.</param>
        /// <param name="start">Start node.</param>
        /// <param name="end">End node.</param>
        /// <param name="numPts">Number of points/vertices between both nodes. Must be >= 3</param>
        /// <param name="offset">In which array index the point calclation is done.</param>
        /// <param name="useHorizontal">If <c>true</c> then horizontal node direction will be used.
        /// Otherwise, vertical node direction will be used.</param>
        private static void CalcRenderPointsForNodes(Vector3[] points, MatrixNode start, MatrixNode end,
            int numPts, int offset, bool useHorizontal) {
            // setup
            Vector3 s1  = start.pos;
            // Both headings point inward. For the horizontal link, d1 leaves the right neighbour
            // toward this node and d2 leaves this node toward the right neighbour; the vertical
            // case works the same way from this node down.
            Vector3 d1  = useHorizontal ? -start.horizontalDir : start.verticalDir;
            Vector3 s2  = end.pos;
            Vector3 d2  = useHorizontal ? end.horizontalDir : -end.verticalDir;
            Vector3 v   = s2 - s1;
            float dist  = v.Length();
            // step is an equal share of the straight distance; for example, 10 units over 5 points
            // gives 2 units per move.
            float iDist = 1f / numPts;
            float step  = dist * iDist;

            // calculate points
            int pointsLeft      = numPts;
            int lowerPtIndex    = 0;
            // Fills from both ends toward the middle: each pass writes one point at the lower
            // index and its mirror at the upper index, then moves each end one step along its
            // heading. With numPts 5, the passes fill indices 0 and 4, then 1 and 3, which leaves
            // index 2 for the midpoint below.
            while (pointsLeft > 1) {
                points[offset + lowerPtIndex]               = s1;
                points[offset + numPts - lowerPtIndex - 1]  = s2;

                s1  -= step * (-d1);
                s2  -= step * (-d2);
                // v becomes the unit direction from the lower end to the upper end; the length
                // check avoids normalizing a near-zero vector when the ends meet.
                v   = s2 - s1;
                if (v.LengthSquared() > 0.0001f) {
                    v.Normalize();
                }

                // Each heading is averaged with the line toward the other end and renormalized, so
                // both sides bend toward each other while each link still leaves its node along
                // that node's orientation.
                d1  += v;
                if (d1.LengthSquared() > 0.0001f)
                    d1.Normalize();
                d2  -= v;
                if (d2.LengthSquared() > 0.0001f)
                    d2.Normalize();

                pointsLeft                  -= 2;
                lowerPtIndex++;
            }
            // Only an odd count leaves one slot, which takes the midpoint of the two ends after
            // the last pass; an even count is fully filled by the loop.
            if (pointsLeft == 1) {
                points[offset + lowerPtIndex]   = 0.5f * (s1 + s2);
            }
        }
        //--------------------------------
        public void CopyRenderPointsToVertices(VertexPositionColorTexture[] vertices, int offset) {
            // Writes all 2*NumPointsPerConnection+1 points starting at offset, so the caller must
            // leave that many slots for each node; only Position and Color are set.
            for (int i = 0; i < renderPoints.Length; i++) {
                vertices[offset + i].Position = this.renderPoints[i];
                vertices[offset + i].Color = this.renderColors[i];
            }
        }

        //--------------------------------
        public void UpdateNodeOrientation() {
            // calc horizontal direction
            horizontalDir    = new Vector3(0, 0, 0);
            // The horizontal direction is the sum of the unit directions left-to-this and
            // this-to-right, and a missing or nearly coincident neighbour (within 0.01 units)
            // contributes +X instead. For left (0,0), this (1,0) and right (2,1), the sum
            // (1,0)+(0.707,0.707) normalizes to about (0.924,0.383).
            if (left != null && Vector3.DistanceSquared(pos, left.pos) > 0.0001f) {
                horizontalDir += Vector3.Normalize(pos - left.pos);
            } else {
                horizontalDir += new Vector3(1, 0, 0);
            }
            if (right != null && Vector3.DistanceSquared(pos, right.pos) > 0.0001f) {
                horizontalDir += Vector3.Normalize(right.pos - pos);
            } else {
                horizontalDir += new Vector3(1, 0, 0);
            }
            // If the two parts cancel, as when the neighbours fold back onto the same side, the
            // near-zero sum is replaced by +X instead of being normalized.
            if (horizontalDir.LengthSquared() < 0.00001f) {
                horizontalDir = new Vector3(1, 0, 0);
            } else {
                horizontalDir.Normalize();
            }

            // calc vertical direction
            verticalDir    = new Vector3(0, 0, 0);
            // Same scheme for the vertical direction: it points from the up neighbour toward the
            // down neighbour and falls back to +Y.
            if (up != null && Vector3.DistanceSquared(pos, up.pos) > 0.0001f) {
                verticalDir += Vector3.Normalize(pos - up.pos);
            } else {
                verticalDir += new Vector3(0, 1, 0);
            }
            if (down != null && Vector3.DistanceSquared(pos, down.pos) > 0.0001f) {
                verticalDir += Vector3.Normalize(down.pos - pos);
            } else {
                verticalDir += new Vector3(0, 1, 0);
            }
            if (verticalDir.LengthSquared() < 0.00001f) {
                verticalDir = new Vector3(0, 1, 0);
            } else {
                verticalDir.Normalize();
            }
        }
        //--------------------------------
        private void UpdateRenderPoints5() {

            // Colours are handled as 0..255 integer channels and blended in fixed 80/20, 60/40,
            // 40/60 and 20/80 ratios with integer division; for example, rStart 200 and r 100 give
            // (16000+2000)/100 = 180 at point 1.
            int r   = (int)(255 * color.X);
            int g   = (int)(255 * color.Y);
            int b   = (int)(255 * color.Z);

            int rStart;
            int gStart;
            int bStart;

            Vector3 sStart;
            Vector3 sEnd    = pos;

            Vector3 dStart;
            Vector3 dEnd    = horizontalDir;

            // Without a right neighbour, the link starts and ends at this node, so its step is
            // zero and every horizontal point sits at pos.
            if (right != null) {
                rStart  = (int)(255 * right.color.X);
                gStart  = (int)(255 * right.color.Y);
                bStart  = (int)(255 * right.color.Z);
                sStart  = right.pos;
                dStart  = -right.horizontalDir;
            } else {
                rStart  = r;
                gStart  = g;
                bStart  = b;
                sStart  = pos;
                dStart  = -horizontalDir;
            }

            Vector3 v   = sEnd - sStart;
            float dist  = v.Length();
            // Each inner point moves a fifth of the straight distance; for a distance of 10, that
            // is 2 units.
            float h     = 0.20f;
            float step  = dist * h;

            // set start and end positions
            renderPoints[0]     = sStart;
            renderColors[0]     = new Color(rStart, gStart, bStart);
            renderPoints[5]     = sEnd;
            renderColors[5]     = new Color(r, g, b);

            // points between start and end + color
            renderPoints[1] = sStart + dStart * step;
            renderColors[1] = new Color((rStart * 80 + r * 20) / 100, (gStart * 80 + g * 20) / 100, (bStart * 80 + b * 20) / 100);

            renderPoints[4] = sEnd + dEnd * step;
            renderColors[4] = new Color((rStart * 20 + r * 80) / 100, (gStart * 20 + g * 80) / 100, (bStart * 20 + b * 80) / 100);

            // Turns each heading toward the opposite end before points 2 and 3 are placed; this is
            // skipped when the two inner points nearly coincide.
            v   = renderPoints[1] - renderPoints[4];
            if (v.LengthSquared() > 0.0001f) {
                v.Normalize();

                dStart  -= v;
                dStart.Normalize();
                dEnd    += v;
                dEnd.Normalize();
            }

            renderPoints[2] = renderPoints[1] + dStart * step;
            renderColors[2] = new Color((rStart * 60 + r * 40) / 100, (gStart * 60 + g * 40) / 100, (bStart * 60 + b * 40) / 100);

            renderPoints[3] = renderPoints[4] + dEnd * step;
            renderColors[3] = new Color((rStart * 40 + r * 60) / 100, (gStart * 40 + g * 60) / 100, (bStart * 40 + b * 60) / 100);

            // vertical nodes
            // use between 1,4 (5,8) and 2,3 (6,7)
            dEnd    = verticalDir;
            // The vertical half runs from the down neighbour at index 10 up to index 6 next to
            // this node, and index 5 from the horizontal half holds this node's position.
            if (down != null) {
                rStart  = (int)(255 * down.color.X);
                gStart  = (int)(255 * down.color.Y);
                bStart  = (int)(255 * down.color.Z);
                sStart  = down.pos;
                dStart  = -down.verticalDir;
            } else {
                rStart  = r;
                gStart  = g;
                bStart  = b;
                sStart  = pos;
                dStart  = -verticalDir;
            }

            v       = sStart - sEnd;
            dist    = v.Length();
            step    = dist * h;

            // set start and end positions
            renderPoints[10]    = sStart;
            renderColors[10]    = new Color(rStart, gStart, bStart);

            // points between start and end + color
            renderPoints[9] = sStart + dStart * step;
            renderColors[9] = new Color((rStart * 80 + r * 20) / 100, (gStart * 80 + g * 20) / 100, (bStart * 80 + b * 20) / 100);

            renderPoints[6] = sEnd + dEnd * step;
            renderColors[6] = new Color((rStart * 20 + r * 80) / 100, (gStart * 20 + g * 80) / 100, (bStart * 20 + b * 80) / 100);

            // Same inward turning for the vertical pair, with the signs swapped because v now
            // points from the down side toward this node.
            v   = renderPoints[6] - renderPoints[9];
            if (v.LengthSquared() > 0.0001f) {
                v.Normalize();

                dStart  += v;
                dStart.Normalize();
                dEnd    -= v;
                dEnd.Normalize();
            }

            renderPoints[8] = renderPoints[9] + dStart * step;
            renderColors[8] = new Color((rStart * 60 + r * 40) / 100, (gStart * 60 + g * 40) / 100, (bStart * 60 + b * 40) / 100);

            renderPoints[7] = renderPoints[6] + dEnd * step;
            renderColors[7] = new Color((rStart * 40 + r * 60) / 100, (gStart * 40 + g * 60) / 100, (bStart * 40 + b * 60) / 100);
        }
        //--------------------------------
        private void UpdateRenderPoints6() {

            int r   = (int)(255 * color.X);
            int g   = (int)(255 * color.Y);
            int b   = (int)(255 * color.Z);

            int rStart;
            int gStart;
            int bStart;

            Vector3 sStart;
            Vector3 sEnd    = pos;

            Vector3 dStart;
            Vector3 dEnd    = horizontalDir;

            if (right != null) {
                rStart  = (int)(255 * right.color.X);
                gStart  = (int)(255 * right.color.Y);
                bStart  = (int)(255 * right.color.Z);
                sStart  = right.pos;
                dStart  = -right.horizontalDir;
            } else {
                rStart  = r;
                gStart  = g;
                bStart  = b;
                sStart  = pos;
                dStart  = -horizontalDir;
            }

            Vector3 v   = sEnd - sStart;
            float dist  = v.Length();
            float h     = 0.20f;
            float step  = dist * h;

            // set start and end positions
            renderPoints[0]     = sStart;
            renderColors[0]     = new Color(rStart, gStart, bStart);
            renderPoints[6]     = sEnd;
            renderColors[6]     = new Color(r, g, b);

            // points between start and end + color
            renderPoints[1] = sStart + dStart * step;
            renderColors[1] = new Color((rStart * 80 + r * 20) / 100, (gStart * 80 + g * 20) / 100, (gStart * 80 + g * 20) / 100);

            renderPoints[5] = sEnd + dEnd * step;
            renderColors[5] = new Color((rStart * 20 + r * 80) / 100, (gStart * 20 + g * 80) / 100, (gStart * 20 + g * 80) / 100);

            v   = renderPoints[1] - renderPoints[5];
            v.Normalize();

            dStart  -= v;
            dStart.Normalize();
            dEnd    += v;
            dEnd.Normalize();

            renderPoints[2] = renderPoints[1] + dStart * step;
            renderColors[2] = new Color((rStart * 60 + r * 40) / 100, (gStart * 60 + g * 40) / 100, (gStart * 60 + g * 40) / 100);

            renderPoints[4] = renderPoints[5] + dEnd * step;
            renderColors[4] = new Color((rStart * 40 + r * 60) / 100, (gStart * 40 + g * 60) / 100, (gStart * 40 + g * 60) / 100);

            renderPoints[3]     = 0.5f * (renderPoints[2] + renderPoints[4]);
            renderColors[3]     = new Color((rStart  + r) / 2, (gStart + g) / 2, (bStart + b) / 2);

            // vertical nodes
            // use between 1,4 (5,8) and 2,3 (6,7)
            dEnd    = verticalDir;
            if (down != null) {
                rStart  = (int)(255 * down.color.X);
                gStart  = (int)(255 * down.color.Y);
                bStart  = (int)(255 * down.color.Z);
                sStart  = down.pos;
                dStart  = -down.verticalDir;
            } else {
                rStart  = r;
                gStart  = g;
                bStart  = b;
                sStart  = pos;
                dStart  = -verticalDir;
            }

            v       = sStart - sEnd;
            dist    = v.Length();
            step    = dist * h;

            // set start and end positions
            renderPoints[12]    = sStart;
            renderColors[12]    = new Color(rStart, gStart, bStart);

            // points between start and end + color
            renderPoints[11] = sStart + dStart * step;
            renderColors[11] = new Color((rStart * 80 + r * 20) / 100, (gStart * 80 + g * 20) / 100, (gStart * 80 + g * 20) / 100);

            renderPoints[7] = sEnd + dEnd * step;
            renderColors[7] = new Color((rStart * 20 + r * 80) / 100, (gStart * 20 + g * 80) / 100, (gStart * 20 + g * 80) / 100);

            v   = renderPoints[7] - renderPoints[11];
            v.Normalize();

            dStart  += v;
            dStart.Normalize();
            dEnd    -= v;
            dEnd.Normalize();

            renderPoints[10] = renderPoints[11] + dStart * step;
            renderColors[10] = new Color((rStart * 60 + r * 40) / 100, (gStart * 60 + g * 40) / 100, (gStart * 60 + g * 40) / 100);

            renderPoints[8] = renderPoints[7] + dEnd * step;
            renderColors[8] = new Color((rStart * 40 + r * 60) / 100, (gStart * 40 + g * 60) / 100, (gStart * 40 + g * 60) / 100);

            renderPoints[9]     = 0.5f * (renderPoints[8] + renderPoints[10]);
            renderColors[9]     = new Color((rStart + r) / 2, (gStart + g) / 2, (bStart + b) / 2);
        }
        //--------------------------------
        // adds force based on the node's influence
        private Vector3 CalculateInfluenceForce() {

            // Sums one spacing term for each existing neighbour, using StandardDistX for left and
            // right and StandardDistY for up and down; a node with no neighbours gets zero.
            Vector3 force = new Vector3(0, 0, 0);
            if (left != null) {
                force += CalculateInfluenceForceForNode(left, matrix.StandardDistX);
            }
            if (right != null) {
                force += CalculateInfluenceForceForNode(right, matrix.StandardDistX);
            }
            if (up != null) {
                force += CalculateInfluenceForceForNode(up, matrix.StandardDistY);
            }
            if (down != null) {
                force += CalculateInfluenceForceForNode(down, matrix.StandardDistY);
            }

            return force;
        }
        //--------------------------------
        // calculate force based on percentage of distance diff
        // if distDiff = 0.1, it means that standardDist is 10% bigger/or smaller
        // than the actual distance to this other node. There is this distance difference,
        // because wether the node is attracted or shret, this happen by allowing
        // the distDiff to oscilate around 0.
        private Vector3 CalculateInfluenceForceForNode(MatrixNode node, float standardDist) {

            Vector3 diff    = node.pos - this.pos;  // direction pointing towards other node

            // Neighbours closer than 0.001 give no force, which also avoids dividing by a
            // near-zero length below.
            float dist      = diff.Length();
            if (dist < 0.001f) {
                return Vector3.Zero;
            }
            diff            /= dist;    // normalize direction vector

            // Relative stretch: with standardDist 10, a distance of 11 gives 0.1 and pulls toward
            // the neighbour, while a distance of 9 gives -0.1 and pushes away. Both are scaled by
            // NodesInfluencePropForce.
            float distDiff  = (dist / standardDist) - 1;
            float diffForce = distDiff * matrix.Descriptor.NodesInfluencePropForce;

            Vector3 force   = diffForce * diff;

            return force;
        }
    }
}
