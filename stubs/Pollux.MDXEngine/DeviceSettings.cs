// Stands in for the studio engine's Pollux.MDXEngine.DeviceSettings: how Framework.Initialize
// creates the Direct3D device.
using Microsoft.DirectX.Direct3D;

namespace Pollux.MDXEngine
{
    public class DeviceSettings
    {
        public uint AdapterOrdinal { get; set; }

        public DeviceType DeviceType { get; set; } = DeviceType.Hardware;

        public CreateFlags BehaviorFlags { get; set; } = CreateFlags.HardwareVertexProcessing;

        public PresentParameters PresentParameters { get; set; }
    }
}
