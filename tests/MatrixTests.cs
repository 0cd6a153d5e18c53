/*
 * Builds a 5×3 matrix of nodes over a 200×100 canvas whose top-left corner is (-100, -50), with 4
 * points per connection and a 0.5 s colour change. xUnit creates a new instance for each test, so
 * each test gets a fresh matrix. The tests check the grid layout and neighbour links, spring
 * motion under force, colour fading on covered nodes, and the render points and draw calls.
 */
using Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared.Graphics;
using Xunit;

namespace Tests
{
    public class MatrixTests
    {
        private readonly GraphicsDevice device = new GraphicsDevice();
        private readonly MatrixFX matrix;

        public MatrixTests()
        {
            CanvasInfo canvas = new CanvasInfo { Left = -100, Top = -50, Width = 200, Height = 100 };
            MatrixDesc desc = new MatrixDesc { NumNodesX = 5, NumNodesY = 3, NumPointsPerConnection = 4, TimeToChangeColor = 0.5f };
            matrix = new MatrixFX(device, null, canvas, desc);
        }

        private void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                matrix.Update(1 / 60f);
        }

        [Fact]
        public void GridIsSpreadOverTheCanvasAndRestsStill()
        {
            // 200 / (5 - 1) = 50 across and 100 / (3 - 1) = 50 down.
            Assert.Equal(50f, matrix.StandardDistX);
            Assert.Equal(50f, matrix.StandardDistY);
            MatrixNode corner = matrix.GetNode(0, 0);
            Assert.Equal(new Vector3(-100, -50, 0), corner.Pos);
            // Corner nodes have no neighbour beyond the edge, only Right and Down.
            Assert.Null(corner.Left);
            Assert.Null(corner.Up);
            Assert.Same(matrix.GetNode(1, 0), corner.Right);
            Assert.Same(matrix.GetNode(0, 1), corner.Down);
            Assert.Same(corner, corner.Down.Up);
            Assert.Equal(new Vector3(100, 50, 0), matrix.GetNode(4, 2).Pos);

            // One second with no force leaves every node within 0.001 of its start.
            Run(60);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 5; x++)
                    Assert.True((matrix.GetNode(x, y).Pos - matrix.GetNode(x, y).IniPos).Length() < 0.001f);
        }

        [Fact]
        public void PushedNodeMovesPullsNeighboursAndSpringsBack()
        {
            MatrixNode node = matrix.GetNode(2, 1);
            MatrixNode neighbour = matrix.GetNode(3, 1);
            MatrixNode edge = matrix.GetNode(4, 1);
            for (int i = 0; i < 10; i++)
            {
                // The force is applied again before each of the ten frames.
                node.Force = new Vector3(3000, 0, 0);
                Run(1);
            }
            Assert.True(node.Pos.X - node.IniPos.X > 5);
            Assert.True(neighbour.Pos.X - neighbour.IniPos.X > 0.2f);
            // Node (4, 1) sits on the right edge, and its X does not move.
            Assert.Equal(edge.IniPos.X, edge.Pos.X);

            // Ten seconds of updates bring the node back within 0.5 of its start.
            Run(600);
            Assert.True((node.Pos - node.IniPos).Length() < 0.5f);

            node.Force = new Vector3(0, 1000000, 0);
            Run(1);
            // A huge downward push stops at Y 50, the canvas bottom (-50 + 100).
            Assert.Equal(50f, node.Pos.Y);
        }

        [Fact]
        public void CoveredNodeChangesColourOverTime()
        {
            MatrixNode node = matrix.GetNode(1, 1);
            MatrixDesc desc = matrix.Descriptor;
            Assert.Equal(desc.BaseColor, node.NodeColor);

            node.Covered = true;
            // 15 frames at 1/60 s is 0.25 s, half of TimeToChangeColor, so the colour is halfway.
            Run(15);
            Vector3 halfway = 0.5f * (desc.BaseColor + desc.CoveredColor);
            Assert.True((node.NodeColor - halfway).Length() < 0.01f);
            // 30 more frames bring the total to 0.75 s, past 0.5 s, so the colour has reached
            // CoveredColor.
            Run(30);
            Assert.True((node.NodeColor - desc.CoveredColor).Length() < 0.0001f);
        }

        [Fact]
        public void RenderPointsReachTheDownNeighbourAndAreDrawn()
        {
            matrix.GetNode(1, 1).Force = new Vector3(500, 500, 0);
            Run(3);
            MatrixNode node = matrix.GetNode(1, 1);
            // Nine slots: 2 connections × 4 points plus one. The asserts show slots 0 to 3 running
            // from the right neighbour to the node, and 4 to 8 from the node to the down
            // neighbour.
            VertexPositionColorTexture[] vertices = new VertexPositionColorTexture[2 * 4 + 1];
            node.CopyRenderPointsToVertices(vertices, 0);
            Assert.Equal(node.Right.Pos, vertices[0].Position);
            Assert.Equal(node.Pos, vertices[3].Position);
            Assert.Equal(node.Pos, vertices[4].Position);
            Assert.Equal(node.Down.Pos, vertices[8].Position);

            matrix.Render(new BaseCamera());
            DrawCall call = Assert.Single(device.DrawCalls);
            Assert.Equal(PrimitiveType.LineList, call.PrimitiveType);
            // The whole matrix is one LineList call: 15 nodes × 8 lines = 120.
            Assert.Equal(15 * 8, call.PrimitiveCount);

            DrawHelper drawer = new DrawHelper(device);
            matrix.DebugRender(drawer);
            drawer.Render();
            // DebugRender adds a second draw call through the drawer.
            Assert.Equal(2, device.DrawCalls.Count);
        }
    }
}
