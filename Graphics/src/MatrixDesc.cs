using Microsoft.Xna.Framework;

namespace Graphics {
    //------------------------------------------------
    /// <summary>
    /// Describes the canvas matrix: the size of its grid of nodes, the springs that pull each node
    /// back to its rest position and the colours of free and covered nodes.
    /// </summary>
    public class MatrixDesc {
        public int NumNodesX { get; set; }
        public int NumNodesY { get; set; }
        /// <summary>
        /// Render points on each connection; at least 3 are used.
        /// </summary>
        public int NumPointsPerConnection { get; set; }
        public float SpringK { get; set; }
        public float Damping { get; set; }
        public float DampingFactorWhenCovered { get; set; }
        public float NodesInfluencePropForce { get; set; }
        public float TimeToChangeColor { get; set; }
        public Vector3 BaseColor { get; set; }
        public Vector3 CoveredColor { get; set; }

        public MatrixDesc() {
            NumNodesX                   = 41;
            NumNodesY                   = 23;
            NumPointsPerConnection      = 5;
            SpringK                     = 40.0f;
            Damping                     = 4.0f;
            DampingFactorWhenCovered    = 2.0f;
            NodesInfluencePropForce     = 200.0f;
            TimeToChangeColor           = 1.0f;
            BaseColor                   = new Vector3(0.1f, 0.2f, 0.5f);
            CoveredColor                = new Vector3(0.2f, 0.8f, 0.6f);
        }
    }
}
