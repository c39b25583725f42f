// Stands in for Managed DirectX 1.1: Microsoft.DirectX.Direct3D.Device, a device that keeps its state and draws nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    public class Device : IDisposable
    {
        private PresentParameters presentParameters;
        private Surface backBuffer;
        private readonly Control renderWindow;
        private readonly Surface[] renderTargets = new Surface[4];
        private readonly RenderStates renderState = new RenderStates();
        private readonly Transforms transform = new Transforms();
        private Viewport viewport;

        /// <summary>
        /// Never fails and ignores the adapter, device type and flags; Direct3D throws when it
        /// cannot create the device.
        /// </summary>
        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
        {
            this.renderWindow = renderWindow;
            CreateBackBuffer(presentationParameters[0]);
        }

        /// <summary>
        /// Takes the new parameters and makes a new back buffer (and automatic depth-stencil
        /// surface) of their size, as Direct3D 9 does on a reset. Content in the default pool must
        /// have been released before and is made again by the caller afterwards.
        /// </summary>
        public void Reset(params PresentParameters[] presentationParameters)
        {
            // Nothing checks that default-pool resources were released; Direct3D 9 fails the reset
            // while any remain.
            CreateBackBuffer(presentationParameters[0]);
        }

        private void CreateBackBuffer(PresentParameters parameters)
        {
            presentParameters = parameters;
            // A windowed device with a zero back buffer size takes the window's client size.
            Control window = presentParameters.DeviceWindow ?? renderWindow;
            if (presentParameters.BackBufferWidth == 0 && window != null) presentParameters.BackBufferWidth = window.ClientSize.Width;
            if (presentParameters.BackBufferHeight == 0 && window != null) presentParameters.BackBufferHeight = window.ClientSize.Height;
            Format format = presentParameters.BackBufferFormat == Format.Unknown ? Format.X8R8G8B8 : presentParameters.BackBufferFormat;
            backBuffer = new Surface(this, presentParameters.BackBufferWidth, presentParameters.BackBufferHeight, format);
            DepthStencilSurface = presentParameters.EnableAutoDepthStencil
                ? new Surface(this, presentParameters.BackBufferWidth, presentParameters.BackBufferHeight, Format.Unknown) : null;
            SetRenderTarget(0, backBuffer);
        }

        public PresentParameters PresentationParameters { get { return presentParameters; } }

        /// <summary>
        /// The same fixed caps on every read, whatever the hardware; Direct3D reports what the
        /// adapter supports.
        /// </summary>
        public Caps DeviceCaps { get { return new Caps(new Version(3, 0), 256); } }

        public RenderStates RenderState { get { return renderState; } }

        public Transforms Transform { get { return transform; } }

        public Viewport Viewport { get { return viewport; } }

        public Rectangle ScissorRectangle { get; set; }

        public VertexDeclaration VertexDeclaration { get; set; }

        public VertexFormats VertexFormat { get; set; }

        public IndexBuffer Indices { get; set; }

        public Surface DepthStencilSurface { get; set; }

        /// <summary>
        /// The stream is not kept, unlike the state properties above; Direct3D binds it for the
        /// draw calls that follow.
        /// </summary>
        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) { }

        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes, int stride) { }

        public void SetTexture(int stage, BaseTexture texture) { }

        /// <summary>Setting render target 0 resets the viewport to the whole target, as Direct3D 9 does.</summary>
        public void SetRenderTarget(int renderTargetIndex, Surface renderTarget)
        {
            renderTargets[renderTargetIndex] = renderTarget;
            if (renderTargetIndex == 0 && renderTarget != null)
                viewport = new Viewport { Width = renderTarget.Description.Width, Height = renderTarget.Description.Height, MaxZ = 1f };
        }

        public Surface GetRenderTarget(int renderTargetIndex) { return renderTargets[renderTargetIndex]; }

        /// <summary>
        /// Every swap chain and index gives the one back buffer; Direct3D fails an index past the
        /// chain's back buffers.
        /// </summary>
        public Surface GetBackBuffer(int swapChain, int backBuffer, BackBufferType type) { return this.backBuffer; }

        public Surface CreateRenderTarget(int width, int height, Format format, MultiSampleType multiSample, int multiSampleQuality, bool lockable)
        {
            return new Surface(this, width, height, format);
        }

        public Surface CreateDepthStencilSurface(int width, int height, DepthFormat format, MultiSampleType multiSample, int multiSampleQuality, bool discard)
        {
            return new Surface(this, width, height, Format.Unknown);
        }

        public void StretchRectangle(Surface sourceSurface, Rectangle sourceRectangle, Surface destSurface, Rectangle destRectangle, TextureFilter filter) { }

        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil) { }

        public void Clear(ClearFlags flags, int color, float zdepth, int stencil) { }

        public void BeginScene() { }

        public void EndScene() { }

        public void Present() { }

        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }

        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primCount) { }

        public void Dispose() { }
    }

    /// <summary>Render states the code sets.</summary>
    public class RenderStates
    {
        public bool AlphaBlendEnable { get; set; }
        public Cull CullMode { get; set; }
        public bool ZBufferWriteEnable { get; set; }
        public bool AlphaTestEnable { get; set; }
        public Blend SourceBlend { get; set; }
        public Blend DestinationBlend { get; set; }
        public bool ZBufferEnable { get; set; }
        public BlendOperation BlendOperation { get; set; }
        public BlendOperation AlphaBlendOperation { get; set; }
        public bool FogEnable { get; set; }
        public float FogStart { get; set; }
        public float FogEnd { get; set; }
        public int FogColorValue { get; set; }
        public FogMode FogTableMode { get; set; }
        public FogMode FogVertexMode { get; set; }
        public bool StencilEnable { get; set; }
        public Compare StencilFunction { get; set; }
        public StencilOperation StencilPass { get; set; }
        public StencilOperation StencilFail { get; set; }
        public int ReferenceStencil { get; set; }
        public bool ScissorTestEnable { get; set; }
        public bool Lighting { get; set; }
        public float PointSize { get; set; }
    }

    /// <summary>The fixed-function transforms the code sets.</summary>
    public class Transforms
    {
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
    }

    /// <summary>Device capabilities read by the game: a shader model 3 card.</summary>
    public struct Caps
    {
        internal Caps(Version pixelShaderVersion, int maxVertexShaderConst) : this()
        {
            PixelShaderVersion = pixelShaderVersion;
            MaxVertexShaderConst = maxVertexShaderConst;
        }

        public Version PixelShaderVersion { get; private set; }
        public int MaxVertexShaderConst { get; private set; }
    }

    [Serializable]
    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public float MinZ;
        public float MaxZ;
    }

    public class PresentParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public Format BackBufferFormat { get; set; }
        public Control DeviceWindow { get; set; }
        public bool Windowed { get; set; }
        public bool EnableAutoDepthStencil { get; set; }
        public MultiSampleType MultiSample { get; set; }
        public PresentFlag PresentFlag { get; set; }
        public PresentInterval PresentationInterval { get; set; }
        public SwapEffect SwapEffect { get; set; }
    }

    /// <summary>The adapters: one default adapter, ordinal 0.</summary>
    public static class Manager
    {
        /// <summary>
        /// A new collection on each read holding only the default adapter; Direct3D lists every
        /// adapter in the system.
        /// </summary>
        public static AdapterListCollection Adapters { get { return new AdapterListCollection(); } }
    }

    public class AdapterListCollection
    {
        public AdapterInformation Default { get { return new AdapterInformation(0); } }
    }

    public class AdapterInformation
    {
        internal AdapterInformation(int adapter) { Adapter = adapter; }
        public int Adapter { get; private set; }
    }

    public static class Geometry
    {
        public const float PIf = (float)Math.PI;
    }

    /// <summary>Target of an alias in modStartup.cs.</summary>
    public class CursorInformation
    {
    }
}
