// Stands in for Managed DirectX 1.1: the D3DX texture and surface loaders. They open the image and read its
// size (png, jpg, bmp through System.Drawing; dds from its header); no pixels reach a device.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.DirectX.Direct3D
{
    public static class TextureLoader
    {
        private const int DdsHeaderSize = 128;

        /// <summary>Width, height and mip levels of an image (levels 0 when the file does not say).</summary>
        private static void ReadImage(Stream stream, out int width, out int height, out int levels, out Format format)
        {
            BinaryReader reader = new BinaryReader(stream);
            long start = stream.Position;
            byte[] magic = reader.ReadBytes(4);
            if (magic.Length == 4 && magic[0] == 'D' && magic[1] == 'D' && magic[2] == 'S' && magic[3] == ' ')
            {
                // DDS_HEADER: dwSize, dwFlags, dwHeight, dwWidth, dwPitchOrLinearSize, dwDepth, dwMipMapCount.
                reader.ReadInt32();
                reader.ReadInt32();
                height = reader.ReadInt32();
                width = reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                levels = Math.Max(1, reader.ReadInt32());
                format = Format.A8R8G8B8;
                return;
            }
            stream.Position = start;
            levels = 0;
            try
            {
                using (Image image = Image.FromStream(stream, false, false))
                {
                    width = image.Width;
                    height = image.Height;
                    format = Image.IsAlphaPixelFormat(image.PixelFormat) ? Format.A8R8G8B8 : Format.X8R8G8B8;
                }
            }
            catch (ArgumentException)
            {
                // Not an image System.Drawing reads: a .tga, whose header has no magic number.
                stream.Position = start;
                byte[] header = reader.ReadBytes(18);
                if (header.Length < 18 || Array.IndexOf(new byte[] { 1, 2, 3, 9, 10, 11 }, header[2]) < 0) throw;
                width = BitConverter.ToUInt16(header, 12);
                height = BitConverter.ToUInt16(header, 14);
                format = header[16] == 32 ? Format.A8R8G8B8 : Format.X8R8G8B8;
            }
        }

        /// <summary>D3DX's default size: the image's, rounded up to a power of two.</summary>
        private static int PowerOfTwo(int size)
        {
            int p = 1;
            while (p < size) p *= 2;
            return p;
        }

        private static Texture Load(Device device, Stream stream)
        {
            int width, height, levels;
            Format format;
            ReadImage(stream, out width, out height, out levels, out format);
            return new Texture(device, PowerOfTwo(width), PowerOfTwo(height), levels, Usage.None, format, Pool.Managed);
        }

        /// <summary>Opens the image file; a missing file throws.</summary>
        public static Texture FromFile(Device device, string srcFile)
        {
            using (FileStream stream = File.OpenRead(srcFile))
                return Load(device, stream);
        }

        public static Texture FromStream(Device device, Stream stream)
        {
            return Load(device, stream);
        }

        public static CubeTexture FromCubeFile(Device device, string srcFile)
        {
            int width, height, levels;
            Format format;
            using (FileStream stream = File.OpenRead(srcFile))
                ReadImage(stream, out width, out height, out levels, out format);
            return new CubeTexture(PowerOfTwo(width), levels, format);
        }

        /// <summary>The image's own size, as the file gives it.</summary>
        public static ImageInformation ImageInformationFromFile(string srcFile)
        {
            int width, height, levels;
            Format format;
            using (FileStream stream = File.OpenRead(srcFile))
                ReadImage(stream, out width, out height, out levels, out format);
            return new ImageInformation(width, height);
        }

        /// <summary>Writes an image of the texture's size (the stand-in draws nothing, so it is blank).</summary>
        public static void Save(string destFile, ImageFileFormat destFormat, BaseTexture srcTexture)
        {
            if (destFormat == ImageFileFormat.Dds)
            {
                File.WriteAllBytes(destFile, Dds(srcTexture));
                return;
            }
            using (Bitmap bitmap = new Bitmap(srcTexture.width, srcTexture.height))
                bitmap.Save(destFile, System.Drawing.Imaging.ImageFormat.Png);
        }

        public static GraphicsStream SaveToStream(ImageFileFormat destFormat, BaseTexture srcTexture)
        {
            if (destFormat == ImageFileFormat.Dds) return new GraphicsStream(Dds(srcTexture));
            using (MemoryStream stream = new MemoryStream())
            using (Bitmap bitmap = new Bitmap(srcTexture.width, srcTexture.height))
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return new GraphicsStream(stream.ToArray());
            }
        }

        /// <summary>A 32-bit ARGB .dds of the texture's top level (blank pixels).</summary>
        private static byte[] Dds(BaseTexture texture)
        {
            int width = texture.width, height = texture.height;
            byte[] file = new byte[DdsHeaderSize + width * height * 4];
            using (BinaryWriter writer = new BinaryWriter(new MemoryStream(file)))
            {
                writer.Write(new[] { (byte)'D', (byte)'D', (byte)'S', (byte)' ' });
                writer.Write(124);                    // dwSize
                writer.Write(0x1 | 0x2 | 0x4 | 0x8 | 0x1000);  // CAPS | HEIGHT | WIDTH | PITCH | PIXELFORMAT
                writer.Write(height);
                writer.Write(width);
                writer.Write(width * 4);              // pitch
                writer.Write(0);                      // depth
                writer.Write(1);                      // mip levels
                writer.Write(new byte[44]);           // reserved
                writer.Write(32);                     // DDS_PIXELFORMAT.dwSize
                writer.Write(0x1 | 0x40);             // ALPHAPIXELS | RGB
                writer.Write(0);                      // fourCC
                writer.Write(32);                     // bits per pixel
                writer.Write(0x00FF0000);
                writer.Write(0x0000FF00);
                writer.Write(0x000000FF);
                writer.Write(unchecked((int)0xFF000000));
                writer.Write(0x1000);                 // caps: texture
            }
            return file;
        }
    }

    public static class SurfaceLoader
    {
        public static void FromSurface(Surface destSurface, Rectangle destRectangle, Surface srcSurface, Filter filter, int colorKey) { }
    }

    /// <summary>Renders into a surface; the stand-in draws nothing.</summary>
    public class RenderToSurface : IDisposable
    {
        public RenderToSurface(Device device, int width, int height, Format format, bool depthStencil, DepthFormat depthStencilFormat) { }

        public void BeginScene(Surface renderSurface) { }

        public void EndScene(Filter mipFilter) { }

        public void Dispose() { }
    }

    public class Sprite : IDisposable
    {
        public Sprite(Device device) { }

        public bool Disposed { get; private set; }

        public void Begin(SpriteFlags flags) { }

        public void Draw2D(Texture srcTexture, Rectangle srcRectangle, SizeF destinationSize, PointF position, Color color) { }

        public void Draw2D(Texture srcTexture, PointF rotationCenter, float rotationAngle, PointF position, int color) { }

        public void End() { }

        public void OnLostDevice() { }

        public void OnResetDevice() { }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}
