// Stand-in for the XNA Framework 4.0 graphics device side (Microsoft.Xna.Framework.Graphics).
// There is no GPU behind it: the device keeps its states and records every draw it is given in
// DrawCalls, so a caller can see what was drawn, where and under which states.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SurfaceFormat
    {
        Color = 0
    }

    public enum DepthFormat
    {
        None,
        Depth24Stencil8
    }

    public enum PrimitiveType
    {
        TriangleList,
        LineList
    }

    public class PresentationParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public SurfaceFormat BackBufferFormat { get; set; }

        public PresentationParameters()
        {
            BackBufferWidth = 1280;
            BackBufferHeight = 720;
            BackBufferFormat = SurfaceFormat.Color;
        }
    }

    public class BlendState
    {
        public static readonly BlendState Opaque = new BlendState();
        public static readonly BlendState Additive = new BlendState();
    }

    public class DepthStencilState
    {
        public static readonly DepthStencilState Default = new DepthStencilState();
        public static readonly DepthStencilState None = new DepthStencilState();
    }

    public class RasterizerState
    {
        public static readonly RasterizerState CullCounterClockwise = new RasterizerState();
        public static readonly RasterizerState CullNone = new RasterizerState();
    }

    /// <summary>
    /// One draw as the device received it.
    /// </summary>
    public class DrawCall
    {
        public PrimitiveType PrimitiveType;
        public int PrimitiveCount;
        public Array Vertices;
        public Texture2D Texture;
        public Rectangle Destination;
        public RenderTarget2D RenderTarget;
        public BlendState BlendState;
        public DepthStencilState DepthStencilState;
        public RasterizerState RasterizerState;
    }

    public class GraphicsDevice
    {
        private RenderTarget2D renderTarget;

        public PresentationParameters PresentationParameters { get; private set; }
        public BlendState BlendState { get; set; }
        public DepthStencilState DepthStencilState { get; set; }
        public RasterizerState RasterizerState { get; set; }
        public List<DrawCall> DrawCalls { get; private set; }

        public GraphicsDevice()
        {
            PresentationParameters = new PresentationParameters();
            BlendState = BlendState.Opaque;
            DepthStencilState = DepthStencilState.Default;
            RasterizerState = RasterizerState.CullCounterClockwise;
            DrawCalls = new List<DrawCall>();
        }

        public void SetRenderTarget(RenderTarget2D renderTarget)
        {
            this.renderTarget = renderTarget;
        }

        /// <summary>
        /// Nothing is cleared or recorded here, while XNA fills the current render target with the
        /// colour.
        /// </summary>
        public void Clear(Color color)
        {
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) where T : struct
        {
            T[] vertices = new T[VertexCount(primitiveType, primitiveCount)];
            Array.Copy(vertexData, vertexOffset, vertices, 0, vertices.Length);
            Record(primitiveType, primitiveCount, vertices, null, new Rectangle());
        }

        /// <summary>
        /// numVertices is ignored, and the vertices the indices pick are recorded in index order.
        /// For example, a TriangleList of 2 primitives with indices 0,1,2,2,1,3 records six
        /// vertices.
        /// </summary>
        public void DrawUserIndexedPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int numVertices,
            short[] indexData, int indexOffset, int primitiveCount) where T : struct
        {
            T[] vertices = new T[VertexCount(primitiveType, primitiveCount)];
            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i] = vertexData[vertexOffset + indexData[indexOffset + i]];
            }
            Record(primitiveType, primitiveCount, vertices, null, new Rectangle());
        }

        internal void Record(PrimitiveType primitiveType, int primitiveCount, Array vertices, Texture2D texture, Rectangle destination)
        {
            DrawCall call = new DrawCall();
            call.PrimitiveType = primitiveType;
            call.PrimitiveCount = primitiveCount;
            call.Vertices = vertices;
            call.Texture = texture;
            call.Destination = destination;
            call.RenderTarget = renderTarget;
            call.BlendState = BlendState;
            call.DepthStencilState = DepthStencilState;
            call.RasterizerState = RasterizerState;
            DrawCalls.Add(call);
        }

        private static int VertexCount(PrimitiveType primitiveType, int primitiveCount)
        {
            return (primitiveType == PrimitiveType.TriangleList ? 3 : 2) * primitiveCount;
        }
    }

    public abstract class Texture : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;

        public int Width { get; private set; }
        public int Height { get; private set; }

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
        {
            Width = width;
            Height = height;
            pixels = new Color[width * height];
        }

        internal Texture2D(int width, int height, Color[] pixels)
        {
            Width = width;
            Height = height;
            this.pixels = pixels;
        }

        public void GetData<T>(T[] data) where T : struct
        {
            Color[] colors = data as Color[];
            if (colors == null)
                throw new NotSupportedException("Only Color data is kept by this stand-in.");
            Array.Copy(pixels, colors, Math.Min(pixels.Length, colors.Length));
        }
    }

    public class RenderTarget2D : Texture2D
    {
        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap,
            SurfaceFormat preferredFormat, DepthFormat preferredDepthFormat)
            : base(graphicsDevice, width, height)
        {
        }
    }

    public class SpriteBatch
    {
        private GraphicsDevice graphics;
        private List<DrawCall> queued = new List<DrawCall>();

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            graphics = graphicsDevice;
        }

        /// <summary>
        /// A second Begin before End just drops the queued sprites, where XNA throws
        /// InvalidOperationException.
        /// </summary>
        public void Begin()
        {
            queued.Clear();
        }

        /// <summary>
        /// The colour is dropped, so no tint reaches the recorded call, whereas XNA tints the
        /// sprite with it.
        /// </summary>
        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            DrawCall call = new DrawCall();
            call.Texture = texture;
            call.Destination = destinationRectangle;
            queued.Add(call);
        }

        /// <summary>
        /// Sprites reach the device at End, as two triangles each.
        /// </summary>
        public void End()
        {
            foreach (DrawCall call in queued)
            {
                // Sprites are recorded under the device's current blend, depth and rasterizer
                // states. XNA's SpriteBatch sets its own states on the device (alpha blending and
                // no depth test by default), which this stub does not.
                graphics.Record(PrimitiveType.TriangleList, 2, null, call.Texture, call.Destination);
            }
            queued.Clear();
        }
    }

    public class Effect
    {
        public Effect(GraphicsDevice graphicsDevice)
        {
        }
    }

    public class BasicEffect : Effect
    {
        public bool TextureEnabled { get; set; }
        public Texture2D Texture { get; set; }
        public bool VertexColorEnabled { get; set; }
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }

        public BasicEffect(GraphicsDevice device) : base(device)
        {
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }
    }

    public struct VertexPositionColor
    {
        public Vector3 Position;
        public Color Color;

        public VertexPositionColor(Vector3 position, Color color)
        {
            Position = position;
            Color = color;
        }
    }

    public struct VertexPositionColorTexture
    {
        public Vector3 Position;
        public Color Color;
        public Vector2 TextureCoordinate;
    }
}
