// Stands in for Managed DirectX 1.1: the Direct3D enumerations the code uses, with Direct3D 9's values.
using System;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// Each enum has only some of Direct3D's members; any other value still casts in but has no
    /// name here.
    /// </summary>
    [Flags]
    public enum Usage { None = 0, RenderTarget = 0x1, WriteOnly = 0x8, Dynamic = 0x200 }

    public enum Pool { Default = 0, Managed = 1 }

    [Flags]
    public enum LockFlags { None = 0, ReadOnly = 0x10, NoSystemLock = 0x800, NoOverwrite = 0x1000, Discard = 0x2000 }

    public enum Cull
    {
        None = 1,
        Clockwise = 2,
        CounterClockwise = 3,
        /// <summary>Spelling used by the particle renderer.</summary>
        Counterclockwise = 3,
    }

    public enum Blend { Zero = 1, One = 2, SourceAlpha = 5, InvSourceAlpha = 6, DestinationAlpha = 7 }

    public enum BlendOperation { Add = 1, Subtract = 2 }

    public enum PrimitiveType { PointList = 1, LineList = 2, TriangleList = 4, TriangleStrip = 5 }

    [Flags]
    public enum VertexFormats { Texture0 = 0, Position = 0x2, Normal = 0x10, Diffuse = 0x40, Texture1 = 0x100, Texture2 = 0x200 }

    public enum DeclarationType { Float1 = 0, Float2 = 1, Float3 = 2, Float4 = 3, Color = 4, Unused = 17 }

    public enum DeclarationMethod { Default = 0 }

    public enum DeclarationUsage { Position = 0, Normal = 3, TextureCoordinate = 5, Color = 10 }

    public enum Format { Unknown = 0, A8R8G8B8 = 21, X8R8G8B8 = 22 }

    public enum DepthFormat { D24S8 = 75, D16 = 80 }

    public enum MultiSampleType
    {
        None = 0,
        NonMaskable = 1,
        TwoSamples = 2,
        ThreeSamples = 3,
        FourSamples = 4,
        FiveSamples = 5,
        SixSamples = 6,
        SevenSamples = 7,
        EightSamples = 8,
        NineSamples = 9,
        TenSamples = 10,
        ElevenSamples = 11,
        TwelveSamples = 12,
        ThirteenSamples = 13,
        FourteenSamples = 14,
        FifteenSamples = 15,
        SixteenSamples = 16,
    }

    [Flags]
    public enum ClearFlags { Target = 1, ZBuffer = 2, Stencil = 4 }

    public enum Compare { Equal = 3, Always = 8 }

    public enum StencilOperation { Keep = 1, Increment = 7 }

    public enum FogMode { Linear = 3 }

    public enum TextureFilter { None = 0 }

    public enum Filter { None = 1, Linear = 3 }

    [Flags]
    public enum FX { None = 0 }

    [Flags]
    public enum ShaderFlags { None = 0 }

    [Flags]
    public enum SpriteFlags { None = 0, AlphaBlend = 0x10 }

    [Flags]
    public enum MeshFlags { Managed = 0x220 }

    public enum ImageFileFormat { Png = 3, Dds = 4 }

    public enum BackBufferType { Mono = 0 }

    public enum SwapEffect { Discard = 1 }

    public enum PresentInterval { One = 1 }

    [Flags]
    public enum PresentFlag { Video = 0x10 }

    [Flags]
    public enum CreateFlags { MultiThreaded = 0x4, HardwareVertexProcessing = 0x40 }

    public enum DeviceType { Hardware = 1, Reference = 2 }
}
