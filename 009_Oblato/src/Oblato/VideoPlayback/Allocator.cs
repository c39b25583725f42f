using System;
using DirectShowLib;

using Microsoft.DirectX.Direct3D;

namespace Oblato.VideoPlayback
{
    /// <summary>
    /// The VMR-9 surface allocator of renderless mode: when the renderer connects a video it asks
    /// for surfaces of the video's size, and the allocator makes the texture the frames go to and
    /// the player hands on to be drawn.
    /// </summary>
    public class Allocator : IVMRSurfaceAllocator9, IDisposable
    {
        private Device device;
        private Texture texture;
        private IVMRSurfaceAllocatorNotify9 allocatorNotify;

        public Allocator(Device device)
        {
            this.device = device;
        }

        public int InitializeDevice(IntPtr dwUserID, ref VMR9AllocationInfo lpAllocInfo, ref int lpNumBuffers)
        {
            // A new video replaces the texture of the one before.
            DeleteTexture();
            texture = new Texture(device, lpAllocInfo.dwWidth, lpAllocInfo.dwHeight, 1, Usage.RenderTarget, Format.X8R8G8B8, Pool.Default);
            return 0;
        }

        public int AdviseNotify(IVMRSurfaceAllocatorNotify9 lpIVMRSurfAllocNotify)
        {
            allocatorNotify = lpIVMRSurfAllocNotify;
            return 0;
        }

        public Texture Texture
        {
            get
            {
                return texture;
            }
        }

        private void DeleteTexture()
        {
            if (texture != null)
            {
                texture.Dispose();
                texture = null;
            }
        }

        public void Dispose()
        {
            DeleteTexture();
        }
    }
}
