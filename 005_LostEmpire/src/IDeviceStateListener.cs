/*
 * Callbacks for when the Direct3D device is lost and when it has been reset.
 */
using Microsoft.DirectX.Direct3D;

namespace LostEmpire
{
    interface IDeviceStateListener
    {
        void OnDeviceReset(Device Device);
        void OnDeviceLost();
    }
}
