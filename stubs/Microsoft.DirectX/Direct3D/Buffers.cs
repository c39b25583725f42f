// Stands in for Managed DirectX 1.1: vertex and index buffers that keep what is written, and vertex declarations.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>Common store of a vertex or index buffer: a byte block that SetData writes and Lock reads.</summary>
    public abstract class GraphicsBuffer : Resource
    {
        internal byte[] data;

        internal GraphicsBuffer(int sizeInBytes)
        {
            data = new byte[sizeInBytes];
        }

        internal static int SizeOf(Type type)
        {
            return type.IsEnum ? Marshal.SizeOf(Enum.GetUnderlyingType(type)) : Marshal.SizeOf(type);
        }

        /// <summary>Copies an array (or one struct) into the store at the byte offset, as far as it fits.</summary>
        internal void Write(object source, int offsetInBytes)
        {
            Array array = source as Array;
            if (array == null)
            {
                array = Array.CreateInstance(source.GetType(), 1);
                array.SetValue(source, 0);
            }
            Type type = array.GetType().GetElementType();
            int size = SizeOf(type);
            int count = Math.Min(array.Length * size, data.Length - offsetInBytes);
            if (count <= 0) return;
            IntPtr block = Marshal.AllocHGlobal(array.Length * size);
            try
            {
                if (type.IsPrimitive) Buffer.BlockCopy(array, 0, data, offsetInBytes, count);
                else
                {
                    for (int i = 0; i < array.Length; i++)
                        Marshal.StructureToPtr(array.GetValue(i), block + i * size, false);
                    Marshal.Copy(block, data, offsetInBytes, count);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
        }

        /// <summary>Reads elements of the type from the byte offset into a new array.</summary>
        internal Array Read(int offsetInBytes, Type type, int length)
        {
            Array array = Array.CreateInstance(type, length);
            int size = SizeOf(type);
            int count = Math.Min(length * size, data.Length - offsetInBytes);
            if (count <= 0) return array;
            if (type.IsPrimitive)
            {
                Buffer.BlockCopy(data, offsetInBytes, array, 0, count);
                return array;
            }
            IntPtr block = Marshal.AllocHGlobal(length * size);
            try
            {
                Marshal.Copy(data, offsetInBytes, block, count);
                for (int i = 0; i < count / size; i++)
                    array.SetValue(Marshal.PtrToStructure(block + i * size, type), i);
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
            return array;
        }

        private Array locked;
        private int lockedOffset;

        public void SetData(object data, int lockAtOffset, LockFlags flags)
        {
            Write(data, lockAtOffset);
        }

        /// <summary>The contents as an array of the type (ranks[0] elements); Unlock writes the array back.</summary>
        public Array Lock(int offsetToLock, Type typeVertex, LockFlags flags, params int[] ranks)
        {
            locked = Read(offsetToLock, typeVertex, ranks[0]);
            lockedOffset = offsetToLock;
            if ((flags & LockFlags.ReadOnly) != 0)
            {
                Array copy = locked;
                locked = null;
                return copy;
            }
            return locked;
        }

        public void Unlock()
        {
            if (locked != null) Write(locked, lockedOffset);
            locked = null;
        }
    }

    public class VertexBuffer : GraphicsBuffer
    {
        /// <summary>
        /// Usage, vertex format and pool are ignored: each buffer is a managed byte array that
        /// keeps its data, whereas Direct3D places the buffer by pool and usage.
        /// </summary>
        public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool)
            : base(numVerts * SizeOf(typeVertexType))
        {
        }

        public VertexBuffer(Device device, int sizeOfBufferInBytes, Usage usage, VertexFormats vertexFormat, Pool pool)
            : base(sizeOfBufferInBytes)
        {
        }
    }

    public class IndexBuffer : GraphicsBuffer
    {
        public IndexBuffer(Device device, int sizeOfBufferInBytes, Usage usage, Pool pool, bool sixteenBitIndices)
            : base(sizeOfBufferInBytes)
        {
        }

        public IndexBuffer(Type typeIndexType, int numberIndices, Device device, Usage usage, Pool pool)
            : base(numberIndices * SizeOf(typeIndexType))
        {
        }
    }

    public class VertexDeclaration : IDisposable
    {
        /// <summary>
        /// The elements are not kept, so the device never sees a vertex layout; in Direct3D the
        /// declaration describes that layout to the device.
        /// </summary>
        public VertexDeclaration(Device device, VertexElement[] elements)
        {
        }

        /// <summary>
        /// Releases nothing; the Direct3D declaration frees its device object here.
        /// </summary>
        public void Dispose() { }
    }

    public struct VertexElement
    {
        internal short Stream;
        internal short Offset;
        internal DeclarationType DeclarationType;
        internal DeclarationMethod DeclarationMethod;
        internal DeclarationUsage DeclarationUsage;
        internal byte UsageIndex;

        public VertexElement(short stream, short offset, DeclarationType declType, DeclarationMethod declMethod, DeclarationUsage declUsage, byte usageIndex)
        {
            Stream = stream;
            Offset = offset;
            DeclarationType = declType;
            DeclarationMethod = declMethod;
            DeclarationUsage = declUsage;
            UsageIndex = usageIndex;
        }

        /// <summary>The end marker of a declaration (stream 0xFF, type Unused).</summary>
        public static VertexElement VertexDeclarationEnd
        {
            get { return new VertexElement(0xFF, 0, DeclarationType.Unused, DeclarationMethod.Default, 0, 0); }
        }
    }

    public sealed class CustomVertex
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct PositionNormalTextured
        {
            public Vector3 Position;
            public Vector3 Normal;
            public float Tu;
            public float Tv;
        }
    }
}
