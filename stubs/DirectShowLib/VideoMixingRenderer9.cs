// Stands in for DirectShowLib (DirectShow.NET): the Video Mixing Renderer 9 and its configuration and
// custom-allocator interfaces. Nothing is decoded or drawn: when a file's video is rendered to it in
// renderless mode, it asks the advised allocator to set up for a frame of ClipWidth x ClipHeight.
using System;

namespace DirectShowLib
{
    public enum VMR9Mode
    {
        Windowed = 0x1,
        Renderless = 0x4,
    }

    public struct VMR9AllocationInfo
    {
        public int dwWidth;
        public int dwHeight;
    }

    public interface IVMRFilterConfig9
    {
        int SetRenderingMode(VMR9Mode Mode);
    }

    public interface IVMRSurfaceAllocator9
    {
        int InitializeDevice(IntPtr dwUserID, ref VMR9AllocationInfo lpAllocInfo, ref int lpNumBuffers);
        int AdviseNotify(IVMRSurfaceAllocatorNotify9 lpIVMRSurfAllocNotify);
    }

    public interface IVMRSurfaceAllocatorNotify9
    {
        int AdviseSurfaceAllocator(IntPtr dwUserID, IVMRSurfaceAllocator9 lpIVRMSurfaceAllocator);
    }

    public class VideoMixingRenderer9 : IBaseFilter, IVMRFilterConfig9, IVMRSurfaceAllocatorNotify9
    {
        /// <summary>Frame size of every clip, since nothing is decoded to tell the real one.</summary>
        public const int ClipWidth = 320;
        public const int ClipHeight = 240;

        private const int E_FAIL = unchecked((int)0x80004005);

        private VMR9Mode mode = VMR9Mode.Windowed;
        private IVMRSurfaceAllocator9 allocator;
        private IntPtr userID;

        public int SetRenderingMode(VMR9Mode Mode)
        {
            mode = Mode;
            return 0;
        }

        public int AdviseSurfaceAllocator(IntPtr dwUserID, IVMRSurfaceAllocator9 lpIVRMSurfaceAllocator)
        {
            userID = dwUserID;
            allocator = lpIVRMSurfaceAllocator;
            return 0;
        }

        /// <summary>Connects a video stream: in renderless mode the allocator makes the surfaces.</summary>
        internal int Connect()
        {
            if (mode != VMR9Mode.Renderless)
            {
                return 0;
            }
            if (allocator == null)
            {
                return E_FAIL;
            }
            VMR9AllocationInfo info = new VMR9AllocationInfo();
            info.dwWidth = ClipWidth;
            info.dwHeight = ClipHeight;
            int buffers = 1;
            return allocator.InitializeDevice(userID, ref info, ref buffers);
        }
    }
}
