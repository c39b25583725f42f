// Stands in for Managed DirectX 1.1: Direct3D resources (textures, surfaces) that keep their size and format.
using System;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// Only sets the flag; Managed DirectX also releases the Direct3D object.
    /// </summary>
    public abstract class Resource : IDisposable
    {
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }
    }

    public abstract class BaseTexture : Resource
    {
        internal int width;
        internal int height;
        internal Format format;

        internal BaseTexture(int width, int height, int levels, Format format)
        {
            this.width = width;
            this.height = height;
            this.format = format;
            // Zero levels asks for the whole mipmap chain, down to 1x1.
            if (levels == 0)
            {
                levels = 1;
                for (int size = Math.Max(width, height); size > 1; size /= 2) levels++;
            }
            LevelCount = levels;
        }

        public int LevelCount { get; private set; }

        internal SurfaceDescription Level(int level)
        {
            return new SurfaceDescription(Math.Max(1, width >> level), Math.Max(1, height >> level), format);
        }
    }

    public class Texture : BaseTexture
    {
        /// <summary>
        /// Device, usage and pool are ignored; Managed DirectX creates the texture on that device.
        /// </summary>
        public Texture(Device device, int width, int height, int numLevels, Usage usage, Format format, Pool pool)
            : base(width, height, numLevels, format)
        {
        }

        public SurfaceDescription GetLevelDescription(int level)
        {
            return Level(level);
        }

        /// <summary>
        /// Gives a detached surface; Managed DirectX gives the texture's own level.
        /// </summary>
        public Surface GetSurfaceLevel(int level)
        {
            SurfaceDescription d = Level(level);
            return new Surface(null, d.Width, d.Height, d.Format);
        }
    }

    public class CubeTexture : BaseTexture
    {
        internal CubeTexture(int edgeLength, int levels, Format format)
            : base(edgeLength, edgeLength, levels, format)
        {
        }
    }

    public class Surface : Resource
    {
        private readonly SurfaceDescription description;

        internal Surface(Device device, int width, int height, Format format)
        {
            description = new SurfaceDescription(width, height, format);
        }

        public SurfaceDescription Description { get { return description; } }
    }

    public struct SurfaceDescription
    {
        internal SurfaceDescription(int width, int height, Format format) : this()
        {
            Width = width;
            Height = height;
            Format = format;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public Format Format { get; private set; }
    }

    public struct ImageInformation
    {
        internal ImageInformation(int width, int height) : this()
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    public struct ColorValue
    {
        public float Red;
        public float Green;
        public float Blue;
        public float Alpha;

        public ColorValue(float r, float g, float b, float a)
        {
            Red = r; Green = g; Blue = b; Alpha = a;
        }

        /// <summary>Components from 0 to 255.</summary>
        public ColorValue(int r, int g, int b, int a)
            : this(r / 255f, g / 255f, b / 255f, a / 255f)
        {
        }

        public static ColorValue FromColor(System.Drawing.Color color)
        {
            return new ColorValue((int)color.R, (int)color.G, (int)color.B, (int)color.A);
        }

        public static ColorValue FromArgb(int color)
        {
            return FromColor(System.Drawing.Color.FromArgb(color));
        }

        public int ToArgb()
        {
            return (Byte(Alpha) << 24) | (Byte(Red) << 16) | (Byte(Green) << 8) | Byte(Blue);
        }

        private static int Byte(float component)
        {
            return (int)(Math.Max(0f, Math.Min(1f, component)) * 255f + 0.5f);
        }
    }
}
