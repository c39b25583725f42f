/*
 * Plays a media file through a DirectShow graph whose renderless VMR9 and custom allocator draw
 * frames into a Direct3D texture. LoadGraphicsContent with a full load stores the device and
 * builds the renderer once, and each Play then stops any earlier graph, builds a new one around
 * that renderer, renders the file and runs it. The graph posts its notifications to the parent
 * window, and VideoEvent drains them to loop or finish clips. Pause, Unpause and Stop move through
 * VideoState, and each change goes through InternalState, which raises ViodeoStateChanged.
 */
using System;
using DirectShowLib;
using Image=System.Drawing.Image;
using Color=System.Drawing.Color;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Oblato.VideoPlayback
{
    public delegate void VideoEvent(VideoState newState);
    public class VideoPlayer
    {
        /// <summary>
        /// Window message id the graph posts to the parent form when events are queued; the owner
        /// must pass those messages to VideoEvent.
        /// </summary>
        private const int WM_GRAPHNOTIFY = 0x407B;
        private VideoState state = VideoState.NotInitialized;


        private IFilterGraph2 graphBuilder;
        private IMediaControl mediaControl;
        private IBaseFilter vmr9;
        private IMediaPosition mediaPosition;
        private Allocator allocator;
        private Form parent;
        private Device device;

        VideoOptions videoOptions;

        public event VideoEvent ViodeoStateChanged;
        public VideoPlayer(Form parent)
        {
            this.parent = parent;
        }

        public void VideoEvent(Message msg)
        {
            // With no graph, as before the first Play, after Stop or after a failed Play, the cast
            // yields null and nothing is read.
            IMediaEventEx eMedia = graphBuilder as IMediaEventEx;
            if (eMedia == null)
            {
                return;
            }

            EventCode evCode;
            IntPtr evParam1, evParam2;
            // Reads with a zero timeout until GetEvent stops returning 0. In Repeat mode a
            // Complete event seeks to the start and runs the graph again, so the state stays
            // Playing; otherwise it becomes Finished.
            while (eMedia.GetEvent(out evCode, out evParam1, out evParam2, 0) == 0)
            {
                if (videoOptions == VideoOptions.Repeat && evCode == EventCode.Complete)
                {
                    mediaPosition.put_CurrentPosition(0);
                    int hr = (graphBuilder as IMediaControl).Run();
                    DsError.ThrowExceptionForHR(hr);
                }
                else if(evCode == EventCode.Complete) 
                {
                    InternalState = VideoState.Finished;
                }
                // Each event's parameters are freed whether or not the event was acted on.
                eMedia.FreeEventParams(evCode, evParam1, evParam2);
            }
        }

        public void Play(string fileName,VideoOptions options)
        {
            // The options are kept for VideoEvent, which checks them on every Complete event.
            this.videoOptions = options;
            Stop();
            try
            {
                // NewMovie adds the renderer built in InitVMR9, so LoadGraphicsContent(device,
                // true) must have run first.
                NewMovie(device);
                // RenderFile connects the file's streams through the renderer that is already in
                // the graph.
                int hr = graphBuilder.RenderFile(fileName, null);
                DsError.ThrowExceptionForHR(hr);
                hr = (graphBuilder as IMediaControl).Run();
                DsError.ThrowExceptionForHR(hr);

                InternalState = VideoState.Playing;

            }
            catch (Exception)
            {
                // On failure only the graph is dropped; the allocator and renderer stay for later
                // plays.
                graphBuilder = null;

                InternalState = VideoState.Stopped;
            }

        }

  

        public void Pause()
        {
            // Before the first Play, or once Stop has released the graph, there is nothing to pause.
            if (state != VideoState.Playing)
            {
                return;
            }
            mediaControl.Pause();
            InternalState = VideoState.Paused;
        }
        public void Unpause()
        {
            if (state != VideoState.Paused)
            {
                return;
            }
            mediaControl.Run();
            InternalState = VideoState.Playing;
        }
        public void Stop()
        {
            try
            {
                // A playing, paused or finished graph is stopped and released.
                if (mediaControl != null && state != VideoState.Stopped)
                {
                    mediaControl.Stop();
                    InternalState = VideoState.Stopped;
                    (graphBuilder as IMediaEventEx).SetNotifyWindow(IntPtr.Zero,0,IntPtr.Zero);
                    Marshal.ReleaseComObject(graphBuilder);
                    graphBuilder = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates a fresh filter graph, takes its control and position interfaces, points its
        /// notifications at the parent window and adds the shared VMR9.
        /// </summary>
        private void NewMovie(Device device)
        {
            int hr = 0;

            graphBuilder = (IFilterGraph2)new FilterGraph();
            mediaControl = (IMediaControl)graphBuilder;
            mediaPosition = (IMediaPosition)graphBuilder;
            hr = (graphBuilder as IMediaEventEx).SetNotifyWindow(parent.Handle, WM_GRAPHNOTIFY, IntPtr.Zero);
            DsError.ThrowExceptionForHR(hr);
            hr = graphBuilder.AddFilter(vmr9, "Video Mixing Renderer 9");
            DsError.ThrowExceptionForHR(hr);
        }

        private void InitVMR9(Device device)
        {
            int hr = 0;

            vmr9 = (IBaseFilter)new VideoMixingRenderer9();
            IVMRFilterConfig9 filterConfig = (IVMRFilterConfig9)vmr9;

            // Renderless mode lets the allocator supply the surfaces, so frames land in a texture
            // instead of a window.
            hr = filterConfig.SetRenderingMode(VMR9Mode.Renderless);
            DsError.ThrowExceptionForHR(hr);

            allocator = new Allocator(device);

            IVMRSurfaceAllocatorNotify9 surfaceAllocNotify = (IVMRSurfaceAllocatorNotify9)vmr9;

            // The renderer and the allocator are each told about the other, the renderer here and
            // the allocator below.
            hr = surfaceAllocNotify.AdviseSurfaceAllocator(IntPtr.Zero, (IVMRSurfaceAllocator9)allocator);
            DsError.ThrowExceptionForHR(hr);

            hr = allocator.AdviseNotify(surfaceAllocNotify);
            DsError.ThrowExceptionForHR(hr);
            DsError.ThrowExceptionForHR(hr);
            DsError.ThrowExceptionForHR(hr);

        }


        private void Shutdown()
        {
            if (graphBuilder != null)
            {
                (graphBuilder as IMediaEventEx).SetNotifyWindow(IntPtr.Zero, 0, IntPtr.Zero);
                (graphBuilder as IMediaControl).StopWhenReady();
                (graphBuilder as IMediaControl).Stop();
                allocator.Dispose();

                Marshal.ReleaseComObject(vmr9);
                Marshal.ReleaseComObject(graphBuilder);
                graphBuilder = null;
            }
        }

        public Microsoft.DirectX.Direct3D.Texture Texture
        {
            get
            {
                // Outside Playing and Paused the getter returns null, which Render uses to skip
                // drawing.
                if (state==VideoState.Playing||state==VideoState.Paused)
                {
                    return allocator.Texture;
                }
                return null;
            }
        }

        public VideoState State
        {
            get
            {
                return state;
            }
        }

        private VideoState InternalState
        {
            set
            {
                // Every assignment raises ViodeoStateChanged, even when the value is unchanged.
                state = value;
                if (ViodeoStateChanged != null)
                {
                    ViodeoStateChanged(state);
                }

            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            // Only a full load builds the renderer; a device reset keeps the one already made.
            if (loadAllContent)
            {
                this.device = device;
                InitVMR9(device);
            }

        }
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // Full and partial unloads both stop playback; the graph is released while the
            // renderer and allocator are kept.
            Stop();
        }



    }
}
