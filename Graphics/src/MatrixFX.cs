using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Shared.Graphics;

namespace Graphics {
    //---------------------------------------------
    /// <summary>
    /// The level canvas: a grid of MatrixNodes spread evenly over the canvas, each linked to its
    /// Up/Down/Left/Right neighbours and drawn as curved connections to its right and down
    /// neighbours. Forces set on a node (Force) and Covered between frames show in the next Update.
    /// </summary>
    public class MatrixFX {

        private GraphicsDevice graphics;
        private ContentManager content;
        private CanvasInfo canvasInfo;
        private MatrixDesc descriptor;

        /// <summary>
        /// Row by row: node (x, y) is element y * NumNodesX + x.
        /// </summary>
        private MatrixNode[] nodes;
        /// <summary>
        /// Render points a node: 2 * NumPointsPerConnection + 1.
        /// </summary>
        private int pointsPerNode;
        private VertexPositionColorTexture[] vertices;
        private short[] indices;
        private BasicEffect effect;

        //--------------------------------
        public GraphicsDevice Graphics { get { return graphics; } }
        public ContentManager Content { get { return content; } }
        public CanvasInfo CanvasInfo { get { return canvasInfo; } }
        public MatrixDesc Descriptor { get { return descriptor; } }
        public int NumPointsPerConnection { get; private set; }
        public int NumNodesX { get; private set; }
        public int NumNodesY { get; private set; }
        /// <summary>
        /// The rest distance between horizontal and vertical neighbours.
        /// </summary>
        public float StandardDistX { get; private set; }
        public float StandardDistY { get; private set; }

        //--------------------------------
        public MatrixFX(GraphicsDevice graphics, ContentManager content, CanvasInfo canvasInfo, MatrixDesc descriptor) {
            this.graphics   = graphics;
            this.content    = content;
            this.canvasInfo = canvasInfo;
            this.descriptor = descriptor;

            // nodes read these when they are built
            NumPointsPerConnection  = Math.Max(3, descriptor.NumPointsPerConnection);
            NumNodesX               = Math.Max(2, descriptor.NumNodesX);
            NumNodesY               = Math.Max(2, descriptor.NumNodesY);
            StandardDistX           = canvasInfo.Width / (NumNodesX - 1);
            StandardDistY           = canvasInfo.Height / (NumNodesY - 1);

            nodes = new MatrixNode[NumNodesX * NumNodesY];
            for (int y = 0; y < NumNodesY; y++) {
                for (int x = 0; x < NumNodesX; x++) {
                    Vector3 iniPos = new Vector3(canvasInfo.Left + x * StandardDistX, canvasInfo.Top + y * StandardDistY, 0);
                    nodes[y * NumNodesX + x] = new MatrixNode(this, iniPos);
                }
            }
            for (int y = 0; y < NumNodesY; y++) {
                for (int x = 0; x < NumNodesX; x++) {
                    MatrixNode node = GetNode(x, y);
                    node.Left   = GetNode(x - 1, y);
                    node.Right  = GetNode(x + 1, y);
                    node.Up     = GetNode(x, y - 1);
                    node.Down   = GetNode(x, y + 1);
                    node.ResetInUpdate();
                }
            }

            // each node's render points make one strip: from the right neighbour to the node, then
            // down to the down neighbour; drawn as a list of lines between consecutive points
            pointsPerNode       = 2 * NumPointsPerConnection + 1;
            vertices            = new VertexPositionColorTexture[nodes.Length * pointsPerNode];
            indices             = new short[nodes.Length * (pointsPerNode - 1) * 2];
            int index           = 0;
            for (int n = 0; n < nodes.Length; n++) {
                for (int i = 0; i < pointsPerNode - 1; i++) {
                    indices[index++] = (short)(n * pointsPerNode + i);
                    indices[index++] = (short)(n * pointsPerNode + i + 1);
                }
            }

            effect = new BasicEffect(graphics);
            effect.VertexColorEnabled = true;
        }

        //--------------------------------
        /// <summary>
        /// The node at column x and row y, or null outside the grid.
        /// </summary>
        public MatrixNode GetNode(int x, int y) {
            if (x < 0 || x >= NumNodesX || y < 0 || y >= NumNodesY) {
                return null;
            }
            return nodes[y * NumNodesX + x];
        }

        //--------------------------------
        /// <summary>
        /// Moves every node, then orients them and builds their render points from the new
        /// positions. ResetInUpdate ends the step (and ran once when the grid was built), so each
        /// node starts the next step with only the forces set on it in between.
        /// </summary>
        public void Update(float deltaTime) {
            foreach (MatrixNode node in nodes) {
                node.Update(deltaTime);
            }
            foreach (MatrixNode node in nodes) {
                node.UpdateNodeOrientation();
            }
            foreach (MatrixNode node in nodes) {
                node.UpdateRenderPoints();
            }
            foreach (MatrixNode node in nodes) {
                node.ResetInUpdate();
            }
        }

        //--------------------------------
        public void Render(BaseCamera camera) {
            for (int n = 0; n < nodes.Length; n++) {
                nodes[n].CopyRenderPointsToVertices(vertices, n * pointsPerNode);
            }

            camera.SetBasicEffect(effect);
            graphics.DrawUserIndexedPrimitives(PrimitiveType.LineList, vertices, 0, vertices.Length, indices, 0, indices.Length / 2);
        }

        //--------------------------------
        public void DebugRender(DrawHelper drawer) {
            foreach (MatrixNode node in nodes) {
                node.DebugRender(drawer);
            }
        }
    }
}
