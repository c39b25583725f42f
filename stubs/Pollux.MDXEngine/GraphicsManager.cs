// Stands in for the studio engine's Pollux.MDXEngine.GraphicsManager: holds the Direct3D device the
// framework created. Suspending the device (a minimized window) unloads the device-dependent content
// of the loaded states (UnloadGraphicsContent(false)); resuming loads it again
// (LoadGraphicsContent(false, device)), as a lost and reset device does.
using Microsoft.DirectX.Direct3D;

namespace Pollux.MDXEngine
{
    public class GraphicsManager
    {
        private readonly Framework framework;
        private Device device;
        private bool suspended;

        internal GraphicsManager(Framework framework)
        {
            this.framework = framework;
        }

        public Device Device
        {
            get { return device; }
        }

        internal bool Suspended
        {
            get { return suspended; }
        }

        internal void CreateDevice(DeviceSettings settings)
        {
            device = new Device((int)settings.AdapterOrdinal, settings.DeviceType, framework, settings.BehaviorFlags, settings.PresentParameters);
        }

        public void SuspendDevice()
        {
            if (suspended || device == null)
                return;
            suspended = true;
            foreach (IGameState state in framework.GameStateManager.States)
                state.UnloadGraphicsContent(false);
            framework.OnUnloadContent(false);
        }

        public void ResumeDevice()
        {
            if (!suspended)
                return;
            suspended = false;
            framework.OnLoadContent(false);
            foreach (IGameState state in framework.GameStateManager.States)
                state.LoadGraphicsContent(false, device);
        }

        internal void DisposeDevice()
        {
            if (device != null)
                device.Dispose();
            device = null;
        }
    }
}
