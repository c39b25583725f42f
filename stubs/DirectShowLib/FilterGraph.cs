// Stands in for DirectShowLib (DirectShow.NET): the filter graph and its control, position and event interfaces.
// Nothing is decoded: a file that exists renders as a clip of ClipLength seconds, a missing file fails.
// A running graph counts its clock and, at the clip's end, queues EventCode.Complete and posts the
// notify message to the window given to SetNotifyWindow, as DirectShow does.
// These are plain managed objects, not COM objects, so Marshal.ReleaseComObject refuses them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

namespace DirectShowLib
{
    public interface IBaseFilter
    {
    }

    public interface IFilterGraph
    {
        int AddFilter(IBaseFilter pFilter, string pName);
    }

    public interface IGraphBuilder : IFilterGraph
    {
        int RenderFile(string lpcwstrFile, string lpcwstrPlayList);
    }

    public interface IFilterGraph2 : IGraphBuilder
    {
    }

    public interface IMediaControl
    {
        int Run();
        int Pause();
        int Stop();
        int StopWhenReady();
    }

    public interface IMediaPosition
    {
        int put_CurrentPosition(double pllTime);
    }

    public interface IMediaEvent
    {
        int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout);
        int FreeEventParams(EventCode lEvCode, IntPtr lParam1, IntPtr lParam2);
    }

    public interface IMediaEventEx : IMediaEvent
    {
        int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData);
    }

    public enum EventCode
    {
        Complete = 0x01,
    }

    public class FilterGraph : IFilterGraph2, IMediaControl, IMediaPosition, IMediaEventEx
    {
        /// <summary>Length in seconds of every clip, since nothing is decoded to tell the real one.</summary>
        public const double ClipLength = 2.0;

        private const int E_ABORT = unchecked((int)0x80004004);
        private const int ERROR_FILE_NOT_FOUND = unchecked((int)0x80070002);

        private enum GraphState { Stopped, Paused, Running }

        private readonly object sync = new object();
        private readonly List<IBaseFilter> filters = new List<IBaseFilter>();
        private readonly Queue<EventCode> events = new Queue<EventCode>();
        private GraphState graphState = GraphState.Stopped;
        private bool rendered;
        private double position;
        private DateTime runStart;
        private Timer clock;
        private int clockRun;
        private IntPtr notifyWindow;
        private int notifyMessage;
        private IntPtr notifyInstance;

        /// <summary>
        /// pName is not kept and the filter is not told of the graph; DirectShow names the filter
        /// in the graph and has it join the graph.
        /// </summary>
        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            lock (sync)
            {
                filters.Add(pFilter);
            }
            return 0;
        }

        public int RenderFile(string lpcwstrFile, string lpcwstrPlayList)
        {
            // Opened, not File.Exists: Mono maps the game's backslash paths (MONO_IOMAP) for opening only.
            try
            {
                File.OpenRead(lpcwstrFile).Dispose();
            }
            catch (IOException)
            {
                return ERROR_FILE_NOT_FOUND;
            }
            lock (sync)
            {
                // The file's video stream goes to the renderer already in the graph.
                foreach (IBaseFilter filter in filters)
                {
                    VideoMixingRenderer9 renderer = filter as VideoMixingRenderer9;
                    if (renderer != null)
                    {
                        int hr = renderer.Connect();
                        if (hr < 0)
                        {
                            return hr;
                        }
                    }
                }
                rendered = true;
            }
            return 0;
        }

        public int Run()
        {
            lock (sync)
            {
                if (!rendered)
                {
                    return E_ABORT;
                }
                if (graphState != GraphState.Running)
                {
                    graphState = GraphState.Running;
                    StartClock();
                }
            }
            return 0;
        }

        public int Pause()
        {
            lock (sync)
            {
                HoldClock();
                graphState = GraphState.Paused;
            }
            return 0;
        }

        public int Stop()
        {
            lock (sync)
            {
                HoldClock();
                graphState = GraphState.Stopped;
            }
            return 0;
        }

        /// <summary>
        /// Stops at once; DirectShow first pauses the graph and lets the filters cue data before it
        /// stops.
        /// </summary>
        public int StopWhenReady()
        {
            return Stop();
        }

        public int put_CurrentPosition(double pllTime)
        {
            lock (sync)
            {
                HoldClock();
                position = Math.Max(0, Math.Min(pllTime, ClipLength));
                if (graphState == GraphState.Running)
                {
                    StartClock();
                }
            }
            return 0;
        }

        public int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout)
        {
            lParam1 = IntPtr.Zero;
            lParam2 = IntPtr.Zero;
            lock (sync)
            {
                if (events.Count == 0 && msTimeout != 0)
                {
                    Monitor.Wait(sync, msTimeout);
                }
                if (events.Count == 0)
                {
                    lEventCode = 0;
                    return E_ABORT;
                }
                lEventCode = events.Dequeue();
            }
            return 0;
        }

        /// <summary>
        /// Frees nothing, since GetEvent here only hands out zero parameters; in DirectShow this
        /// call releases what the event parameters hold.
        /// </summary>
        public int FreeEventParams(EventCode lEvCode, IntPtr lParam1, IntPtr lParam2)
        {
            return 0;
        }

        public int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData)
        {
            lock (sync)
            {
                notifyWindow = hwnd;
                notifyMessage = lMsg;
                notifyInstance = lInstanceData;
            }
            return 0;
        }

        private void StartClock()
        {
            runStart = DateTime.UtcNow;
            double left = Math.Max(0, ClipLength - position);
            clockRun++;
            clock = new Timer(EndOfStream, clockRun, (int)(left * 1000), Timeout.Infinite);
        }

        private void HoldClock()
        {
            if (clock != null)
            {
                clockRun++;
                clock.Dispose();
                clock = null;
                position = Math.Min(ClipLength, position + (DateTime.UtcNow - runStart).TotalSeconds);
            }
        }

        private void EndOfStream(object state)
        {
            IntPtr hwnd;
            int msg;
            IntPtr instance;
            lock (sync)
            {
                // A clock held or restarted since this timer was set no longer stands for the stream.
                if ((int)state != clockRun || graphState != GraphState.Running)
                {
                    return;
                }
                clockRun++;
                clock.Dispose();
                clock = null;
                position = ClipLength;
                events.Enqueue(EventCode.Complete);
                Monitor.PulseAll(sync);
                hwnd = notifyWindow;
                msg = notifyMessage;
                instance = notifyInstance;
            }
            Post(hwnd, msg, instance);
        }

        /// <summary>Posts the notify message to the window's own thread, where its WndProc gets it.</summary>
        private static void Post(IntPtr hwnd, int msg, IntPtr instance)
        {
            if (hwnd == IntPtr.Zero)
            {
                return;
            }
            // Only a window that is a WinForms control of this process gets the message, and it
            // reaches the control's WindowTarget through BeginInvoke rather than as a message of
            // its own in the queue; DirectShow posts to any window handle.
            Control window = Control.FromHandle(hwnd);
            if (window == null || !window.IsHandleCreated)
            {
                return;
            }
            window.BeginInvoke(new MethodInvoker(delegate
            {
                Message m = Message.Create(hwnd, msg, IntPtr.Zero, instance);
                window.WindowTarget.OnMessage(ref m);
            }));
        }
    }
}
